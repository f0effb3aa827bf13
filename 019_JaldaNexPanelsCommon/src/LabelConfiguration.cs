namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A label (a named value of the measurement).
    /// </summary>
    public class LabelConfiguration : SymbolConfiguration
    {
        public LabelConfiguration(string labelName, SymbolDataTypes symbolDataType, string methodType)
            : base(SymbolTypes.Label, labelName, symbolDataType, methodType)
        {
        }
    }
}
