using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenraRo.XCPConfigurator.Views.MainView
{
    /// <summary>
    /// Remembers which of the registered views had the focus before a rebuild and gives it back afterwards.
    /// </summary>
    internal class VFocusController : IDisposable
    {
        private List<object> mViews = new List<object>();
        private Control mFocused;

        /// <summary>
        /// Registers a control, or an object whose device views are controls.
        /// </summary>
        public void Register(object view)
        {
            if (!mViews.Contains(view))
            {
                mViews.Add(view);
            }
        }

        /// <summary>
        /// Remembers the registered control that holds the focus.
        /// </summary>
        public void SnapShot()
        {
            mFocused = null;
            foreach (object view in mViews)
            {
                Control control = view as Control;
                if (control != null && control.ContainsFocus)
                {
                    mFocused = control;
                    break;
                }
                VDeviceViewManager manager = view as VDeviceViewManager;
                if (manager != null)
                {
                    foreach (Control deviceView in manager.DeviceViewDictionary.Values)
                    {
                        if (deviceView.ContainsFocus)
                        {
                            mFocused = deviceView;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the focus back to the control of the last snapshot if it is still shown.
        /// </summary>
        public void ResetFocus()
        {
            if (mFocused != null && !mFocused.IsDisposed && mFocused.Visible && mFocused.CanFocus)
            {
                mFocused.Focus();
            }
            mFocused = null;
        }

        public void Dispose()
        {
            mViews.Clear();
            mFocused = null;
        }
    }
}
