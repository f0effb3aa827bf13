// Stand-in for the maker's A2L (ASAP2) reader library: a DAQ event of the A2L (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IDaqEvent
    {
        uint Id { get; }
        string Name { get; }
        uint Rate { get; }
        EnumSampleUnit Unit { get; }
        byte MaxDaqList { get; }
        byte Priority { get; }
        byte Properties { get; }
    }
}
