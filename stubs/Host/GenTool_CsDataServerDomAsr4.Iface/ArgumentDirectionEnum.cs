// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the direction of an operation argument (IN, OUT, INOUT).
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum ArgumentDirectionEnum
    {
        @in = 0,
        @out = 1,
        inout = 2,
    }
}
