/*
 * Runtime command that removes the value generators from one signal. It carries only the item id,
 * the signal identifier and the item's active flag, with no further data.
 */
using System;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class DeleteSignalGenerator : SignalCommandBase, IDeleteSignalGenerator
    {
        internal DeleteSignalGenerator(UInt32 itemID, ISignalIdentifier signalToRemoveGeneratorsFrom, bool isItemActive)
            : base(itemID, signalToRemoveGeneratorsFrom, isItemActive)
        { }

        #region ICommand Members

        public override VCommandType CommandType
        {
            get { return VCommandType.DeleteSignalGenerator; }
        }

        #endregion
    }
}
