// Stand-in for the host's simulation component interface (namespace JaldaNex).
using System;
using System.Drawing;

namespace JaldaNex
{
    /// <summary>
    /// A block of the host's simulation setup that takes part in measurements.
    /// </summary>
    public interface ISimulationComponent : IConfigurationClient, IDisposable
    {
        /// <summary>
        /// Activates or deactivates the block.
        /// </summary>
        bool Activate { set; }

        /// <summary>
        /// The icon of the block in the setup.
        /// </summary>
        Icon SimulationBlockIcon { get; }

        void InitMeasurement();

        void StartMeasurement();

        void StopMeasurement();

        void EndMeasurement();

        /// <summary>
        /// Shows the block's help; returns true when handled.
        /// </summary>
        bool HelpRequested();
    }
}
