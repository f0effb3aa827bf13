// Stand-in for the host's database information of a generator symbol (namespace JaldaNex.SignalGenerators).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// A symbol's value type, ranges, conversion, unit, initial value and cycle.
    /// </summary>
    public struct SymbolDBInfo
    {
        public SymbolValueType Type;
        public double TypeMin;
        public double TypeMax;
        public double RangeMin;
        public double RangeMax;
        public RangeMinMaxType MinMaxType;
        public double Factor;
        public double Offset;
        public string Unit;
        public double InitValue;
        public bool IsCyclic;
        public int CircleTime;
    }
}
