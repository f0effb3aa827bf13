using System.Collections.Generic;
using JaldaNex.SignalGenerators;
using ZenraRo.SignalGenerators.Model;

namespace ZenraRo.SignalGenerators
{
    /// <summary>
    /// This is the delegate for generator created and deleted events
    /// </summary>
    /// <param name="sender">Generator object on which the event occurred.</param>
    /// <param name="e">Information related to the event occurrence.</param>
    public delegate void GeneratorsAddedEventHandler(object sender, AddedEventArgs e);

    /// <summary>
    /// This is the delegate for generator destroyed events
    /// </summary>
    /// <param name="sender">Generator object on which the event occurred.</param>
    /// <param name="e">Information related to the event occurrence.</param>
    public delegate void GeneratorsRemovedEventHandler(object sender, RemovedEventArgs e);

    /// <summary>
    /// This is the delegate for state changes events
    /// </summary>
    /// <param name="sender">Generator object on which the event occurred.</param>
    /// <param name="e">Information related to the event occurrence.</param>
    public delegate void GeneratorsStateChangedHandler(object sender, StateEventArgs e);

    /// <summary>
    /// This is the delegate for activation changes events
    /// </summary>
    /// <param name="sender">Generator object on which the event occurred.</param>
    /// <param name="e">Information related to the event occurrence.</param>
    public delegate void GeneratorsActivationChangedHandler(object sender, ActivationEventArgs e);

    /// <summary>
    /// Offers all services which are needed to manage signal generators
    /// </summary>
    public interface ISignalGeneratorServices
    {
        /// <summary>
        /// Gets a list of all signal generators which are in use
        /// </summary>
        SignalGeneratorList SignalGenerators { get; }

        /// <summary>
        /// Gets all supported generator types
        /// </summary>
        IList<GeneratorItem> AllGeneratorTypes { get; }

        /// <summary>
        /// Creates a <see cref="Model.SymbolID"/> which represents a signal in CANoe
        /// </summary>
        /// <param name="name">Name of the signal</param>
        /// <param name="database">Name of the Database, in which the signal is contained</param>
        /// <param name="node">Name of the transmitting Node of the signal</param>
        /// <param name="message">Name of the Message, in which the signal is contained</param>
        /// <param name="network">Name of the network </param>
        /// <returns></returns>
        SymbolID CreateSignalSymbol(string name, string database, string node, string message, string network);

        /// <summary>
        /// Creates a <see cref="Model.SymbolID"/> which represents an environment variable.
        /// </summary>
        /// <param name="name">name of the environment variable</param>
        /// <param name="database">Name of the database where the environment variable is defined</param>        
        /// <returns>object representing a symbol</returns>
        SymbolID CreateEnvVarSymbol(string name, string database);

        /// <summary>
        /// Creates a <see cref="Model.SymbolID"/> which represents an system variable.
        /// </summary>
        /// <param name="name">name of the system variable</param>
        /// <returns>object representing a symbol</returns>
        SymbolID CreateSysVarSymbol(string name);


        /// <summary>
        /// Creates a <see cref="Model.SymbolID"/> which represents a FunctionBlock port
        /// </summary>
        /// <param name="name">Fully qualified name of the port</param>
        /// <param name="subType">sub type, see PrimitiveConstants</param>
        /// <returns>object representing a symbol</returns>
        SymbolID CreateFBPortSymbol(string name, long subType);

        /// <summary>
        /// Adds a new signal generator for the given signal and activates it.
        /// </summary>
        /// <param name="symbol">object representing the information about the signal</param>
        /// <returns>new generator id or 0 if no signal generator could be constructed</returns>
        int AddGenerator(SymbolID symbol);

        /// <summary>
        /// This removes the generator associated with the given <paramref name="uniqueID"/>.
        /// </summary>
        /// <param name="uniqueID">unique id of the generator</param>
        /// <returns><see langword="true"/> if the generator was removed, <see langword="false"/> otherwise</returns>
        bool RemoveSignalGenerator(int uniqueID);

        /// <summary>
        /// This determines the generator state for the generator associated with the given <paramref name="uniqueID"/>.
        /// </summary>
        /// <param name="uniqueID">unique id of the signal generator</param>
        /// <returns>The generator state</returns>
        GeneratorStatus GetGeneratorState(int uniqueID);

