// Stand-in for the database library's FlexRay service type (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public enum FlexRayServiceType
    {
        FR_serv_undefined = 0,
        FR_serv_static_message,
        FR_serv_NM_message,
        FR_serv_MTS_A,
        FR_serv_MTS_B,
        FR_serv_TT_sync,
        FR_serv_TT_vfb_ev_message,
        FR_serv_TT_vfb_stat_message,
        FR_serv_VFB_NM_message,
    }
}
