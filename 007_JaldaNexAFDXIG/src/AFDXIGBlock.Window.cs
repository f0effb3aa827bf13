/*
 * Forwards host calls for activation, database changes and measurement to the block's window. The
 * window is created only when Control is read. Until then, or after it is disposed and before
 * Control is read again, these calls have no effect on it.
 */
using System.Windows.Forms;

namespace JaldaNex.AFDX.IG
{
    /// <summary>
    /// The block's window side: the control the host shows, activation and measurement.
    /// </summary>
    public partial class AFDXIGBlock : IControlProvider, IMeasurementClient
    {
        private AFDXIGBlockWnd mWindow;

        /// <summary>
        /// The value is stored even with no window. An existing window is told of each change.
        /// </summary>
        public bool Activated
        {
            get { return mActivated; }
            set
            {
                mActivated = value;
                if (mWindow != null)
                {
                    mWindow.OnActivatedChanged(value);
                }
            }
        }

        /// <summary>
        /// A disposed window is replaced on the next read. Each new window gets its own handlers
        /// that pass its key events to the application.
        /// </summary>
        public Control Control
        {
            get
            {
                if (mWindow == null || mWindow.IsDisposed)
                {
                    mWindow = new AFDXIGBlockWnd(this);
                    mWindow.ControlKeyDownHandler += (s, e) => mApplication.KeyDown(s, e);
                    mWindow.ControlKeyUpHandler += (s, e) => mApplication.KeyUp(s, e);
                }
                return mWindow;
            }
        }

        /// <summary>
        /// The host tells of a changed database: the window looks its packets up again.
        /// </summary>
        public void OnDatabaseChanged()
        {
            if (mWindow != null)
            {
                mWindow.OnDatabaseChanged();
            }
        }

        /// <summary>
        /// Nothing is prepared here. Only start and stop reach the window.
        /// </summary>
        public void InitMeasurement()
        {
        }

        /// <summary>
        /// A window created after this call is not told that measurement has started.
        /// </summary>
        public void StartMeasurement()
        {
            if (mWindow != null)
            {
                mWindow.OnStartMeasurement();
            }
        }

        public void StopMeasurement()
        {
            if (mWindow != null)
            {
                mWindow.OnStopMeasurement();
            }
        }

        public void EndMeasurement()
        {
        }
    }
}
