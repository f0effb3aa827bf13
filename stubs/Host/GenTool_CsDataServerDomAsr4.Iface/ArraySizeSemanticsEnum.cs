// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): whether an array has a fixed or a variable size.
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum ArraySizeSemanticsEnum
    {
        FIX_SIZE = 0,
        VARIABLE_SIZE = 1,
    }
}
