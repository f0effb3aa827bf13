// Stand-in for the maker's A2L (ASAP2) reader library: an EVENT of the DAQ block (namespace Vector.McModule).
namespace Vector.McModule
{
    internal class A2LDaqEvent : IDaqEvent
    {
        public uint Id { get; set; }
        public string Name { get; set; }
        public uint Rate { get; set; }
        public EnumSampleUnit Unit { get; set; }
        public byte MaxDaqList { get; set; }
        public byte Priority { get; set; }
        public byte Properties { get; set; }
    }
}
