using System;
using System.Collections.Generic;
using JaldaNex.Miscellaneous;
using JaldaNex.Serialization;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using System.Windows.Forms;

namespace JaldaNex.LIN.InteractiveScheduler.Controller
{
    /// <summary>
    /// Represents a control provider for the interactive scheduler of this configuration
    /// </summary>
    [Serializable]
    [Versionable(major: 1, minor: 0, revision: 0)]
    public class CANwinGateway : IControlProvider, JaldaNex.IComponent, IDisposable, IMeasurementClient, ILINInteractiveScheduler, IInteractiveGenerator, System.Runtime.Serialization.ISerializable
    {
        #region Private Fields
        /// <summary>
        /// Key under which the controller is stored and read back. GetObjectData and the
        /// deserialization constructor must use the same string, or saved configurations no longer
        /// load.
        /// </summary>
        private const string cControllerVarName = "Controller";
        private readonly InteractiveSchedulerController mController;
         #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the CANwinGateway class.
        /// </summary>
        /// <param name="application">A reference to CANalyzer application.</param>
        public CANwinGateway(IApplication application)
        {
            // The public constructor always creates a controller, so only the deserialization path
            // can leave the field null.
            mController = new InteractiveSchedulerController(application);            
        }

        protected CANwinGateway(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Restores the controller written by GetObjectData. A stored null leaves mController
            // null, which is why every member below checks it. A missing key makes GetValue throw.
            mController = (InteractiveSchedulerController)info.GetValue(cControllerVarName, typeof(InteractiveSchedulerController));
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">A true value to relase managed and unmanaged resources, false to release just unmanaged resources.</param>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Covers the null controller that deserialization can leave behind.
                if (mController != null)
                {
                    mController.Dispose();
                }
            }
        }
        #endregion

        #region IControlProvider Implementation
        /// <summary>
        /// Gets the main control exposed to CANalyzer.
        /// </summary>
        public Control Control
        {
            get 
            {
                // The host gets no view when there is no controller.
                if (mController == null)
                {
                    return null;
                }
                return mController.MainView;
            }
        }
        #endregion

        #region IComponent Implementation
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Explicit disposal is done, so the runtime need not run a finalizer for this object.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IMeasurementClient Implementation
        /// <summary>
        /// Listens to the <see cref="IMeasurement.Ending"/> event.
        /// </summary>
        public void EndMeasurement()
        {
            if (mController != null)
            {
                mController.EndMeasurement();
            }
        }

        /// <summary>
        /// Determines if help is requested for this measurement client.
        /// </summary>
        /// <returns>A value of true if this measurement client supports help the user, false otherwise.</returns>
        public bool HelpRequested()
        {
            // The short-circuit keeps the call off a null controller and then reports that no help
            // is requested.
            return mController != null && mController.HelpRequested();
        }

        /// <summary>
        /// Listens to the <see cref="IMeasurement.Initializing"/> event. 
        /// </summary>
        public void InitMeasurement()
        {
            if (mController != null)
            {
                mController.InitMeasurement();
            }
        }

        /// <summary>
        /// Listens to the <see cref="IMeasurement.Started"/> event.
        /// </summary>
        public void StartMeasurement()
        {
            if (mController != null)
            {
                mController.StartMeasurement();
            }
        }

        /// <summary>
        /// Listens to the <see cref="IMeasurement.Ending"/> event.
        /// </summary>
        public void StopMeasurement()
        {
            if (mController != null)
            {
                mController.StopMeasurement();
            }
        }
        #endregion

        #region ILINInteractiveScheduler Implementation
        /// <summary>
        /// Defines whether commands of the Interactive Scheduler should be sent over network nodes.
        /// </summary>
        public bool Activated
        {
            get 
            {
                if (mController == null)
                {
                    // Reads as not sending when there is no controller. A set in that state is
                    // dropped without notice.
                    return false;
                }
                return mController.Activated;
            }
            set 
            {
                if (mController != null)
                {
                    mController.Activated = value;
                }
            }
        }

        /// <summary>
        /// Sets the native configuration of the Interactive Scheduler.
        /// </summary>
        /// <param name="configuration">Interface of the native configuration of the Interactive Scheduler.</param>
        public void SetInteractiveSchedulerNativeConfiguration(ILINInteractiveSchedulerNativeConfiguration configuration)
        {
            if (mController != null)
            {
                mController.SetInteractiveSchedulerNativeConfiguration(configuration);
            }
        }        
        #endregion

        #region IInteractiveGenerator Implementation
        /// <summary>
        /// Returns a list of initial configuration commands for the Interactive Generator Block.
        /// </summary>
        /// <returns>Interface of the list of commands for the Interactive Generator Block.</returns>
        public IList<ICommand> GetInitialConfigurationCommands()
        {
            if(mController == null)
            {
                // Callers receive null, not an empty list, when there is no controller, so they
                // must check for it.
                return null;
            }
            return mController.GetInitialConfigurationCommands();
        }

        /// <summary>
        /// Sets the command interface of the Interactive Generator Block.
        /// </summary>
        /// <param name="commandInterface">Interface of the command interface of the Interactive Generator Block.</param>
        public void SetCommandInterface(ICommandInterface commandInterface)
        {
            if (mController != null)
            {
                mController.SetCommandInterface(commandInterface);
            }
        }
        #endregion

        #region ISerializable Members
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The controller is the only state written, so anything the tool must keep across save
            // and load has to live inside it.
            info.AddValue(cControllerVarName, mController);
        }
        #endregion
    }
}
