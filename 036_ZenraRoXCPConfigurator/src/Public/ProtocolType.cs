/*
 * Names a device's protocol family. Unknown is the first member, so it is the default value.
 */
namespace ZenraRo.XCPConfigurator.Public
{
    public enum ProtocolType
    {
        Unknown,
        CCP,
        XCP
    };
}
