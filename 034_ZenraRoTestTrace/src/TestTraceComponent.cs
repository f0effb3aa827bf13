/*
 * Exposes an externally supplied trace service object to the host through several interfaces. The
 * host assigns TestTraceServices, and then Control, Handle, Name and OpenWindow forward to that
 * service. The service's view control is fetched once and cached, and its caption is kept in step
 * with Name. Neither constructor nor GetObjectData stores any state, so the service has to be
 * assigned again after construction or deserialization.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

using JaldaNex;
using JaldaNex.Serialization;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Test Trace component class.
    /// Implements interfaces that are required for proper integration
    /// to the runtime environment of a host application.
    /// </summary>
    [Serializable()]
    [RequiredApplicationVersion(80)]// set the required host application version
    [Versionable(1, 0, 0)]   // Implement version control.
    public class TestTraceComponent :
        ISerializable,
        IControlProvider,
        IComponent,
        IDisposable,
        ITestTraceComponent
    {
        #region members

        /// <summary>
        /// The service object that most of this class forwards to; it stays null until the
        /// TestTraceServices setter runs.
        /// </summary>
        private ITestTraceNet mTestTraceServices;
        private TestTraceCallbacks mTestTraceCallbacks;
        private Control mTraceControl;

        #endregion

        #region constructors

        public TestTraceComponent(IApplication application)
        { }

        /// <summary>
        /// Deserializing constructor.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public TestTraceComponent(SerializationInfo info, StreamingContext context)
        { }
        #endregion

        #region IControlProvider implementation

        /// <summary>
        /// Gets the control provided by the component.
        /// </summary>
        public Control Control
        {
            get
            {
                // While the service is unassigned, this returns null without caching anything, so
                // a later call after assignment still fetches the control.
                if (null == mTraceControl && null != mTestTraceServices)
                {
                    // set native component as child control and set init-time default size and location
                    mTraceControl = mTestTraceServices.GetTestTraceView();
                    // Gives the control the service's current name as its caption; the Name setter
                    // keeps the two in step afterwards.
                    mTraceControl.Text = this.Name;
                }

                return mTraceControl;
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // The service is disposed and dropped. A control that was already cached stays
            // referenced, so Control keeps returning it.
            if (null != mTestTraceServices)
            {
                mTestTraceServices.Dispose();
                mTestTraceServices = null;
            }
        }
        #endregion

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion

        #region ITestTraceComponent Members

        public ITestTraceNet TestTraceServices
        {
            // Anyone may assign the service, but only code in this assembly can read it back.
            internal get { return mTestTraceServices; }
            set { mTestTraceServices = value; }
        }

        public ITestTraceCallbackNet TestTraceCallback
        {
            get
            {
                // Created on first access and reused, so every caller gets the same callback
                // object bound to this component.
                if (mTestTraceCallbacks == null)
                {
                    mTestTraceCallbacks = new TestTraceCallbacks(this);
                }

                return mTestTraceCallbacks;
            }
        }
        public IntPtr Handle
        {
            get
            {
                // Precondition: TestTraceServices must be assigned before this is read, because
                // there is no null check here.
                return mTestTraceServices.GetHandle();
            }
        }
        public string Name
        {
            get
            {
                return mTestTraceServices.GetName(); ;
            }
            set
            {
                // The name is stored in the service first, and the cached control's caption is
                // then updated if the control exists.
                mTestTraceServices.SetName(value); ;
                if (mTraceControl != null)
                    mTraceControl.Text = value;
            }
        }

        public void OpenWindow()
        {
            mTestTraceServices.OpenWindow();
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// Implementation of the callback interface.
        /// </summary>
        internal class TestTraceCallbacks : ITestTraceCallbackNet
        {
            /// <summary>
            /// Back reference to the owning component; it is set once in the constructor.
            /// </summary>
            private TestTraceComponent mTestTrace;

            internal TestTraceCallbacks(TestTraceComponent testTrace)
            {
                mTestTrace = testTrace;
            }
        }

        #endregion
    }
}
