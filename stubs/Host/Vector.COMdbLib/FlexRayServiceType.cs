// Stand-in for the host database COM interop type Vector.COMdbLib.FlexRayServiceType: the service a FlexRay frame or PDU carries.
namespace Vector.COMdbLib
{
    public enum FlexRayServiceType
    {
        E_SERVICETYPE_APPLICATION = 0,
        E_SERVICETYPE_NM = 1,
        E_SERVICETYPE_DIAG_STATE = 2,
        E_SERVICETYPE_DIAG_REQUEST = 3,
        E_SERVICETYPE_DIAG_RESPONSE = 4,
        E_SERVICETYPE_TPL = 5,
        E_SERVICETYPE_OTHER = 6,
        E_SERVICETYPE_XCP_PRE_CONFIGURED = 7,
        E_SERVICETYPE_XCP_RUNTIME_CONFIGURED = 8,
        E_SERVICETYPE_SERVICE = 9,
        E_SERVICETYPE_BAP = 10,
        FR_serv_undefined = 100,
        FR_serv_static_message = 101,
        FR_serv_NM_message = 102,
        FR_serv_MTS_A = 103,
        FR_serv_MTS_B = 104,
        FR_serv_TT_sync = 105,
        FR_serv_TT_vfb_ev_message = 106,
        FR_serv_TT_vfb_stat_message = 107,
        FR_serv_VFB_NM_message = 108,
    }
}
