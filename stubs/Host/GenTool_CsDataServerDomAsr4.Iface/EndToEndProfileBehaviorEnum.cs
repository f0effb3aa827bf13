// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the behavior of an end-to-end profile (data server enums start with e).
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum EndToEndProfileBehaviorEnum
    {
        ePRE_R4_2 = 0,
        eR4_2 = 1,
    }
}
