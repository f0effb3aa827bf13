// Stand-in for the kinds of the host's value objects (namespace JaldaNex.ValueObjects).

namespace JaldaNex.ValueObjects
{
    public enum ValueObjectType
    {
        Signal,
        RawSignal,
        SV,
        SVMember,
        EnvVar,
        CAN,
        LIN,
        FlexRay,
        Ethernet,
        AFDX,
        eSystemVariable = SV,
        eSystemVariableMember = SVMember,
        eSignalMessage = 20,
        cVOTArray = 21,
    }
}
