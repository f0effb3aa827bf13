using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;



namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    #region VTreeItemDevicePresenter

    /// <summary>
    /// Shows a device item in the selection tree control.
    /// </summary>
    internal class VTreeItemDevicePresenter : ITreeItemPresenter
    {
        #region private/protected members

        /// <summary>
        /// Holds the device object.
        /// </summary>
        private VDevice mDevice = null;

        #endregion



        /// <summary>
        /// Public constructor of <see cref="VTreeItemDevicePresenter"/>.
        /// </summary>
        /// <param name="device">The <see cref="VDevice"/> to present.</param>
        public VTreeItemDevicePresenter(VDevice device)
        {
            mDevice = device;
        }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        public string Name
        {
            get
            {
                return mDevice.Name;
            }
            // Renames the device object directly; unlike the measurement group presenter, no dirty
            // flag is set here.
            set
            {
                mDevice.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the item.
        /// </summary>
        public string Description
        {
            get
            {
                // The text is built on every read from the bus network name and the XCP type
                // string, so it follows changes of either without notification.
                return mDevice.NetworkSettings.Bus.NetworkName + " Device (" + mDevice.Data.XcpTypeString + ")";
            }
            // Setting is ignored, because the description is derived and has no backing value of
            // its own.
            set
            {
                // empty
            }
        }

        /// <summary>
        /// Returns the device.
        /// </summary>
        public VDevice Device
        {
            get
            {
                return mDevice;
            }
        }
    }

    #endregion
}
