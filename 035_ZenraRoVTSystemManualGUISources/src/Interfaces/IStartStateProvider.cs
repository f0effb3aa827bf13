using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    /// <summary>
    /// This interface provides the access to the channel state object within the application.
    /// </summary>
    internal interface IStartStateProvider
    {
        /// <summary>
        /// Default state of the target
        /// </summary>
        IChannelState DefaultState { get; }

        /// <summary>
        /// Storable fallback state
        /// </summary>
        IChannelState StartState { get; }
        
        /// <summary>
        /// Removes the start state from the object.
        /// </summary>
        void ResetStartState();

        /// <summary>
        /// Saves the start state for the target.
        /// </summary>
        void SaveStartState();
    }
}
