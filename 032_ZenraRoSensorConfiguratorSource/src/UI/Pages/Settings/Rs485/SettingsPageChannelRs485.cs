/*
 * Edits one RS-485 channel: which hardware channel it uses, its baud rate, data bits, stop bits
 * and parity, and draws a UART frame from those settings. The constructor fills the dropdowns from
 * fixed tables and binds parity through a DataBindingManager. It then calls RefreshGuiSettings to
 * copy the config into the controls and RefreshImage to draw. Parity edits go back through the
 * binding; the other controls write straight into the shared Rs485ChannelConfig from their event
 * handlers. Data bits and stop bits turn a combo index into a value by a fixed offset, so the item
 * order must match those offsets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Rs485;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.VectorGraphics;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Rs485
{
    /// <summary>
    /// Implement the settings page for Uart channels.
    /// </summary>
    internal partial class SettingsPageChannelRs485 : SettingsPageBase
    {
        /// <summary>
        /// Supported baudrates
        /// </summary>
        private static readonly uint[] Baudrates = new uint[]
        {
            1200, 2400, 4800, 9600, 19200, 38400, 57600,
            115200, 230400, 460800, 921600
        };

        /// <summary>
        /// Supported number of databits
        /// </summary>
        private static readonly uint[] DataBits = new uint[]
        {
            7, 8, 9
        };

        /// <summary>
        /// Supported number of stop bits
        /// </summary>
        private static readonly string[] StopBits = new string[]
        {
            "1", "2"
        };

        /// <summary>
        /// Data bindings for UI controls.
        /// </summary>
        private readonly DataBindingManager mBindings;

        /// <summary>
        /// Reference to channel configuration object.
        /// </summary>
        private readonly Rs485ChannelConfig mCfg;

        /// <summary>
        /// Hardware configuration of Sensor (containing available channels).
        /// </summary>
        private readonly HardwareConfig mHwCfg;

        /// <summary>
        /// Drawing instance for UART frames.
        /// </summary>
        private UartFrameDrawing mDrawing;

        /// <summary>
        /// Add controls to overloaded instance.
        /// </summary>
        /// <param name="cfg">The configuration to handle.</param>
        public SettingsPageChannelRs485(Rs485ChannelConfig cfg)
        {
            InitializeComponent();
            mBindings = new DataBindingManager();

            // mHwCfg is reached two Parent levels up from the channel config. It must be set
            // before InitHwChannels, which reads it.
            mHwCfg = cfg.Parent.Parent.Hardware;
            mCfg = cfg;
            HelpPage = HelpPages.UartChannel;

            // RefreshGuiSettings rebuilds this list again later. InitHwChannels clears it first,
            // so the second call adds no duplicate entries.
            InitHwChannels();

            // The baud rate combo is not a DropDownList, so the user can type a rate that is not
            // in this table; OnCbxBaudrateTextChanged reads the typed text.
            foreach (uint baudrate in Baudrates)
            {
                mCbxBaudrate.Items.Add(baudrate);
            }

            // Keep the order 7, 8, 9: the handler stores index + 7, so index 2 gives 9 data bits.
            foreach (uint databit in DataBits)
            {
                mCbxDataBits.Items.Add(databit);
            }

            // The handler stores index + 1, so "2" at index 1 gives 2 stop bits.
            foreach (string stopbit in StopBits)
            {
                mCbxStopBits.Items.Add(stopbit);
            }

            mCbxParity.Items.Add(Resources.Strings.LocalizedStrings.ParityNone);
            mCbxParity.Items.Add(Resources.Strings.LocalizedStrings.ParityOdd);
            mCbxParity.Items.Add(Resources.Strings.LocalizedStrings.ParityEven);
            mCbxParity.Items.Add(Resources.Strings.LocalizedStrings.ParityMark);
            mCbxParity.Items.Add(Resources.Strings.LocalizedStrings.ParitySpace);

            // Parity is the only setting that goes through the binding manager. Its changes reach
            // RefreshImage through the SettingChanged event wired below.
            mBindings.AddDataBinding(new DataBinding<UartParities>(mCbxParity,
                value => { mCfg.Parity = value; },
                () => mCfg.Parity));

            mBindings.SettingChanged += OnMBindingsSettingChanged;

            ToolTipManager.CreateToolTip(mCbxChannels, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxChannels, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxChannels_title, null);
            ToolTipManager.CreateToolTip(mCbxDataBits, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxDataBits, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxDataBits_title, null);
            ToolTipManager.CreateToolTip(mCbxBaudrate, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxBaudrate, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxBaudrate_title, null);
            ToolTipManager.CreateToolTip(mCbxParity, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxParity, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxParity_title, null);
            ToolTipManager.CreateToolTip(mCbxStopBits, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxStopBits, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxStopBits_title, null);


            RefreshGuiSettings();
            RefreshImage();
        }

        /// <summary>
        /// Init hardware channels dropdown.
        /// </summary>
        private void InitHwChannels()
        {
            // Clearing first lets this method be called more than once without listing a channel
            // twice.
            mCbxChannels.Items.Clear();
            // Only UART-type channels are listed. Each entry is its display name, which the
            // selection handler uses to look the channel up again.
            List<HardwareChannel> ch = mHwCfg.GetChannelsByType(SensorTypes.Uart);
            foreach (HardwareChannel c in ch)
            {
                mCbxChannels.Items.Add(c.FullDisplayName);
            }
        }

        private void OnCbxBaudrateTextChanged(object sender, EventArgs e)
        {
            uint baudrate;
            // Text that is not a valid uint (empty, letters, a negative number or a value too
            // large) is ignored, so the last good Baudrate stays.
            if (uint.TryParse(mCbxBaudrate.Text, out baudrate))
            {
                mCfg.Baudrate = baudrate;
            }
        }

        private void OnCbxChannelsSelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected text is turned back into a HardwareChannel. If no channel matches, the
            // config is left as it is.
            HardwareChannel ch = mHwCfg.GetChannelByFullDisplayName(mCbxChannels.Items[mCbxChannels.SelectedIndex].ToString());
            if (ch != null)
            {
                mCfg.HardwareChannelId = ch.ChannelId;

                if (SettingsPageService != null)
                {
                    // After the channel id changes, the navigation tree is refreshed. This is
                    // skipped when no service is attached.
                    SettingsPageService.RefreshNavigationTree();
                }
            }
        }

        private void OnCbxDataBitsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 becomes 7 data bits and index 2 becomes 9.
            mCfg.NumDataBits = (uint)(mCbxDataBits.SelectedIndex + 7);
            RefreshImage();
        }

        private void OnMBindingsSettingChanged(Control obj)
        {
            RefreshImage();
        }

        private void OnMCbxStopBitsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 becomes 1 stop bit and index 1 becomes 2.
            mCfg.NumStopBits = (uint)(mCbxStopBits.SelectedIndex + 1);
            RefreshImage();
        }

        private void OnMVectorCanvasSizeChanged(object sender, EventArgs e)
        {
            RefreshImage();
        }

        /// <summary>
        /// Refresh user interface to reflect changes from module down to GUI.
        /// </summary>
        public sealed override void RefreshGuiSettings()
        {
            mBindings.RefreshGuiSettings();

            // The list is rebuilt before the configured channel is selected. If the channel id is
            // unknown, the first listed channel (index 0) is selected.
            InitHwChannels();
            HardwareChannel ch = mHwCfg.GetChannelById(mCfg.HardwareChannelId);
            if (ch != null)
            {
                // IndexOf returns -1 when the name is not in the list. That value is passed on to
                // SafelySetComboBoxIndex.
                int index = mCbxChannels.Items.IndexOf(ch.FullDisplayName);
                GuiUtils.SafelySetComboBoxIndex(mCbxChannels, index, true);
            }
            else
            {
                GuiUtils.SafelySetComboBoxIndex(mCbxChannels, 0, true);
            }

            // Invariant culture keeps the number free of group separators, so uint.TryParse can
            // read it back. For example, 115200 becomes "115200".
            mCbxBaudrate.Text = mCfg.Baudrate.ToString(CultureInfo.InvariantCulture);
            // Reverses the handler's offset: 8 data bits selects index 1.
            GuiUtils.SafelySetComboBoxIndex(mCbxDataBits, (int)mCfg.NumDataBits - 7, true);
            GuiUtils.SafelySetComboBoxIndex(mCbxStopBits, (int)mCfg.NumStopBits - 1, true);
        }

        /// <summary>
        /// Refresh the image if new information available.
        /// </summary>
        private void RefreshImage()
        {
            // The designer hooks SizeChanged inside InitializeComponent, which runs before mCfg is
            // set. A resize at that point would reach here with no config.
            if (mCfg == null)
            {
                return;
            }

            // The logical canvas is twice the control's pixel width: a 450 px canvas gives 900. A
            // new drawing is built from the current config at that width on every refresh.
            mVectorCanvas.CanvasWidth = mVectorCanvas.Width * 2;
            mDrawing = new UartFrameDrawing(mCfg, mVectorCanvas.CanvasWidth);
            mVectorCanvas.DrawingDataSource = mDrawing;
            mVectorCanvas.Refresh();
        }
    }
}
