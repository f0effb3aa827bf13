using System;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// One configured slave (ECU) of the configurator: its name, handle, state and settings data.
    /// </summary>
    internal class VDevice : IDisposable
    {
        #region types

        /// <summary>
        /// Connection state of the device while a measurement runs.
        /// </summary>
        public enum DeviceState
        {
            Connected,
            Disconnected,
            Connecting,
            Disconnecting,
            ConnectError,
            DisconnectError,
            Disabled
        }

        /// <summary>
        /// Protocol family of the device.
        /// </summary>
        public enum XcpType
        {
            XCP,
            CCP
        }

        public delegate void DeviceStateChangedHandler(VDevice device);

        public delegate void DeviceNameChangedHandler(DeviceNameChangedEventArgs e);

        public delegate void ActivationChangedHandler();

        public delegate void ValidChangedHandler();
        #endregion

        #region events

        public event DeviceStateChangedHandler DeviceStateChanged;

        public event DeviceNameChangedHandler DeviceNameChanged;

        public event ActivationChangedHandler ActivationChanged;

        public event ValidChangedHandler ValidChanged;
        #endregion

        #region fields

        private IDeviceHandle mHandle;
        private string mName;
        private DeviceState mState = DeviceState.Disconnected;
        private bool mValid = true;

        #endregion

        #region properties

        public IDeviceHandle Handle
        {
            get { return mHandle; }
        }

        public string Name
        {
            get { return mName; }
        }

        public DeviceState State
        {
            get { return mState; }
        }

        public bool Connected
        {
            get { return mState == DeviceState.Connected; }
        }

        public bool Valid
        {
            get { return mValid; }
            set
            {
                if (mValid != value)
                {
                    mValid = value;
                    if (ValidChanged != null)
                    {
                        ValidChanged();
                    }
                }
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Sets the connection state from a runtime status and tells the listeners.
        /// </summary>
        public void SetState(EcuRtStatus status)
        {
            switch (status)
            {
                case EcuRtStatus.Connected: SetState(DeviceState.Connected); break;
                case EcuRtStatus.Disconnected: SetState(DeviceState.Disconnected); break;
                case EcuRtStatus.ConnectError: SetState(DeviceState.ConnectError); break;
                case EcuRtStatus.DisconnectError: SetState(DeviceState.DisconnectError); break;
            }
        }

        /// <summary>
        /// Sets the state that a requested runtime action starts.
        /// </summary>
        public void SetState(EcuRtAction action)
        {
            if (action == EcuRtAction.Connecting)
            {
                SetState(DeviceState.Connecting);
            }
            else if (action == EcuRtAction.Disconnecting)
            {
                SetState(DeviceState.Disconnecting);
            }
        }

        private void SetState(DeviceState state)
        {
            if (mState != state)
            {
                mState = state;
                if (DeviceStateChanged != null)
                {
                    DeviceStateChanged(this);
                }
            }
        }

        public void Dispose()
        {
        }

        #endregion
    }
}
