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
        // The value codec (AfdxSignalValue) names the same types as the database (AFDX_SIG_*):
        // a value typed by the database is encoded under the codec's name.
        NONE = AFDX_SIG_OPAQUE,
        BOOLEAN = AFDX_SIG_BOOLEAN,
        ENUM = AFDX_SIG_BIT_ENUM,
        DOUBLE = AFDX_SIG_DOUBLE,
        SINGLE = AFDX_SIG_FLOAT,
        INT32 = AFDX_SIG_WORD,
        INT64 = AFDX_SIG_ULONG,
        UINT8 = 110,
        VISIBLESTRING = AFDX_SIG_STRING,
        physical = 120,
        enumeration = ENUM,
        Raw,
        Constant,
        Counter,
        Integer,
        // A functional status byte.
        UnsignedInteger = UINT8,
        EmptyString = 130,
        boolean = BOOLEAN,
    }
}
