// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the DEST kinds of references that the importer reads.
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum ReferrableType
    {
        UNKNOWN = 0,
        CONTAINER_I_PDU,
        DCM_I_PDU,
        GENERAL_PURPOSE_I_PDU,
        GENERAL_PURPOSE_PDU,
        I_SIGNAL_I_PDU,
        J1939_DCM_I_PDU,
        MULTIPLEXED_I_PDU,
        NM_PDU,
        N_PDU,
        SECURED_I_PDU,
        USER_DEFINED_I_PDU,
        USER_DEFINED_PDU,
        XCP_PDU,
        E_NM_PDU = NM_PDU,
    }
}
