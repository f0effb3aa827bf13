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
    }
}
