// Stand-in for the maker's A2L (ASAP2) reader library: the kind of axis a signal is (namespace Vector.McModule).
namespace Vector.McModule
{
    public enum EnumAxisType
    {
        None,
        Standard,
        Fixed,
        Shared,
    }
}
