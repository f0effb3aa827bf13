using System.Collections.Generic;

namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// One module of the rack: its channels, its common (module) channel and its labels.
    /// </summary>
    public interface IModule
    {
        List<IChannel> Channels { get; }

        /// <summary>
        /// The module's own channel: name, description (module type), module values.
        /// </summary>
        IChannel CommonChannel { get; }

        bool HasUserFPGA { get; }

        int HardwareVariant { get; }

        bool IsOffline { get; }

        List<ILabel> Labels { get; }

        /// <summary>
        /// Adds a connector label with its description.
        /// </summary>
        void AddLabel(string name, string description);

        /// <summary>
        /// Removes all connector labels.
        /// </summary>
        void ClearLabels();
    }
}
