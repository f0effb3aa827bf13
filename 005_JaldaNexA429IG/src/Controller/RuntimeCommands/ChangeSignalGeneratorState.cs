/*
 * Runtime command that switches the value generator of one signal to a new state. The signal is
 * identified by item id and signal identifier, and the state can be Active, Inactive or Paused.
 */
using System;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class ChangeSignalGeneratorState : SignalCommandBase, IChangeSignalGeneratorState
    {
        internal ChangeSignalGeneratorState(UInt32 itemID, ISignalIdentifier signalIdentifier, SignalGeneratorState newState, bool isItemActive)
            : base(itemID, signalIdentifier, isItemActive)
        {
            NewState = newState;
        }

        #region IChangeSignalGeneratorState Members

        /// <summary>
        /// Only the constructor can set this, so a built command always carries the state it was
        /// created with.
        /// </summary>
        public SignalGeneratorState NewState { get; private set; }

        #endregion
        #region ICommand Members

        public override VCommandType CommandType
        {
            get { return VCommandType.ChangeSignalGeneratorState; }
        }

        #endregion
    }
}
