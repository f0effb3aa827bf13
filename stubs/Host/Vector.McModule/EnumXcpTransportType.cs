// Stand-in for the A2L reader library's EnumXcpTransportType enum (Vector.McModule); members the parts use.
namespace Vector.McModule
{
    public enum EnumXcpTransportType
    {
        CAN,
        FLX,
        /// <summary>The FlexRay transport (XCP_ON_FLX) under the name the configurator asks for.</summary>
        FlexRay = FLX,
        LIN,
        TCP_IP,
        UDP_IP,
        IP_v4,
        IP_v6,
    }
}
