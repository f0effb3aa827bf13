// Stands in for the maker's ARXML data server base (GenTool_CsDataServerAsrBase): the AUTOSAR release of a loaded file,
// in release order (the schema numbers 00043, 00044 and 00045 are the adaptive releases).
namespace GenTool_CsDataServerAsrBase
{
    public enum AsrVersion
    {
        UNKNOWN = 0,
        MAJOR_VERSION_4 = 4,
        MAJOR_VERSION_17_10 = 17,
        MAJOR_VERSION_18_10 = 18,
        MAJOR_VERSION_19_03 = 19,
    }
}
