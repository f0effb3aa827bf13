// Stand-in for the host's kinds of configured Function Bus ports (namespace JaldaNex).
namespace JaldaNex
{
    public enum FBPortSubType
    {
        Normal,
        DotSpyGeneratedAttribute
    }
}
