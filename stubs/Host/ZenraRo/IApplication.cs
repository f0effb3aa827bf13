// Stand-in for the host's core application interface (namespace ZenraRo): the simulation setup and the edition flags.
using ZenraRo.Simulation;

namespace ZenraRo
{
    /// <summary>
    /// The host's core application with its simulation setup.
    /// </summary>
    public interface IApplication : JaldaNex.IApplication
    {
        /// <summary>
        /// The simulation setup with its buses.
        /// </summary>
        ISetup SimulationSetup { get; }

        /// <summary>
        /// True for the edition that allows configuration.
        /// </summary>
        bool IsCANoePro { get; }

        /// <summary>
        /// True for the run-time edition.
        /// </summary>
        bool IsCANoeRun { get; }

        /// <summary>
        /// True for the edition with the extended test features.
        /// </summary>
        bool IsCANoePex { get; }
    }
}
