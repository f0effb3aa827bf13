using System;
using System.Windows.Forms;
using JaldaNex;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.UI.Forms;

namespace ZenraRo.SensorConfigurator.Source.Backend
{
    /// <summary>
    /// The entry the host calls: opens the sensor configuration dialog owned by the host's window.
    /// </summary>
    public class SensorConfigComponent : ISensorConfigComponent
    {
        private readonly IApplication mApplication;

        /// <summary>
        /// Creates the component for the host's application.
        /// </summary>
        public SensorConfigComponent(IApplication application)
        {
            mApplication = application;
        }

        /// <inheritdoc/>
        public void ShowWindow(IntPtr hParent, ISensorService service)
        {
            using (var dialog = new SensorConfigDialog(service, new ApplicationHelpPresenter(mApplication)))
            {
                dialog.ShowDialog(hParent == IntPtr.Zero ? null : new NativeOwner(hParent));
            }
        }

        /// <summary>
        /// Wraps the host's native window handle as dialog owner.
        /// </summary>
        private class NativeOwner : IWin32Window
        {
            public NativeOwner(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }
    }
}
