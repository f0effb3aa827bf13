/*
 * Shows and edits one UART channel's settings: the hardware channel, baud rate, data bits, stop
 * bits, parity and signal voltages, and draws a preview of the frame. The constructor builds the
 * controls, fills the combo boxes from fixed tables, binds high voltage and parity through a
 * DataBindingManager, and then loads the current values with RefreshGuiSettings. Control events
 * write straight back into the shared UartChannelConfig and redraw the preview through
 * RefreshImage. The selected channel is found by its display text in the hardware config, so combo
 * box items must stay equal to each channel's FullDisplayName. On VT channels the high voltage
 * comes from the hardware config instead of being edited here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.VectorGraphics;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Uart
{
    internal class SettingsPageChannelUart : SettingsPageBase
    {
        /// <summary>
        /// Preset baud rates. The baud combo box is not a DropDownList, so a user can also type a
        /// value, which the TextChanged handler parses.
        /// </summary>
        private static readonly uint[] Baudrates = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600 };
        /// <summary>
        /// A combo index becomes a bit count by adding DataBitsOffset, so these values must stay
        /// consecutive from 7: index 0 gives 7 bits and index 2 gives 9.
        /// </summary>
        private static readonly uint[] DataBits = { 7, 8, 9 };
        /// <summary>
        /// A combo index becomes a stop bit count by adding 1: index 1 gives 2 stop bits.
        /// </summary>
        private static readonly string[] StopBits = { "1", "2" };

        /// <summary>
        /// Converts between data-bits index and bit count in both directions, so it must equal the
        /// first DataBits entry.
        /// </summary>
        private const int DataBitsOffset = 7;

        private readonly DataBindingManager mBindings;
        private readonly UartChannelConfig mCfg;
        /// <summary>
        /// Reached as cfg.Parent.Parent.Hardware; it supplies the channel list, the channel lookups
        /// and the VT-specific voltages.
        /// </summary>
        private readonly HardwareConfig mHwCfg;

        /// <summary>
        /// Replaced by a new drawing on every RefreshImage call.
        /// </summary>
        private UartFrameDrawing mDrawing;
        /// <summary>
        /// Set on the first paint so the baud rate text selection is cleared only once.
        /// </summary>
        private bool mWasShown;

        private IContainer components;
        private TitledGroup mTitledGroup;
        private Label label1;
        private Label label5;
        private Label label3;
        private Label label4;
        private Label label8;
        private Label label2;
        private Label label6;
        private BetterComboBox mCbxBaudrate;
        private BetterComboBox mCbxParity;
        private BetterComboBox mCbxStopBits;
        private BetterComboBox mCbxDataBits;
        private BetterComboBox mCbxChannels;
        private Label label13;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label14;
        private NumericUpDown mNumHighVoltage;
        private Label label15;
        private Label label16;
        private NumericUpDown mNumLowVoltage;
        private Label label17;
        private RadioButton mRadCustom;
        private RadioButton mRadRs232;
        private LinkLabel mLnkChangeHighVoltage;
        private GroupBox groupBox3;
        private VectorCanvas mVectorCanvas;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SettingsPageChannelUart(UartChannelConfig cfg)
        {
            // Must run first, because every later step uses controls created here.
            this.InitializeComponent();

            this.mBindings = new DataBindingManager();

            this.mHwCfg = cfg.Parent.Parent.Hardware;
            this.mCfg = cfg;

            this.HelpPage = HelpPages.UartChannel;

            this.InitHwChannels();

            foreach (var baud in SettingsPageChannelUart.Baudrates)
            {
                this.mCbxBaudrate.Items.Add(baud);
            }

            foreach (var dataBit in SettingsPageChannelUart.DataBits)
            {
                this.mCbxDataBits.Items.Add(dataBit);
            }

            foreach (var stopBit in SettingsPageChannelUart.StopBits)
            {
                this.mCbxStopBits.Items.Add(stopBit);
            }

            this.mCbxParity.Items.Add(LocalizedStrings.ParityNone);
            this.mCbxParity.Items.Add(LocalizedStrings.ParityOdd);
            this.mCbxParity.Items.Add(LocalizedStrings.ParityEven);
            this.mCbxParity.Items.Add(LocalizedStrings.ParityMark);
            this.mCbxParity.Items.Add(LocalizedStrings.ParitySpace);

            // The getters feed mBindings.RefreshGuiSettings, and the setters store user edits in
            // mCfg.
            this.mBindings.AddDataBinding(new DataBinding<double>(this.mNumHighVoltage, (value) => this.mCfg.VoltageHighV = value, () => this.mCfg.VoltageHighV));
            this.mBindings.AddDataBinding(new DataBinding<UartParities>(this.mCbxParity, (value) => this.mCfg.Parity = value, () => this.mCfg.Parity));
            // An edit to either bound control redraws the frame preview.
            this.mBindings.SettingChanged += this.OnMBindingsSettingChanged;

            // Init tool tips
            ToolTipManager.CreateToolTip(this.mCbxChannels, Tooltips.SettingsPageChannelUart_mCbxChannels, Tooltips.SettingsPageChannelUart_mCbxChannels_title, null);
            ToolTipManager.CreateToolTip(this.mCbxDataBits, Tooltips.SettingsPageChannelUart_mCbxDataBits, Tooltips.SettingsPageChannelUart_mCbxDataBits_title, null);
            ToolTipManager.CreateToolTip(this.mCbxBaudrate, Tooltips.SettingsPageChannelUart_mCbxBaudrate, Tooltips.SettingsPageChannelUart_mCbxBaudrate_title, null);
            ToolTipManager.CreateToolTip(this.mNumHighVoltage, Tooltips.SettingsPageChannelUart_mNumHighVoltage, Tooltips.SettingsPageChannelUart_mNumHighVoltage_title, null);
            ToolTipManager.CreateToolTip(this.mCbxParity, Tooltips.SettingsPageChannelUart_mCbxParity, Tooltips.SettingsPageChannelUart_mCbxParity_title, null);
            ToolTipManager.CreateToolTip(this.mCbxStopBits, Tooltips.SettingsPageChannelUart_mCbxStopBits, Tooltips.SettingsPageChannelUart_mCbxStopBits_title, null);
            ToolTipManager.CreateToolTip(this.mRadRs232, Tooltips.SettingsPageChannelUart_mRadRs232, Tooltips.SettingsPageChannelUart_mRadRs232_title, null);
            ToolTipManager.CreateToolTip(this.mRadCustom, Tooltips.SettingsPageChannelUart_mRadCustom, Tooltips.SettingsPageChannelUart_mRadCustom_title, null);

            // Setting the combo boxes and the baud text here can raise their change handlers,
            // which write the same values back into mCfg.
            this.RefreshGuiSettings();
        }

        /// <summary>
        /// Returns Unknown when the selected text matches no hardware channel. It needs a selected
        /// item, because SelectedIndex is used as an index.
        /// </summary>
        private HardwareInterfaceTypes GetHardwareType()
        {
            var ret = HardwareInterfaceTypes.Unknown;
            var hwch = this.mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
            if (hwch != null)
            {
                ret = hwch.HardwareInterfaceType;
            }

            return ret;
        }

        /// <summary>
        /// VT high voltage cannot be edited on this page, so the link opens the hardware dialog for
        /// VT instead.
        /// </summary>
        private void HandleLnkChangeHighVoltageClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.SettingsPageService.ShowHardwareConfigDialog(HardwareInterfaceTypes.VT);
        }

        /// <summary>
        /// Items are FullDisplayName strings, and the other handlers use that text to look channels
        /// up again.
        /// </summary>
        private void InitHwChannels()
        {
            this.mCbxChannels.Items.Clear();

            List<HardwareChannel> chList = this.mHwCfg.GetChannelsByType(SensorTypes.Uart);

            foreach (var ch in chList)
            {
                this.mCbxChannels.Items.Add(ch.FullDisplayName);
            }
        }

        /// <summary>
        /// Only text that parses as an unsigned number is stored. For example, "abc" or an empty
        /// box leaves the previous baud rate, and the preview is not redrawn.
        /// </summary>
        private void OnCbxBaudrateTextChanged(object sender, EventArgs e)
        {
            uint val;
            if (uint.TryParse(this.mCbxBaudrate.Text, out val))
            {
                this.mCfg.Baudrate = val;
            }
        }

        /// <summary>
        /// The channel id, enabled states and navigation tree are updated only when the lookup
        /// succeeds. The high voltage update still runs, and it does nothing for non-VT types.
        /// </summary>
        private void OnCbxChannelsSelectedIndexChanged(object sender, EventArgs e)
        {
            var hwch = this.mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
            if (hwch != null)
            {
                this.mCfg.HardwareChannelId = hwch.ChannelId;
                this.UpdateDisabledStates();

                if (this.SettingsPageService != null)
                {
                    this.SettingsPageService.RefreshNavigationTree();
                }
            }

            this.UpdateHighVoltageInGui();
        }

        private void OnCbxDataBitsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 gives 1 + 7 = 8 data bits.
            this.mCfg.NumDataBits = (uint)(this.mCbxDataBits.SelectedIndex + DataBitsOffset);
            this.RefreshImage();
        }

        private void OnMBindingsSettingChanged(Control obj)
        {
            this.RefreshImage();
        }

        private void OnMCbxStopBitsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 gives 1 stop bit.
            this.mCfg.NumStopBits = (uint)(this.mCbxStopBits.SelectedIndex + 1);
            this.RefreshImage();
        }

        /// <summary>
        /// A new control size changes the drawing width, so the preview is rebuilt.
        /// </summary>
        private void OnMVectorCanvasSizeChanged(object sender, EventArgs e)
        {
            this.RefreshImage();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!this.mWasShown)
            {
                this.mWasShown = true;
                this.mCbxBaudrate.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so one switch raises it twice. Reading
        /// mRadRs232.Checked gives the same final mode either way.
        /// </summary>
        private void OnRadCheckedChanged(object sender, EventArgs e)
        {
            this.mCfg.IsRs232Mode = this.mRadRs232.Checked;
            this.UpdateDisabledStates();
        }

        /// <summary>
        /// <see cref="SettingsPageBase.RefreshGuiSettings"/>.
        /// </summary>
        public sealed override void RefreshGuiSettings()
        {
            this.mBindings.RefreshGuiSettings();

            // The list is rebuilt so it reflects changes made to the hardware config since the
            // last load.
            this.InitHwChannels();

            // If the stored channel id is unknown, the first item is selected. IndexOf returns -1
            // when the name is not in the list.
            var hwCh = this.mHwCfg.GetChannelById(this.mCfg.HardwareChannelId);
            if (hwCh != null)
            {
                var guiIndex = this.mCbxChannels.Items.IndexOf(hwCh.FullDisplayName);
                GuiUtils.SafelySetComboBoxIndex(this.mCbxChannels, guiIndex, true);
            }
            else
            {
                GuiUtils.SafelySetComboBoxIndex(this.mCbxChannels, 0, true);
            }

            this.mRadRs232.Checked = this.mCfg.IsRs232Mode;
            this.mRadCustom.Checked = !this.mCfg.IsRs232Mode;
            // Invariant formatting gives plain digits, for example "115200", which uint.TryParse
            // in the TextChanged handler reads back.
            this.mCbxBaudrate.Text = this.mCfg.Baudrate.ToString(CultureInfo.InvariantCulture);
            // For example, 8 data bits gives index 1, and 1 stop bit gives index 0.
            GuiUtils.SafelySetComboBoxIndex(this.mCbxDataBits, (int)this.mCfg.NumDataBits - DataBitsOffset, true);

            GuiUtils.SafelySetComboBoxIndex(this.mCbxStopBits, (int)this.mCfg.NumStopBits - 1, true);

            this.UpdateHighVoltageInGui();
        }

        private void RefreshImage()
        {
            // The canvas SizeChanged event is wired in InitializeComponent, so it can fire before
            // the constructor has set mCfg.
            if (this.mCfg == null)
            {
                return;
            }

            // The drawing is built at twice the control's pixel width: a 450 px canvas gives a
            // width of 900.
            this.mVectorCanvas.CanvasWidth = this.mVectorCanvas.Width * 2;

            this.mDrawing = new UartFrameDrawing(this.mCfg, this.mVectorCanvas.CanvasWidth);

            this.mVectorCanvas.DrawingDataSource = this.mDrawing;

            this.mVectorCanvas.Refresh();
        }

        /// <summary>
        /// Enables the high voltage field only in custom mode on a non-VT channel. The change link
        /// is shown only in custom mode on a VT channel, so in RS232 mode both stay off.
        /// </summary>
        private void UpdateDisabledStates()
        {
            var hwType = HardwareInterfaceTypes.Unknown;

            var hwch = this.mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
            if (hwch != null)
            {
                hwType = hwch.HardwareInterfaceType;
            }

            var isVt = hwType == HardwareInterfaceTypes.VT;
            var isCustomSignals = !this.mCfg.IsRs232Mode;
            var activateHighVoltageNumUpDown = isCustomSignals && !isVt;

            this.mNumHighVoltage.Enabled = activateHighVoltageNumUpDown;

            this.mLnkChangeHighVoltage.Visible = hwType == HardwareInterfaceTypes.VT && !this.mCfg.IsRs232Mode;
        }

        /// <summary>
        /// Updates the gui state - high voltage value of the currently select hardware channel.
        /// </summary>
        private void UpdateHighVoltageInGui()
        {
            // For VT channels the voltage is looked up by the channel's DisplayName, not its
            // FullDisplayName. For other types the field keeps its current value.
            if (this.GetHardwareType() == HardwareInterfaceTypes.VT)
            {
                var hwch = this.mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
                var voltageH = VTUtils.GetInternalVoltageByChannelName(this.mHwCfg.VTSpecificConfig, hwch.DisplayName);

                // The designer limits this field to the range 1.5 to 6.0 with one decimal place.
                GuiUtils.SafelySetNumericUpDown(this.mNumHighVoltage, (decimal)(double)voltageH);
            }
        }

        /// <summary>
        /// Disposes the designer container before the base class disposes the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout and wires the event handlers, so some handlers can run before
        /// the constructor body has set mCfg.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPageChannelUart));
            this.mTitledGroup = new TitledGroup();
            this.groupBox3 = new GroupBox();
            this.mVectorCanvas = new VectorCanvas();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox1 = new GroupBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label5 = new Label();
            this.label1 = new Label();
            this.mCbxBaudrate = new BetterComboBox();
            this.label6 = new Label();
            this.mCbxParity = new BetterComboBox();
            this.label2 = new Label();
            this.mCbxStopBits = new BetterComboBox();
            this.label8 = new Label();
            this.mCbxDataBits = new BetterComboBox();
            this.groupBox2 = new GroupBox();
            this.mLnkChangeHighVoltage = new LinkLabel();
            this.label14 = new Label();
            this.mNumHighVoltage = new NumericUpDown();
            this.label15 = new Label();
            this.mNumLowVoltage = new NumericUpDown();
            this.mRadCustom = new RadioButton();
            this.label16 = new Label();
            this.mRadRs232 = new RadioButton();
            this.label17 = new Label();
            this.mCbxChannels = new BetterComboBox();
            this.label13 = new Label();
            this.mTitledGroup.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.mNumHighVoltage).BeginInit();
            ((ISupportInitialize)this.mNumLowVoltage).BeginInit();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.groupBox3);
            this.mTitledGroup.Controls.Add(this.tableLayoutPanel1);
            this.mTitledGroup.Controls.Add(this.mCbxChannels);
            this.mTitledGroup.Controls.Add(this.label13);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.mVectorCanvas);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // mVectorCanvas
            // 
            resources.ApplyResources(this.mVectorCanvas, "mVectorCanvas");
            this.mVectorCanvas.CanvasBorder = 0F;
            this.mVectorCanvas.CanvasHeight = 160F;
            this.mVectorCanvas.CanvasWidth = 900F;
            this.mVectorCanvas.DrawingDataSource = null;
            this.mVectorCanvas.IgnoreResizeEvents = true;
            this.mVectorCanvas.Name = "mVectorCanvas";
            this.mVectorCanvas.SizeChanged += new EventHandler(this.OnMVectorCanvasSizeChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.mCbxBaudrate);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.mCbxParity);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.mCbxStopBits);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.mCbxDataBits);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mCbxBaudrate
            // 
            resources.ApplyResources(this.mCbxBaudrate, "mCbxBaudrate");
            this.mCbxBaudrate.FormattingEnabled = true;
            this.mCbxBaudrate.MaximumValue = 10000000L;
            this.mCbxBaudrate.MinimumValue = 50L;
            this.mCbxBaudrate.Name = "mCbxBaudrate";
            this.mCbxBaudrate.TextChanged += new EventHandler(this.OnCbxBaudrateTextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // mCbxParity
            // 
            resources.ApplyResources(this.mCbxParity, "mCbxParity");
            this.mCbxParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxParity.FormattingEnabled = true;
            this.mCbxParity.MaximumValue = 0L;
            this.mCbxParity.MinimumValue = 0L;
            this.mCbxParity.Name = "mCbxParity";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mCbxStopBits
            // 
            resources.ApplyResources(this.mCbxStopBits, "mCbxStopBits");
            this.mCbxStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxStopBits.FormattingEnabled = true;
            this.mCbxStopBits.MaximumValue = 0L;
            this.mCbxStopBits.MinimumValue = 0L;
            this.mCbxStopBits.Name = "mCbxStopBits";
            this.mCbxStopBits.SelectedIndexChanged += new EventHandler(this.OnMCbxStopBitsSelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // mCbxDataBits
            // 
            resources.ApplyResources(this.mCbxDataBits, "mCbxDataBits");
            this.mCbxDataBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxDataBits.FormattingEnabled = true;
            this.mCbxDataBits.MaximumValue = 0L;
            this.mCbxDataBits.MinimumValue = 0L;
            this.mCbxDataBits.Name = "mCbxDataBits";
            this.mCbxDataBits.SelectedIndexChanged += new EventHandler(this.OnCbxDataBitsSelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.mLnkChangeHighVoltage);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.mNumHighVoltage);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.mNumLowVoltage);
            this.groupBox2.Controls.Add(this.mRadCustom);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.mRadRs232);
            this.groupBox2.Controls.Add(this.label17);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // mLnkChangeHighVoltage
            // 
            this.mLnkChangeHighVoltage.ActiveLinkColor = Color.Blue;
            resources.ApplyResources(this.mLnkChangeHighVoltage, "mLnkChangeHighVoltage");
            this.mLnkChangeHighVoltage.Name = "mLnkChangeHighVoltage";
            this.mLnkChangeHighVoltage.TabStop = true;
            this.mLnkChangeHighVoltage.VisitedLinkColor = Color.Blue;
            this.mLnkChangeHighVoltage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HandleLnkChangeHighVoltageClicked);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // mNumHighVoltage
            // 
            resources.ApplyResources(this.mNumHighVoltage, "mNumHighVoltage");
            this.mNumHighVoltage.DecimalPlaces = 1;
            this.mNumHighVoltage.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mNumHighVoltage.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.mNumHighVoltage.Minimum = new decimal(new int[] { 15, 0, 0, 65536 });
            this.mNumHighVoltage.Name = "mNumHighVoltage";
            this.mNumHighVoltage.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // mNumLowVoltage
            // 
            resources.ApplyResources(this.mNumLowVoltage, "mNumLowVoltage");
            this.mNumLowVoltage.DecimalPlaces = 1;
            this.mNumLowVoltage.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mNumLowVoltage.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.mNumLowVoltage.Name = "mNumLowVoltage";
            this.mNumLowVoltage.ReadOnly = true;
            // 
            // mRadCustom
            // 
            resources.ApplyResources(this.mRadCustom, "mRadCustom");
            this.mRadCustom.Name = "mRadCustom";
            this.mRadCustom.TabStop = true;
            this.mRadCustom.UseVisualStyleBackColor = true;
            this.mRadCustom.CheckedChanged += new EventHandler(this.OnRadCheckedChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // mRadRs232
            // 
            resources.ApplyResources(this.mRadRs232, "mRadRs232");
            this.mRadRs232.Name = "mRadRs232";
            this.mRadRs232.TabStop = true;
            this.mRadRs232.UseVisualStyleBackColor = true;
            this.mRadRs232.CheckedChanged += new EventHandler(this.OnRadCheckedChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // mCbxChannels
            // 
            this.mCbxChannels.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxChannels.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxChannels, "mCbxChannels");
            this.mCbxChannels.MaximumValue = 0L;
            this.mCbxChannels.MinimumValue = 0L;
            this.mCbxChannels.Name = "mCbxChannels";
            this.mCbxChannels.SelectedIndexChanged += new EventHandler(this.OnCbxChannelsSelectedIndexChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // SettingsPageChannelUart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageChannelUart";
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)this.mNumHighVoltage).EndInit();
            ((ISupportInitialize)this.mNumLowVoltage).EndInit();
            this.ResumeLayout(false);
        }
    }
}
