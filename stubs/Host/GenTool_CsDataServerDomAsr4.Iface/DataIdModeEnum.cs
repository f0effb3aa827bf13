// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the data id mode of an end-to-end transformation (data server enums start with e).
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum DataIdModeEnum
    {
        eAll16Bit = 0,
        eAlternating8Bit = 1,
        eLower12Bit = 2,
        eLower8Bit = 3,
    }
}
