/*
 * Base for GUI commands that pairs execute and undo steps on the model and communicator with
 * ownership of disposable resources. Subclasses add objects to ResourcesToDispose, and Dispose
 * releases each one, empties the list and sets Disposed.
 */
using System;
using System.Collections.Generic;
using JaldaNex.A429.IG.Controller.GUICommands;
using System.Windows.Forms;
using JaldaNex.Miscellaneous;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    abstract class GUICommandWithDisposable : DisposeCheckClass, IGUICommand, IDisposable
    {
        #region Properties
        protected List<IDisposable> ResourcesToDispose { get; set; }
        #endregion

        #region constructor

        public GUICommandWithDisposable()
        {
            ResourcesToDispose = new List<IDisposable>();
        }

        #endregion

        #region IGUICommand implementation

        public abstract void ExecuteOnModel();

        public abstract void ExecuteOnCommunicator(CANwinCommunicator communicator);

        public abstract void UndoOnModel();

        public abstract void UndoOnCommunicator(CANwinCommunicator communicator);

        public abstract String GetDescription();
        
        /// <summary>
        /// Undo and redo labels fall back to the command's own description unless a subclass
        /// overrides them.
        /// </summary>
        public virtual String GetUndoDescription()
        {
            return GetDescription();
        }

        public virtual String GetRedoDescription()
        {
            return GetDescription();
        }

        public abstract void DataBaseChanged(DatabaseAdapter dbAdapter);

        /// <summary>
        /// Defaults to true, so a command counts as changing the configuration unless a subclass
        /// overrides this.
        /// </summary>
        public virtual Boolean ModifiesConfiguration()
        {
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                foreach (IDisposable value in this.ResourcesToDispose)
                {
                    value.Dispose();
                }

                // Clearing after disposal means a second Dispose call finds nothing to dispose
                // again.
                this.ResourcesToDispose.Clear();
            }

            // Set even when disposing is false, so the finalizer path also marks the object
            // disposed.
            Disposed = true;
        }

        #endregion
    }
}
