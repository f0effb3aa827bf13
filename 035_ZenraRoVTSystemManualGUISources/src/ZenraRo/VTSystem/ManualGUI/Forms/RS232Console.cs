/*
 * A Windows Forms console for one serial channel. The user picks baud rate, data bits, stop bits
 * and parity, and Connect passes them to the function interface to configure and open the channel,
 * then enables the send controls. Sending reads bytes from the input box, hands them to the
 * interface, and adds a timestamped row to the log list. However the form is closed, the
 * FormClosed handler closes the channel. After each log change, the two log columns are resized to
 * share the list width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.RS232;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    /// <summary>
    /// A form to show received data of a RS232 bus and to send own RS232 based data.
    /// </summary>
    public sealed class RS232Console : Form
    {
        /// <summary>
        /// Only SerialSend receives the index; every serial call identifies the channel by
        /// mChannelName.
        /// </summary>
        private readonly int mChannelIndex;
        private readonly string mChannelName;
        private readonly IVTSFunctionInterface mVtsInterface;

        private IContainer components;
        private Button btnClose;
        private Button btnHelp;
        private DevComponents.DotNetBar.ExpandablePanel pnlLog;
        private DevComponents.DotNetBar.ExpandablePanel pnlInput;
        private ListView lstLog;
        private ColumnHeader colTime;
        private ColumnHeader colContent;
        private Button btnClear;
        private ComboBox cbxFormat;
        private Label label5;
        private Button btnSend;
        private Label label6;
        private DevComponents.DotNetBar.ExpandablePanel pnlConnectionSettings;
        private Button btnConnect;
        private ComboBox cbxParity;
        private ComboBox cbxStopBits;
        private ComboBox cbxDataBits;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private ComboBox cbxBaudrate;
        private HexBox txtInput;

        /// <summary>
        /// A method to initialize the console.
        /// </summary>
        /// <param name="channelName">The name of the used channel.</param>
        /// <param name="channelIndex">The index of the used channel.</param>
        /// <param name="vtsInterface">The VTS interface which will be used to send RS232 data.</param>
        public RS232Console(string channelName, int channelIndex, IVTSFunctionInterface vtsInterface)
        {
            InitializeComponent();
            this.Text = String.Format(GeneralStrings.RS232Title, channelName);
            mChannelName = channelName;
            mVtsInterface = vtsInterface;
            mChannelIndex = channelIndex;

            // These defaults must come after InitializeComponent, because the items are added
            // there. Setting cbxFormat also raises SelectedIndexChanged, which sets the input box
            // to text mode.
            cbxBaudrate.SelectedIndex = 0;
            cbxDataBits.SelectedIndex = 1;
            cbxStopBits.SelectedIndex = 0;
            cbxParity.SelectedIndex = 0;
            cbxFormat.SelectedIndex = 0;

            AutosizeColums();
        }

        private void AutosizeColums()
        {
            // Example: a client width of 403 gives 400, so the time column gets 40 and the content
            // column 360. The columns together stay 3 pixels narrower than the client area.
            double totalClientSpace = lstLog.ClientRectangle.Width - 3;
            int timeColumnWidth = (int)(totalClientSpace * 0.10);
            int contentColumnWidth = (int)(totalClientSpace - timeColumnWidth);
            lstLog.Columns[0].Width = timeColumnWidth;
            lstLog.Columns[1].Width = contentColumnWidth;
        }

        /// <summary>
        /// Only a Connect click calls this, so the send controls are enabled once a channel has
        /// been configured and opened.
        /// </summary>
        private void EnableSending()
        {
            cbxFormat.Enabled = true;
            txtInput.Enabled = true;
            btnSend.Enabled = true;
        }

        /// <summary>
        /// A method to close this form and to close the RS232 connection.
        /// </summary>
        private void Quit()
        {
            // The serial channel is closed as the form closes (RS232Console_FormClosed), whether
            // the user clicks Close, presses Escape or uses the window's close box.
            Close();
        }

        private void RS232Console_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on every close, including when Connect was never pressed.
            mVtsInterface.SerialClose(mChannelName);
        }

        private void RS232Console_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Quit();
            }
            // KeyPreview is set in InitializeComponent, so the form sees keys before the focused
            // control. Return sends only while the input box has focus. The send handler does not
            // use its arguments, so passing nulls is harmless.
            if (e.KeyCode == Keys.Return && txtInput.Focused)
            {
                btnSend_Click(null, null);
            }
        }

        private void StoreLogEntry(string content)
        {
            // The prefix comes from the format selected when the entry is logged; index 1 means
            // hex.
            string prefix = "(ASCII) ";
            if (cbxFormat.SelectedIndex == 1)
            {
                prefix = "(HEX) ";
            }

            String[] rowItems =
            {
                String.Format("{0:HH:mm:ss}",DateTime.Now), prefix + content
            };
            lstLog.Items.Add(new ListViewItem(rowItems));

            AutosizeColums();

            // Scrolls to the row just added; Count is at least 1 here, so the index is never
            // negative.
            lstLog.EnsureVisible(lstLog.Items.Count-1);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstLog.Items.Clear();
            AutosizeColums();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Quit();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The numeric settings are parsed from the item text, so each item string must be an
            // integer or Parse throws. Parity is passed as its list position, 0 to 2.
            int baudrate = Int32.Parse(cbxBaudrate.SelectedItem.ToString());
            int dataBits = Int32.Parse(cbxDataBits.SelectedItem.ToString());
            int stopBits = Int32.Parse(cbxStopBits.SelectedItem.ToString());
            int parity = cbxParity.SelectedIndex;
            mVtsInterface.SerialConfigure(mChannelName, baudrate, dataBits, stopBits, parity);
            mVtsInterface.SerialOpen(mChannelName);
            EnableSending();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            CANoeHelpProvider.Instance.ShowRS232Help();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            byte[] dataToSend = txtInput.GetData();

            // A null result sends nothing and leaves the input as it was.
            if (dataToSend != null)
            {
                mVtsInterface.SerialSend(mChannelName, mChannelIndex, dataToSend);
                // The log shows the text as typed, not the bytes sent.
                StoreLogEntry(
                    txtInput.Text);
                txtInput.Text = "";
                txtInput.Focus();
            }
        }

        private void cbxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 switches the input box to hex mode; any other index switches it to text
            // mode.
            txtInput.UseHexMode = (cbxFormat.SelectedIndex == 1);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies sizes and texts from the form's resources, and wires the
        /// click, key and close handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RS232Console));
            btnClose = new Button();
            btnHelp = new Button();
            pnlLog = new DevComponents.DotNetBar.ExpandablePanel();
            lstLog = new ListView();
            colTime = new ColumnHeader();
            colContent = new ColumnHeader();
            pnlInput = new DevComponents.DotNetBar.ExpandablePanel();
            txtInput = new HexBox();
            btnSend = new Button();
            label6 = new Label();
            cbxFormat = new ComboBox();
            label5 = new Label();
            btnClear = new Button();
            pnlConnectionSettings = new DevComponents.DotNetBar.ExpandablePanel();
            btnConnect = new Button();
            cbxParity = new ComboBox();
            cbxStopBits = new ComboBox();
            cbxDataBits = new ComboBox();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            label10 = new Label();
            cbxBaudrate = new ComboBox();
            pnlLog.SuspendLayout();
            pnlInput.SuspendLayout();
            pnlConnectionSettings.SuspendLayout();
            SuspendLayout();
            //
            // btnClose
            //
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            //
            // btnHelp
            //
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new EventHandler(btnHelp_Click);
            //
            // pnlLog
            //
            resources.ApplyResources(pnlLog, "pnlLog");
            pnlLog.CanvasColor = SystemColors.Control;
            pnlLog.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlLog.Controls.Add(lstLog);
            pnlLog.ExpandButtonVisible = false;
            pnlLog.Name = "pnlLog";
            pnlLog.Style.Alignment = StringAlignment.Center;
            pnlLog.Style.BackColor1.Color = Color.White;
            pnlLog.Style.BackColor2.Color = Color.White;
            pnlLog.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlLog.Style.BorderColor.Color = Color.FromArgb(209, 209, 209);
            pnlLog.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            pnlLog.Style.GradientAngle = 90;
            pnlLog.TitleHeight = 20;
            pnlLog.TitleStyle.BackColor1.Color = Color.White;
            pnlLog.TitleStyle.BackColor2.Color = Color.FromArgb(224, 224, 224);
            pnlLog.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlLog.TitleStyle.BorderColor.Color = Color.FromArgb(209, 209, 209);
            pnlLog.TitleStyle.CornerDiameter = 4;
            pnlLog.TitleStyle.ForeColor.Color = Color.Black;
            pnlLog.TitleStyle.GradientAngle = 90;
            pnlLog.TitleStyle.MarginLeft = 10;
            //
            // lstLog
            //
            lstLog.Activation = ItemActivation.OneClick;
            lstLog.Columns.AddRange(new ColumnHeader[] { colTime, colContent });
            resources.ApplyResources(lstLog, "lstLog");
            lstLog.GridLines = true;
            lstLog.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lstLog.MultiSelect = false;
            lstLog.Name = "lstLog";
            lstLog.UseCompatibleStateImageBehavior = false;
            lstLog.View = View.Details;
            //
            // colTime
            //
            resources.ApplyResources(colTime, "colTime");
            //
            // colContent
            //
            resources.ApplyResources(colContent, "colContent");
            //
            // pnlInput
            //
            resources.ApplyResources(pnlInput, "pnlInput");
            pnlInput.CanvasColor = SystemColors.Control;
            pnlInput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlInput.Controls.Add(txtInput);
            pnlInput.Controls.Add(btnSend);
            pnlInput.Controls.Add(label6);
            pnlInput.Controls.Add(cbxFormat);
            pnlInput.Controls.Add(label5);
            pnlInput.ExpandButtonVisible = false;
            pnlInput.Name = "pnlInput";
            pnlInput.Style.Alignment = StringAlignment.Center;
            pnlInput.Style.BackColor1.Color = Color.White;
            pnlInput.Style.BackColor2.Color = Color.White;
            pnlInput.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlInput.Style.BorderColor.Color = Color.FromArgb(209, 209, 209);
            pnlInput.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            pnlInput.Style.GradientAngle = 90;
            pnlInput.TitleHeight = 20;
            pnlInput.TitleStyle.BackColor1.Color = Color.White;
            pnlInput.TitleStyle.BackColor2.Color = Color.FromArgb(224, 224, 224);
            pnlInput.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlInput.TitleStyle.BorderColor.Color = Color.FromArgb(209, 209, 209);
            pnlInput.TitleStyle.CornerDiameter = 4;
            pnlInput.TitleStyle.ForeColor.Color = Color.Black;
            pnlInput.TitleStyle.GradientAngle = 90;
            pnlInput.TitleStyle.MarginLeft = 10;
            //
            // txtInput
            //
            resources.ApplyResources(txtInput, "txtInput");
            txtInput.Name = "txtInput";
            txtInput.UseHexMode = false;
            //
            // btnSend
            //
            resources.ApplyResources(btnSend, "btnSend");
            btnSend.Name = "btnSend";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += new EventHandler(btnSend_Click);
            //
            // label6
            //
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            //
            // cbxFormat
            //
            cbxFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbxFormat, "cbxFormat");
            cbxFormat.FormattingEnabled = true;
            cbxFormat.Items.AddRange(new object[] {
                resources.GetString("cbxFormat.Items"),
                resources.GetString("cbxFormat.Items1")});
            cbxFormat.Name = "cbxFormat";
            cbxFormat.SelectedIndexChanged += new EventHandler(cbxFormat_SelectedIndexChanged);
            //
            // label5
            //
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            //
            // btnClear
            //
            resources.ApplyResources(btnClear, "btnClear");
            btnClear.Name = "btnClear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += new EventHandler(btnClear_Click);
            //
            // pnlConnectionSettings
            //
            resources.ApplyResources(pnlConnectionSettings, "pnlConnectionSettings");
            pnlConnectionSettings.CanvasColor = SystemColors.Control;
            pnlConnectionSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlConnectionSettings.Controls.Add(btnConnect);
            pnlConnectionSettings.Controls.Add(cbxParity);
            pnlConnectionSettings.Controls.Add(cbxStopBits);
            pnlConnectionSettings.Controls.Add(cbxDataBits);
            pnlConnectionSettings.Controls.Add(label7);
            pnlConnectionSettings.Controls.Add(label8);
            pnlConnectionSettings.Controls.Add(label9);
            pnlConnectionSettings.Controls.Add(label10);
            pnlConnectionSettings.Controls.Add(cbxBaudrate);
            pnlConnectionSettings.ExpandButtonVisible = false;
            pnlConnectionSettings.Name = "pnlConnectionSettings";
            pnlConnectionSettings.Style.Alignment = StringAlignment.Center;
            pnlConnectionSettings.Style.BackColor1.Color = Color.White;
            pnlConnectionSettings.Style.BackColor2.Color = Color.White;
            pnlConnectionSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlConnectionSettings.Style.BorderColor.Color = Color.FromArgb(209, 209, 209);
            pnlConnectionSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            pnlConnectionSettings.Style.GradientAngle = 90;
            pnlConnectionSettings.TitleHeight = 20;
            pnlConnectionSettings.TitleStyle.BackColor1.Color = Color.White;
            pnlConnectionSettings.TitleStyle.BackColor2.Color = Color.FromArgb(224, 224, 224);
            pnlConnectionSettings.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlConnectionSettings.TitleStyle.BorderColor.Color = Color.FromArgb(209, 209, 209);
            pnlConnectionSettings.TitleStyle.CornerDiameter = 4;
            pnlConnectionSettings.TitleStyle.ForeColor.Color = Color.Black;
            pnlConnectionSettings.TitleStyle.GradientAngle = 90;
            pnlConnectionSettings.TitleStyle.MarginLeft = 10;
            //
            // btnConnect
            //
            resources.ApplyResources(btnConnect, "btnConnect");
            btnConnect.Name = "btnConnect";
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Click += new EventHandler(btnConnect_Click);
            //
            // cbxParity
            //
            cbxParity.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxParity.FormattingEnabled = true;
            cbxParity.Items.AddRange(new object[] {
                resources.GetString("cbxParity.Items"),
                resources.GetString("cbxParity.Items1"),
                resources.GetString("cbxParity.Items2")});
            resources.ApplyResources(cbxParity, "cbxParity");
            cbxParity.Name = "cbxParity";
            //
            // cbxStopBits
            //
            cbxStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxStopBits.FormattingEnabled = true;
            cbxStopBits.Items.AddRange(new object[] {
                resources.GetString("cbxStopBits.Items"),
                resources.GetString("cbxStopBits.Items1")});
            resources.ApplyResources(cbxStopBits, "cbxStopBits");
            cbxStopBits.Name = "cbxStopBits";
            //
            // cbxDataBits
            //
            cbxDataBits.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDataBits.FormattingEnabled = true;
            cbxDataBits.Items.AddRange(new object[] {
                resources.GetString("cbxDataBits.Items"),
                resources.GetString("cbxDataBits.Items1")});
            resources.ApplyResources(cbxDataBits, "cbxDataBits");
            cbxDataBits.Name = "cbxDataBits";
            //
            // label7
            //
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            //
            // label8
            //
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            //
            // label9
            //
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            //
            // label10
            //
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            //
            // cbxBaudrate
            //
            cbxBaudrate.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxBaudrate.FormattingEnabled = true;
            cbxBaudrate.Items.AddRange(new object[] {
                resources.GetString("cbxBaudrate.Items"),
                resources.GetString("cbxBaudrate.Items1"),
                resources.GetString("cbxBaudrate.Items2"),
                resources.GetString("cbxBaudrate.Items3"),
                resources.GetString("cbxBaudrate.Items4"),
                resources.GetString("cbxBaudrate.Items5")});
            resources.ApplyResources(cbxBaudrate, "cbxBaudrate");
            cbxBaudrate.Name = "cbxBaudrate";
            //
            // RS232Console
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlConnectionSettings);
            Controls.Add(btnClear);
            Controls.Add(pnlInput);
            Controls.Add(pnlLog);
            Controls.Add(btnHelp);
            Controls.Add(btnClose);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RS232Console";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Show;
            KeyDown += new KeyEventHandler(RS232Console_KeyDown);
            FormClosed += new FormClosedEventHandler(RS232Console_FormClosed);
            pnlLog.ResumeLayout(false);
            pnlInput.ResumeLayout(false);
            pnlInput.PerformLayout();
            pnlConnectionSettings.ResumeLayout(false);
            pnlConnectionSettings.PerformLayout();
            ResumeLayout(false);
        }
    }
}
