// Stand-in for the host's value type of a generator symbol (namespace JaldaNex.SignalGenerators).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// The value type of a symbol.
    /// </summary>
    public enum SymbolValueType
    {
        SIG_VALTYPE_NO_VAL_TYPE = 0,
        SIG_VALTYPE_SIGNED_INT,
        SIG_VALTYPE_UNSIGNED_INT,
        SIG_VALTYPE_SIGNED_INT64,
        SIG_VALTYPE_UNSIGNED_INT64,
        SIG_VALTYPE_FLOAT,
        SIG_VALTYPE_DOUBLE,
        SIG_VALTYPE_FLOAT64,
        SymDBValTypeReal = 100,
        SymDBValTypePureBin = 101,
        SymDBValTypeEnum = 102,
        SymDBValTypeBinary = 103,
    }
}
