namespace JaldaNex.AFDX.IG
{
    /// <summary>
    /// Type of an AFDX signal as the runtime sends it. The callers use several naming schemes of
    /// the same types; all names are declared here.
    /// </summary>
    public enum eAfdxSigtype
    {
        eAfdxSigUndefined = 0,
        eAfdxSigInt,
        eAfdxSigUInt,
        eAfdxSigPadBits,
        eAfdxSigBool,
        eAfdxSigFloat,
        eAfdxSigSingle,
        eAfdxSigAscii,
        eAfdxSigString,
        eAfdxSigOpaque,
        eAfdxSigtype_afdxSignalContainer,
        eAfdxSigtype_afdxSignalString,
        eAfdxSigtype_afdxFsStatus,
        AFDX_SIG_UNDEFINED = eAfdxSigUndefined,
        AFDX_SIG_WORD = eAfdxSigInt,
        AFDX_SIG_ULONG = eAfdxSigUInt,
        AFDX_SIG_BOOLEAN = eAfdxSigBool,
        AFDX_SIG_FLOAT = eAfdxSigSingle,
        AFDX_SIG_DOUBLE = eAfdxSigFloat,
        AFDX_SIG_STRING = eAfdxSigString,
        AFDX_SIG_OPAQUE = eAfdxSigOpaque,
        AFDX_SIG_STATUS = 100,
        AFDX_SIG_BIT_ENUM,
        NONE,
        BOOLEAN,
        ENUM,
        DOUBLE,
        SINGLE,
        INT32,
        INT64,
        UINT8,
        VISIBLESTRING,
        physical,
        enumeration,
        Raw,
        Constant,
        Counter,
        Integer,
        UnsignedInteger,
        EmptyString,
        boolean,
    }
}
