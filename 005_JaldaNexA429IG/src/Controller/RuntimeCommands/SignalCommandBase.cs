/*
 * Common base for the signal generator commands. It adds to Command a signal identifier that is
 * set once in the constructor and read-only afterwards.
 */
using System;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal abstract class SignalCommandBase : Command, ISignalCommandBase
    {
        internal SignalCommandBase(UInt32 itemId, ISignalIdentifier signalIdentifier, bool isItemActive) : base(itemId, isItemActive)
        {
            this.SignalIdentifier = signalIdentifier;
        }

        #region ISignalCommandBase Members

        public ISignalIdentifier SignalIdentifier { get; private set; }

        #endregion
    }
}
