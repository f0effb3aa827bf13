/*
 * Lists the transport variants and protocol versions available for CCP and XCP devices.
 */
namespace ZenraRo.XCPConfigurator.Public
{
    public enum XcpType
    {
        CcpOnCan,
        XcpOnCan,
        XcpOnEthernet,
        XcpOnFlexRay,
        XcpOnLin,
        /// <summary>
        /// Ccp and XcpOnCcp are aliases of CcpOnCan and share its value of 0.
        /// </summary>
        Ccp = CcpOnCan,
        XcpOnCcp = CcpOnCan
    };

    public enum XcpVersion
    {
        Ccp_1_01,
        Ccp_1_01B,
        Ccp_2_0,
        Ccp_2_1,
        Xcp_1_0,
        Xcp_1_1,
        Xcp_1_2,
        Xcp_1_3
    };
}
