/*
 * Edits one UART channel config: the hardware channel, baud rate, data bits, stop bits and parity,
 * with a frame diagram redrawn to match. Parity goes through a DataBindingManager. The other
 * fields are written to the config directly by event handlers wired in the designer, which turn
 * combo indices into values by fixed offsets. RefreshGuiSettings copies the config back into the
 * controls, and RefreshImage rebuilds the diagram whenever a value that shapes the frame, or the
 * canvas size, changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Lvds;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.VectorGraphics;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Lvds
{
    partial class SettingsPageChannelLvds : SettingsPageBase
    {
        private readonly DataBindingManager mBindings;
        private readonly LvdsChannelConfig mCfg;
        /// <summary>
        /// Hardware description reached through the config's parent's parent. It is used to list
        /// UART channels and to turn channel names and ids into each other.
        /// </summary>
        private readonly HardwareConfig mHwCfg;

        private UartFrameDrawing mDrawing;

        /// <summary>
        /// These are only preset choices. The baud rate box is editable, so any number the user
        /// types is also accepted.
        /// </summary>
        private static readonly uint[] Baudrates = new uint[] { 1200u, 2400u, 4800u, 9600u, 19200u, 38400u, 57600u, 115200u, 230400u, 460800u, 921600u };
        /// <summary>
        /// Order matters: a selected index becomes a value as index + 7 (index 0 gives 7, index 2
        /// gives 9), and a value becomes an index as value − 7.
        /// </summary>
        private static readonly uint[] DataBits = new uint[] { 7u, 8u, 9u };
        /// <summary>
        /// A selected index becomes a stop-bit count as index + 1, so "1" is index 0 and "2" is
        /// index 1.
        /// </summary>
        private static readonly string[] StopBits = new string[] { "1", "2" };

        public SettingsPageChannelLvds(LvdsChannelConfig cfg)
        {
            InitializeComponent();

            mBindings = new DataBindingManager();

            mHwCfg = cfg.Parent.Parent.Hardware;
            mCfg = cfg;

            // HelpPage handling
            HelpPage = HelpPages.UartChannel;

            // initialize dialog...
            InitHwChannels();

            foreach (uint baudrate in Baudrates)
            {
                mCbxBaudrate.Items.Add(baudrate);
            }

            foreach (uint dataBit in DataBits)
            {
                mCbxDataBits.Items.Add(dataBit);
            }

            foreach (string stopBit in StopBits)
            {
                mCbxStopBits.Items.Add(stopBit);
            }

            mCbxParity.Items.Add(LocalizedStrings.ParityNone);
            mCbxParity.Items.Add(LocalizedStrings.ParityOdd);
            mCbxParity.Items.Add(LocalizedStrings.ParityEven);
            mCbxParity.Items.Add(LocalizedStrings.ParityMark);
            mCbxParity.Items.Add(LocalizedStrings.ParitySpace);

            //
            // databindings
            //
            mBindings.AddDataBinding(new DataBinding<UartParities>(mCbxParity, value => mCfg.Parity = value, () => mCfg.Parity));
            // Only parity is bound, so only parity changes reach this handler, and it simply
            // redraws the frame.
            mBindings.SettingChanged += OnMBindingsSettingChanged;

            //
            // Tooltips
            //
            ToolTipManager.CreateToolTip(mCbxChannels, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxChannels, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxChannels_title, null);
            ToolTipManager.CreateToolTip(mCbxDataBits, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxDataBits, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxDataBits_title, null);
            ToolTipManager.CreateToolTip(mCbxBaudrate, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxBaudrate, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxBaudrate_title, null);
            ToolTipManager.CreateToolTip(mCbxParity, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxParity, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxParity_title, null);
            ToolTipManager.CreateToolTip(mCbxStopBits, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxStopBits, Resources.Strings.Tooltips.SettingsPageChannelUart_mCbxStopBits_title, null);

            RefreshGuiSettings();
            RefreshImage();
        }

        /// <summary>
        /// Clears the list before refilling it, so repeated calls don't add duplicate entries. The
        /// entries are display names, and the handlers later look channels up again by those names.
        /// </summary>
        private void InitHwChannels()
        {
            // Populate channel selection combobox
            mCbxChannels.Items.Clear();

            List<HardwareChannel> hwchannels = mHwCfg.GetChannelsByType(SensorTypes.Uart);
            foreach (HardwareChannel hwchannel in hwchannels)
            {
                mCbxChannels.Items.Add(hwchannel.FullDisplayName);
            }
        }

        private void OnCbxBaudrateTextChanged(object sender, EventArgs e)
        {
            uint res;

            // Text that is not a whole non-negative number, such as an empty box or "96k", is
            // ignored, and the config keeps its previous baud rate.
            if (uint.TryParse(mCbxBaudrate.Text, out res))
            {
                mCfg.Baudrate = res;
            }
        }

        private void OnCbxChannelsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Turns the selected name back into a hardware channel. If no channel has that name,
            // the config is left unchanged.
            HardwareChannel hwChannel = mHwCfg.GetChannelByFullDisplayName(mCbxChannels.Items[mCbxChannels.SelectedIndex].ToString());

            if (hwChannel != null)
            {
                mCfg.HardwareChannelId = hwChannel.ChannelId;

                // inform navigation control about the change...
                if (SettingsPageService != null)
                {
                    // Refreshes the tree so that it reflects the new channel id.
                    SettingsPageService.RefreshNavigationTree();
                }
            }
        }

        private void OnCbxDataBitsSelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, index 1 stores 8 data bits.
            mCfg.NumDataBits = (uint)(mCbxDataBits.SelectedIndex + 7);
            RefreshImage();
        }

        private void OnMBindingsSettingChanged(Control obj)
        {
            RefreshImage();
        }

        private void OnMCbxStopBitsSelectedIndexChanged(object sender, EventArgs e)
        {
            mCfg.NumStopBits = (uint)(mCbxStopBits.SelectedIndex + 1);
            RefreshImage();
        }

        private void OnMVectorCanvasSizeChanged(object sender, EventArgs e)
        {
            RefreshImage();
        }

        /// <summary>
        /// Rebuilds the channel list before selecting, so the selection is made against the current
        /// hardware names. If the config's channel id matches no channel, the first entry is
        /// selected instead.
        /// </summary>
        public sealed override void RefreshGuiSettings()
        {
            mBindings.RefreshGuiSettings();

            InitHwChannels();
            HardwareChannel hwchannel = mHwCfg.GetChannelById(mCfg.HardwareChannelId);

            if (hwchannel != null)
            {
                int index = mCbxChannels.Items.IndexOf(hwchannel.FullDisplayName);
                GuiUtils.SafelySetComboBoxIndex(mCbxChannels, index, true);
            }
            else
            {
                GuiUtils.SafelySetComboBoxIndex(mCbxChannels, 0, true);
            }

            // adjust baudrate
            mCbxBaudrate.Text = mCfg.Baudrate.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Config to index: 8 data bits gives index 1, and 2 stop bits gives index 1.
            GuiUtils.SafelySetComboBoxIndex(mCbxDataBits, ((int)mCfg.NumDataBits - 7), true);
            GuiUtils.SafelySetComboBoxIndex(mCbxStopBits, ((int)mCfg.NumStopBits - 1), true);
        }

        private void RefreshImage()
        {
            // mCfg is still null while InitializeComponent runs, and events wired in the designer,
            // such as the canvas SizeChanged, can fire then.
            if (mCfg == null) return;
            // Canvas is twice as broad as visible...
            mVectorCanvas.CanvasWidth = mVectorCanvas.Width * 2;

            // The canvas width has just been set to twice the visible width, for example 450 px
            // visible gives 900. A new drawing is built from the current config at that width on
            // every call.
            mDrawing = new UartFrameDrawing(mCfg, mVectorCanvas.CanvasWidth);

            mVectorCanvas.DrawingDataSource = mDrawing;

            // will force redraw on next UI update..
            mVectorCanvas.Refresh();
        }
    }
}
