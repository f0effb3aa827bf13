// Stand-in for the host's signal generator interface (namespace JaldaNex.SignalGenerators).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// A signal generator handed between the host and the component.
    /// </summary>
    public interface ISignalGenerator
    {
        /// <summary>
        /// A copy that shares nothing with this generator.
        /// </summary>
        ISignalGenerator DeepCopy();

        int SignalGeneratorID { get; set; }

        GeneratorStatus State { get; set; }

        GeneratorType Type { get; set; }

        ISymbolID SymbolID { get; }

        bool Repetitive { get; set; }

        bool AutomaticStart { get; set; }

        string LogFilePath { get; set; }

        long CycleTime { get; set; }

        bool Active { get; set; }
    }
}
