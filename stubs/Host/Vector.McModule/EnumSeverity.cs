// Stand-in for the A2L reader library's EnumSeverity enum (Vector.McModule); members the parts use.
namespace Vector.McModule
{
    public enum EnumSeverity
    {
        INFO,
        WARNING,
        ERROR_,
        SEVERE,
    }
}
