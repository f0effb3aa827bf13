namespace Vector.SymbolAccess
{
    /// <summary>
    /// The data type of a diagnostic parameter.
    /// </summary>
    public enum VCANdelaParameterDataType
    {
        kNotSet,
        kLong,
        kLongLong,
        kDouble,
        kString,
        kByteArray,
        kLongArray,
        kDoubleArray,
        kStruct,
    }
}
