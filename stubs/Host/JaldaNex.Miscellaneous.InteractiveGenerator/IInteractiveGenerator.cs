// Stand-in for the host's Interactive Generator block interface (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
using System.Collections.Generic;

namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// A component that drives the Interactive Generator block; the host saves it with the configuration.
    /// </summary>
    public interface IInteractiveGenerator : System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// The commands that set the block up at measurement start.
        /// </summary>
        IList<ICommand> GetInitialConfigurationCommands();

        void SetCommandInterface(ICommandInterface commandInterface);
    }
}
