// Stand-in for the host's GMLan helper (namespace JaldaNex): tells whether a CAN channel runs GMLan.
namespace JaldaNex
{
    public interface IGMLanUtils
    {
        bool IsGMLan(ushort channel);
    }
}
