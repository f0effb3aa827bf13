///
/// BusType Description
///
/// This enum specifies the type of bus a transport layer is connected to.
/// Therefore we need a few things:
/// 1) Easily identifiable types -> Do not use JaldaNex.BusType, since this may extended any time
/// 2) One bus type is CAN
/// 3) One bus type is not linked to a bus but is IP
/// 4) One bus type is not linked to a bus but is LIN
/// 5) One bus type is not linked to a bus but is FlexRay
/// 6) Another type(4) is unknown or not set.
namespace ZenraRo.XCPConfigurator.Public
{
	/// <summary>
	/// This enum specifies the bus type for the transport layer.
	/// Its used since in some places a non CAN bus is needed for accessing its properties
	/// </summary>
	public enum BusType { CAN, IP, FlexRay, LIN, Unknown };
}
