/*
 * Abstract base for GUI commands that hold nothing to dispose. Subclasses implement execute and
 * undo on the model and the communicator, plus one description. Undo and redo texts both default
 * to that description, and ModifiesConfiguration defaults to true. Dispose and DataBaseChanged are
 * empty and non-virtual, so a subclass cannot react to database changes through this base.
 */
using System;

using JaldaNex.A429.IG.Model.Database;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal abstract class GUICommandWithoutDisposable : IGUICommand
    {
        public abstract void ExecuteOnModel();
        public abstract void ExecuteOnCommunicator(CANwinCommunicator communicator);

        public abstract void UndoOnModel();
        public abstract void UndoOnCommunicator(CANwinCommunicator communicator);

        protected abstract string GetDescription();

        public virtual string GetUndoDescription()
        {
            return GetDescription();
        }

        public virtual string GetRedoDescription()
        {
            return GetDescription();
        }

        public virtual bool ModifiesConfiguration()
        {
            return true;
        }

        #region IDisposable
        /// <summary>
        /// Dispose this object. This may not be overwritten.
        /// </summary>
        public void Dispose()
        {
            //nothing to do
        }
        #endregion

        public void DataBaseChanged(DatabaseAdapter dbAdapter)
        {
            // nothing to do
        }
    }
}
