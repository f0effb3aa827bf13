namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	/// <summary>
	/// Values are stored, so existing numbers must not be changed; Unknown is zero so older data
	/// without a version still loads.
	/// </summary>
	public enum ProtocolVersion : int
	{
		/// <summary>
		/// Needed for deserialization, prior to 11.0.5 Interactive Generator
		/// </summary>
		Unknown = 0,
		LIN11 = 1,
		LIN12 = 2,
		LIN13 = 3,
		LIN20 = 4,
		LIN21 = 5,
		LIN22 = 6,
		ISO17987_2015 = 7,
		SAEJ2602 = 8,
		CoolLIN = 9,
		OEMVariant = 10
	}
}
