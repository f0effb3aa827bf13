// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the byte order of a signal (MOST-SIGNIFICANT-BYTE-FIRST is big endian).
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum ByteOrderEnum
    {
        mostSignificantByteFirst = 0,
        mostSignificantByteLast = 1,
        opaque = 2,
    }
}
