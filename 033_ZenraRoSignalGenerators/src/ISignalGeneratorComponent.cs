using System.Collections.Generic;
using ZenraRo.SignalGenerators.CANoeServices;
using ZenraRo.SignalGenerators.Model;

namespace ZenraRo.SignalGenerators
{
    /// <summary>
    /// Interface used for components, that use the Signal Generator functionality
    /// </summary>
    public interface ISignalGeneratorComponent
    {
        /// <summary>
        /// Gets the interface which provides all services which are offered by the Signal Generators
        /// </summary>
        ISignalGeneratorServices SignalGeneratorServices { get; }

        /// <summary>
        /// Sets a value which determines wheather a network name has to be set additionally or not
        /// </summary>
        bool IsNetworkNameNeeded { set; }

        /// <summary>
        /// Sets the <see cref="ISignalGeneratorManager"/>
        /// </summary>
        ISignalGeneratorManager SignalGeneratorManager { set; }

        /// <summary>
        /// Initializes the signal generators from a list
        /// </summary>
        /// <param name="sgList"></param>
        void InitializeGeneratorData(SignalGeneratorList sgList);

        /// <summary>
        /// invoked, when state of generators changed
        /// </summary>
        /// <param name="generatorStates">List of states</param>
        void UpdateGeneratorStates(IList<StateInfo> generatorStates);


        /// <summary>
        /// Updates the generator found state
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        void UpdateGeneratorFound(int uniqueID);


        /// <summary>
        /// Updates the generator settings
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <param name="sigGen">The generator settings</param>
        void UpdateGeneratorSettings(int uniqueID, SignalGenerator sigGen);
    }
}
