/*
 * Connects a host application instance to a lazily created ManualGUIUserControl. Both constructors
 * hand the application to three shared singletons. The control is built on first need and, after
 * deserialization, is loaded with the saved settings. Report, update and measurement calls are
 * forwarded to it. Dispose detaches the configuration-closing handler and tears the control down.
 * GetObjectData writes the application reference and the UI settings in a form the protected
 * constructor reads back.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using JaldaNex;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;


namespace ZenraRo.VTSystem
{
    [Serializable]
    public class CANoeInterface : IControlProvider, IComponent, IDisposable, IMeasurementClient, IOnlineStateProvider, ISerializable
    {
        readonly IApplication mCANoe;
        /// <summary>
        /// Set only by the deserializing constructor; with the public constructor it stays null and
        /// LazyInit passes null to LoadSettings.
        /// </summary>
        readonly SerializationInfo mWindowsSettings;


        /// <summary>
        /// Created on first need by LazyInit and reset to null in Dispose, so a later LazyInit
        /// would build a fresh control.
        /// </summary>
        ManualGUIUserControl mManualGUIControl;


        public CANoeInterface(IApplication app)
        {
            mCANoe = app;

            // provide CANoe instance to singletons
            CANoeHelpProvider.Instance.CanoeInterface = mCANoe;
            ConfigStateProvider.Instance.CanoeInterface = mCANoe;
            AppSettingsProvider.Instance.CanoeInterface = mCANoe;
        }

        /// <summary>
        /// Reads the application under the key "mCANoe", which must match the key GetObjectData
        /// writes.
        /// </summary>
        protected CANoeInterface(SerializationInfo si, StreamingContext ctx)
        {
            mCANoe = (IApplication) si.GetValue("mCANoe", typeof (IApplication));

            // provide CANoe instance to singletons
            CANoeHelpProvider.Instance.CanoeInterface = mCANoe;
            ConfigStateProvider.Instance.CanoeInterface = mCANoe;
            AppSettingsProvider.Instance.CanoeInterface = mCANoe;

            // Kept because the control does not exist yet; LazyInit hands these settings to it
            // when it is first created.
            mWindowsSettings = si;
        }

        public void Initialize(IVTSFunctionInterface vtsInterface, IVTSChannelStateInterface channelInterface,
            ISysvarProvider svProvider)
        {
            LazyInit();
            mManualGUIControl.Initialize(vtsInterface, channelInterface, svProvider);

            // Dispose removes this same handler.
            mCANoe.Configuration.ConfigurationClosing += OnConfigurationConfigurationClosing;

            // If a measurement is already running at initialization, the start is replayed so the
            // control is told about it.
            if (mCANoe.IsMeasurementRunning)
            {
                StartMeasurement();
            }
        }

        private void LazyInit()
        {
            // Returns early once the control exists, so calling this repeatedly keeps a single
            // control and its loaded settings.
            if (mManualGUIControl != null)
                return;

            mManualGUIControl = new ManualGUIUserControl(this);
            mManualGUIControl.LoadSettings(mWindowsSettings);
        }

        /// <summary>
        /// Static, so it keeps no reference to this instance; when the configuration closes, it
        /// clears the channel states held by the shared manager.
        /// </summary>
        static void OnConfigurationConfigurationClosing(object sender, EventArgs e)
        {
            ChannelStateManager.Instance.ClearAllStates();
        }

        /// <summary>
        /// Like the other forwarding methods, creates the control first, so calls that arrive
        /// before Initialize or Control still reach it.
        /// </summary>
        public void ReportConstraintCheckFailed(string errorMsg)
        {
            LazyInit();
            mManualGUIControl.ReportConstraintCheckFailed(errorMsg);
        }

        public void ReportFunctionCallFailed(int returnCode)
        {
            LazyInit();
            mManualGUIControl.ReportFunctionCallFailed(returnCode);
        }

        public void SendAsyncRequestResponse(int response)
        {
            LazyInit();
            mManualGUIControl.SendAsyncRequestResponse(response);
        }

        public void UpdateChannelState(IChannelState channelState)
        {
            LazyInit();
            mManualGUIControl.UpdateChannelState(channelState);
        }

        public void UpdateSensorConfig(MguiSensorInfo sensorInfo)
        {
            LazyInit();
            mManualGUIControl.UpdateSensorConfig(sensorInfo);
        }

        public void UpdateVtsConfig(IVTSConfig vtsConfig)
        {
            LazyInit();
            mManualGUIControl.UpdateVtsConfig(vtsConfig);
        }

        /// <summary>
        /// When the host reads this property, the control is created if it does not exist yet.
        /// </summary>
        public Control Control
        {
            get
            {
                LazyInit();

                return mManualGUIControl;
            }
        }


        #region IComponent implementation

        public void Dispose()
        {
            mCANoe.Configuration.ConfigurationClosing -= OnConfigurationConfigurationClosing;

            // The control may never have been created, so cleanup runs only if it exists.
            if( mManualGUIControl != null)
            {
                mManualGUIControl.Cleanup();
                mManualGUIControl.Dispose();
                mManualGUIControl = null;
            }

            // Runs whether or not a control was created.
            ConfigSettingsProvider.Instance.Dispose();
        }

        public void EndMeasurement()
        {
        }

        public bool HelpRequested()
        {
            return false;
        }

        public void InitMeasurement()
        {
        }

        public void StartMeasurement()
        {
            // Forwarded only when a control exists and reports an active handle; otherwise the
            // start is dropped, not queued.
            if (mManualGUIControl != null && mManualGUIControl.HasActiveHandle)
            {
                LazyInit();
                mManualGUIControl.OnMeasurementStart(mCANoe.Options.IsOnline);
            }
        }

        public void StopMeasurement()
        {
            if (mManualGUIControl != null && mManualGUIControl.HasActiveHandle)
            {
                LazyInit();
                mManualGUIControl.OnMeasurementStop();
            }
        }

        #endregion

        public bool Online
        {
            // Tracks whether a measurement is running, not the Options.IsOnline value passed to
            // the control on start.
            get { return mCANoe.IsMeasurementRunning; }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // save the CANoe interface
            info.AddValue("mCANoe", mCANoe);

            // save all UI settings
            LazyInit();
            // LazyInit runs first so a control exists to write its settings, even if it was never
            // shown.
            mManualGUIControl.SaveSettings(info);
        }
    }
}
