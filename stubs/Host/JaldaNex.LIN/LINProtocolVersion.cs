// Stand-in for the host's LIN protocol version enumeration (namespace JaldaNex.LIN); the callers
// spell the versions two ways, so both spellings are declared, the second as aliases where they agree.
namespace JaldaNex.LIN
{
    /// <summary>
    /// The LIN protocol version of a network.
    /// </summary>
    public enum LINProtocolVersion
    {
        ProtVers_Automatic = 0,
        ProtVers_1_0 = 1,
        ProtVers_1_1 = 2,
        ProtVers_1_2 = 3,
        ProtVers_1_3 = 4,
        ProtVers_2_0 = 5,
        ProtVers_2_1 = 6,
        ProtVers_2_1_Mod = 7,
        ProtVers_2_2 = 8,
        ProtVers_2_2_Mod = 9,
        ProtVers_J2602 = 10,
        LIN13CarbClassic = 11,
        LIN13CarbEnhancedAndCarbExtended = 12,
        LIN20CarbMulti = 13,
        OpenLoop = 14,
        ISO17897 = 15,
        Undefined = ProtVers_Automatic,
        LIN13 = ProtVers_1_3,
        LIN20 = ProtVers_2_0,
        LIN21 = ProtVers_2_1,
        LIN22 = ProtVers_2_2,
        J2602 = ProtVers_J2602,
        LIN_PROTOCOL_1_1 = ProtVers_1_1,
        LIN_PROTOCOL_1_2 = ProtVers_1_2,
        LIN_PROTOCOL_1_3 = ProtVers_1_3,
        LIN_PROTOCOL_2_0 = ProtVers_2_0,
        LIN_PROTOCOL_2_1 = ProtVers_2_1,
        LIN_PROTOCOL_2_2 = ProtVers_2_2,
        LIN_SAE_J2602 = ProtVers_J2602,
        LIN_ISO17987_2015 = ISO17897,
        LIN_VAR_SPEC = 16,
        LIN_VAR_COOL = 17,
        LIN_VAR_OEM = 18,
    }
}
