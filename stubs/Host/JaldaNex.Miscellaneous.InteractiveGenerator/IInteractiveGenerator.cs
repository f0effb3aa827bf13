// Stand-in for the host's interactive generator block interface (what the host calls on an interactive generator) (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IInteractiveGenerator : ISerializable, IDisposable
    {
        bool Activated { get; set; }

        void SetCommandInterface(ICommandInterface commandInterface);

        IList<ICommand> GetInitialConfigurationCommands();

        void InitMeasurement();

        void StartMeasurement();

        void StopMeasurement();

        void EndMeasurement();

        bool HelpRequested();
    }
}
