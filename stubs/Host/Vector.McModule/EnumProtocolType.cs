// Stand-in for the A2L reader library's EnumProtocolType enum (Vector.McModule); members the parts use.
namespace Vector.McModule
{
    public enum EnumProtocolType
    {
        XCP,
        CCP,
    }
}