        /// <summary>
        /// Returns the generator id for the signal generator which is responsible for the given symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns>-1 if no generator found</returns>
        int GetGeneratorID(SymbolID symbol);

        /// <summary>
        /// Calls the configuration dialog for the given generator
        /// </summary>
        /// <param name="uniqueID">unique id of the signal generator</param>
        void ConfigureSignalGenerator(int uniqueID);

        /// <summary>
        /// Gets the generator type
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <returns>The generator type</returns>
        GeneratorType GetGeneratorType(int uniqueID);

        /// <summary>
        /// Sets the generator type
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <param name="type">Generator type</param>
        void SetGeneratorType(int uniqueID, GeneratorType type);

        /// <summary>
        /// This starts or continues a list of signal generators.
        /// </summary>
        /// <param name="uniqueIDs">list of unique ids</param>
        void StartContinueGenerators(IList<int> uniqueIDs);

        /// <summary>
        /// This stops a list of signal generators.
        /// </summary>
        /// <param name="uniqueIDs">list of unique ids</param>
        void StopGenerators(IList<int> uniqueIDs);

        /// <summary>
        /// This pauses a list of signal generators.
        /// </summary>
        /// <param name="uniqueIDs">list of unique ids</param>
        void PauseGenerators(IList<int> uniqueIDs);

        /// <summary>
        /// Returns true if adding a generator for the given symbol is permitted.
        /// </summary>
        /// <param name="symbol">The symbol to check</param>
        /// <returns>True if permitted, false otherwise</returns>
        bool IsSymbolAllowed(SymbolID symbol);

        /// <summary>
        /// Returns true if the generator is active, false if resolving the symbol failed
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <returns>True if active, false otherwise</returns>
        bool IsGeneratorActive(int uniqueID);

        /// <summary>
        /// Returns true if starting the generator is allowed in the current application state.
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <returns>True if starting is allowed, false otherwise</returns>
        bool IsStartAllowed(int uniqueID);

        /// <summary>
        /// Returns true if stopping the generator is allowed in the current application state.
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <returns>True if stopping is allowed, false otherwise</returns>
        bool IsStopAllowed(int uniqueID);

        /// <summary>
        /// Returns true if pausing the generator is allowed in the current application state.
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <returns>True if pausing is allowed, false otherwise</returns>
        bool IsPauseAllowed(int uniqueID);

        /// <summary>
        /// Returns true if continuing the generator is allowed in the current application state
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <returns>True if continuing is allowed, false otherwise</returns>
        bool IsContinueAllowed(int uniqueID);

        /// <summary>
        /// Returns true if removing the generator is allowed in the current application state.
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <returns>True if removing is allowed, false otherwise</returns>
        bool IsRemoveAllowed(int uniqueID);

        /// <summary>
        /// Returns true if configuring the generator is allowed in the current application state.
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <returns>True if configuring is allowed, false otherwise</returns>
        bool IsConfigureAllowed(int uniqueID);


        /// <summary>
        /// Returns true if changing the generator type is allowed in the current application state.
        /// </summary>
        /// <param name="uniqueID">Unique ID of the generator</param>
        /// <returns>True if changing the generator type is allowed, false otherwise</returns>
        bool IsTypeChangeAllowed(int uniqueID);


        /// <summary>
        /// Returns true if adding another generator is allowed in the current application state
        /// </summary>
        /// <returns>True if adding a generator is allowed, false otherwise</returns>
        bool IsAddGeneratorAllowed();


        /// <summary>
        /// Activates or deactivates a signal generator
        /// </summary>
        /// <param name="generatorID">ID of the generator</param>
        /// <param name="active">True if the generator is to be activated, false if it is to be deactivated</param>
        void ActivateGenerator(int generatorID, bool active);

        /// <summary>
        /// Event, that is raised, when generators are added
        /// </summary>
        event GeneratorsAddedEventHandler GeneratorsAdded;

        /// <summary>
        /// Event, that is raised, when generators are removed
        /// </summary>
        event GeneratorsRemovedEventHandler GeneratorsRemoved;

        /// <summary>
        /// Event, that is raised when a generator state has changed
        /// </summary>
        event GeneratorsStateChangedHandler GeneratorsStateChanged;

        /// <summary>
        /// Event, that is raised when a generator activation state has changed
        /// </summary>
        event GeneratorsActivationChangedHandler GeneratorsActivationChanged;
    }
}
