/*
 * Two modal dialogs for entering a CAN frame filter: one takes a single ID, the other an ID range,
 * and both take a channel. Each fills its channel list with the numbers 1 to N of the configured
 * CAN channels, followed by an "any channel" entry. A second constructor pre-fills the fields from
 * an existing filter for editing. Typed IDs are parsed with Utils.GetValidIdText, and problems are
 * shown as icons through an ErrorProvider. OK keeps the dialog open by resetting DialogResult to
 * None when validation fails; the parsed values are exposed through read-only properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using JaldaNex.CAN.FilterBlock.Misc;
using JaldaNex.DataExchange;
using JaldaNex.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// Single-ID dialog. mID is updated by the Validating handler whenever the text parses, while
    /// mChannel is only set when OK is clicked.
    /// </summary>
    public class AddRawFrameFilterWindow : Form
    {
        // Stored info
        private int mID;

        public int ID
        {
            get
            {
                return mID;
            }
        }

        /// <summary>
        /// Stays null until OK is clicked, and is then assigned even when validation failed.
        /// </summary>
        private string mChannel;

        public string Channel
        {
            get
            {
                return mChannel;
            }
        }

        private FilterBlockComponent mComponent;

        private IContainer components;
        private Label mLabelID;
        private TextBox mTextBoxID;
        private ComboBox mComboBoxChannel;
        private Label mLabelChannel;
        private Button mButtonOK;
        private Button mButtonCancel;
        private GroupBox groupBox1;
        private ToolTip mToolTip;

        /// <summary>
        /// Created with the field rather than inside InitializeComponent, so it is not added to the
        /// components container.
        /// </summary>
        private ErrorProvider mErrProvider = new ErrorProvider();

        internal AddRawFrameFilterWindow(FilterBlockComponent component)
        {
            InitializeComponent();

            // Keeps the error icon steady and places it left of the text box.
            mErrProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrProvider.SetIconAlignment(mTextBoxID, ErrorIconAlignment.MiddleLeft);

            mComponent = component;
            // Channels are numbered from 1. With two CAN channels the items are "1", "2" and the
            // any-channel text, and index 0 selects "1". With zero channels only the any-channel
            // item exists, and index 0 selects it.
            for (int i = 1; i <= mComponent.ApplicationInterface.Application.Configuration.GetChannels(BusType.BUS_CAN); i++)
            {
                mComboBoxChannel.Items.Add(i.ToString());
            }
            mComboBoxChannel.Items.Add(ResourceStringCache.anyChannelText);
            mComboBoxChannel.SelectedIndex = 0;

            // The default ID is shown with ToString, so it is decimal regardless of the
            // hexadecimal display option.
            mID = 1;
            mTextBoxID.Text = mID.ToString();
        }

        /// <summary>
        /// Edit constructor: selects the channel item whose text matches frame.ChannelText and
        /// shows the filter's ID1 formatted according to the hexadecimal display option.
        /// </summary>
        internal AddRawFrameFilterWindow(FilterBlockComponent component, IConfiguredFrameFilter frame) // edit template
        {
            InitializeComponent();

            mErrProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrProvider.SetIconAlignment(mTextBoxID, ErrorIconAlignment.MiddleLeft);

            mComponent = component;
            for (int i = 1; i <= mComponent.ApplicationInterface.Application.Configuration.GetChannels(BusType.BUS_CAN); i++)
            {
                mComboBoxChannel.Items.Add(i.ToString());
            }
            mComboBoxChannel.Items.Add(ResourceStringCache.anyChannelText);
            mComboBoxChannel.Text = frame.ChannelText;

            mID = frame.ID1;
            mTextBoxID.Text = Utils.GetIDAsText((uint)mID, component.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
        }

        private void mButtonOK_Click(object sender, EventArgs e)
        {
            // ValidateChildren raises Validating on the ID box. Because the OK button's
            // DialogResult is OK, setting None here is what stops the form from closing on bad
            // input.
            if (!ValidateChildren())
            {
                MessageBox.Show(this, TextResources.TEXT_MSG_INVALID_INPUT + Environment.NewLine + TextResources.TEXT_MSG_SEE_ERROR_SYMBOL,
                    TextResources.TEXT_MSG_INVALID_INPUT, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.None;
            }
            // Runs on both paths, so Channel reflects the combo box even after a failed attempt.
            mChannel = mComboBoxChannel.Text;
        }

        /// <summary>
        /// Clears any earlier error, then parses. On success the ID is stored; on failure Cancel
        /// makes ValidateChildren return false and the error icon is set.
        /// </summary>
        private void mTextBoxID_Validating(object sender, CancelEventArgs e)
        {
            // cleanse error info
            mErrProvider.SetError(sender as Control, "");

            // set msg id, if input is valid
            uint number;
            if (Utils.GetValidIdText(mTextBoxID.Text, out number))
            {
                mID = (int)number;
            }
            else
            {
                e.Cancel = true;
                mErrProvider.SetError(mTextBoxID, TextResources.TEXT_MSG_INVALID_ID);
            }
        }


        #region Reset Error Info Begin

        /// <summary>
        /// Runs only after Validating succeeded, removing the icon left by an earlier failure.
        /// </summary>
        private void TextBox_Validated(object sender, System.EventArgs e)
        {
            // cleanse error info
            mErrProvider.SetError(sender as Control, "");
        }

        #endregion

        /// <summary>
        /// Uses the form caption as the balloon title each time a tooltip appears.
        /// </summary>
        private void mToolTip_Popup(object sender, PopupEventArgs e)
        {
            this.mToolTip.ToolTipTitle = this.Text;
        }

        /// <summary>
        /// Disposing components also disposes the tooltip, which was created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// AutoValidate.EnableAllowFocusChange lets focus leave an invalid box, and AcceptButton
        /// makes Enter trigger the OK click and its validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddRawFrameFilterWindow));
            this.mLabelID = new Label();
            this.mTextBoxID = new TextBox();
            this.mComboBoxChannel = new ComboBox();
            this.mLabelChannel = new Label();
            this.mButtonOK = new Button();
            this.mButtonCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.mToolTip = new ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mLabelID
            // 
            resources.ApplyResources(this.mLabelID, "mLabelID");
            this.mLabelID.Name = "mLabelID";
            // 
            // mTextBoxID
            // 
            resources.ApplyResources(this.mTextBoxID, "mTextBoxID");
            this.mTextBoxID.Name = "mTextBoxID";
            this.mToolTip.SetToolTip(this.mTextBoxID, resources.GetString("mTextBoxID.ToolTip"));
            this.mTextBoxID.Validated += new EventHandler(this.TextBox_Validated);
            this.mTextBoxID.Validating += new CancelEventHandler(this.mTextBoxID_Validating);
            // 
            // mComboBoxChannel
            // 
            this.mComboBoxChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mComboBoxChannel.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxChannel, "mComboBoxChannel");
            this.mComboBoxChannel.Name = "mComboBoxChannel";
            // 
            // mLabelChannel
            // 
            resources.ApplyResources(this.mLabelChannel, "mLabelChannel");
            this.mLabelChannel.Name = "mLabelChannel";
            // 
            // mButtonOK
            // 
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.DialogResult = DialogResult.OK;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new EventHandler(this.mButtonOK_Click);
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.mComboBoxChannel);
            this.groupBox1.Controls.Add(this.mLabelID);
            this.groupBox1.Controls.Add(this.mTextBoxID);
            this.groupBox1.Controls.Add(this.mLabelChannel);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mToolTip
            // 
            this.mToolTip.IsBalloon = true;
            this.mToolTip.ToolTipIcon = ToolTipIcon.Info;
            this.mToolTip.Popup += new PopupEventHandler(this.mToolTip_Popup);
            // 
            // AddRawFrameFilterWindow
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AddRawFrameFilterWindow";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// ID-range dialog. All checks live in ValidateData, which runs after either text box is left
    /// and again on OK.
    /// </summary>
    public class AddIDRangeFilterWindow : Form
    {
        // Stored info
        private int mID1;

        /// <summary>
        /// Lower bound of the range; it is only updated when both boxes form a valid range.
        /// </summary>
        public int ID1
        {
            get
            {
                return mID1;
            }
        }

        private int mID2;

        /// <summary>
        /// Upper bound of the range, always greater than ID1 once accepted.
        /// </summary>
        public int ID2
        {
            get { return mID2; }

        }

        private string mChannel;

        public string Channel
        {
            get { return mChannel; }

        }

        private FilterBlockComponent mComponent;

        private IContainer components;
        private Button mButtonCancel;
        private Button mButtonOK;
        private ComboBox mComboBoxChannel;
        private Label mLabelChannel;
        private TextBox mTextBoxID1;
        private Label mLabelID1;
        private TextBox mTextBoxID2;
        private Label labelID2;
        private GroupBox groupBox1;
        private ToolTip mToolTip;

        private ErrorProvider mErrProvider = new ErrorProvider();

        internal AddIDRangeFilterWindow(FilterBlockComponent component)
        {
            InitializeComponent();

            mErrProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrProvider.SetIconAlignment(mTextBoxID1, ErrorIconAlignment.MiddleLeft);
            mErrProvider.SetIconAlignment(mTextBoxID2, ErrorIconAlignment.MiddleLeft);

            mComponent = component;
            for (int i = 1; i <= mComponent.ApplicationInterface.Application.Configuration.GetChannels(BusType.BUS_CAN); i++)
            {
                mComboBoxChannel.Items.Add(i.ToString());
            }
            mComboBoxChannel.Items.Add(TextResources.TEXT_ANY_CHANNEL);
            mComboBoxChannel.SelectedIndex = 0;

            mID1 = 1;
            mTextBoxID1.Text = mID1.ToString();

            // The defaults 1 and 2 satisfy the rule that ID1 must be below ID2.
            mID2 = 2;
            mTextBoxID2.Text = mID2.ToString();
        }

        /// <summary>
        /// Edit constructor: copies both bounds from the filter and formats them with the
        /// hexadecimal display option.
        /// </summary>
        internal AddIDRangeFilterWindow(FilterBlockComponent component, IConfiguredFrameFilter frame) // edit template
        {
            InitializeComponent();

            mErrProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrProvider.SetIconAlignment(mTextBoxID1, ErrorIconAlignment.MiddleLeft);
            mErrProvider.SetIconAlignment(mTextBoxID2, ErrorIconAlignment.MiddleLeft);

            mComponent = component;
            for (int i = 1; i <= mComponent.ApplicationInterface.Application.Configuration.GetChannels(BusType.BUS_CAN); i++)
            {
                mComboBoxChannel.Items.Add(i.ToString());
            }
            mComboBoxChannel.Items.Add(ResourceStringCache.anyChannelText);
            mComboBoxChannel.Text = frame.ChannelText;

            mID1 = frame.ID1;
            mTextBoxID1.Text = Utils.GetIDAsText((uint)mID1, component.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
            mID2 = frame.ID2;
            mTextBoxID2.Text = Utils.GetIDAsText((uint)mID2, component.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
        }

        private void mButtonOK_Click(object sender, EventArgs e)
        {
            // ValidateData returns true when it found an error, so this branch handles invalid
            // input.
            if (ValidateData())
            {
                MessageBox.Show(this, TextResources.TEXT_MSG_INVALID_INPUT + Environment.NewLine + TextResources.TEXT_MSG_SEE_ERROR_SYMBOL,
                    TextResources.TEXT_MSG_INVALID_INPUT, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.None;
            }
            mChannel = mComboBoxChannel.Text;
        }

        /// <summary>
        /// Parses both boxes. The two numbers must give the same result from CANId.IsXtd, and
        /// number1 must be strictly below number2. With the same IsXtd result, 10 and 20 are stored
        /// as ID1 and ID2, while 20 and 10, or 10 and 10, mark both boxes with the range error.
        /// Returns true on error.
        /// </summary>
        private bool ValidateData()
        {
            bool hasError = false;
            // cleanse error info
            mErrProvider.SetError(mTextBoxID1, "");
            mErrProvider.SetError(mTextBoxID2, "");

            // set msg id, if input is valid
            uint number1;
            bool bValid1 = Utils.GetValidIdText(mTextBoxID1.Text, out number1);
            uint number2;
            bool bValid2 = Utils.GetValidIdText(mTextBoxID2.Text, out number2);
            if (bValid1 && bValid2)
            {
                // A mismatch between the two IsXtd results is reported on both boxes before the
                // order of the bounds is checked.
                if (CANId.IsXtd(number1) != CANId.IsXtd(number2))
                {
                    hasError = true;
                    mErrProvider.SetError(mTextBoxID1, TextResources.TEXT_MSG_INVALID_XTD_RANGE);
                    mErrProvider.SetError(mTextBoxID2, TextResources.TEXT_MSG_INVALID_XTD_RANGE);
                }
                else if (number1 < number2)
                {
                    mID1 = (int)number1;
                    mID2 = (int)number2;
                    mErrProvider.SetError(mTextBoxID1, "");
                    mErrProvider.SetError(mTextBoxID2, "");
                }
                else
                {
                    hasError = true;
                    mErrProvider.SetError(mTextBoxID1, TextResources.TEXT_MSG_INVALID_ID_RANGE);
                    mErrProvider.SetError(mTextBoxID2, TextResources.TEXT_MSG_INVALID_ID_RANGE);
                }
            }
            else
            {
                hasError = true;
                // When either box fails to parse, only the box that failed gets the invalid-ID
                // icon.
                if (number1 < 0 || !bValid1)
                {
                    mErrProvider.SetError(mTextBoxID1, TextResources.TEXT_MSG_INVALID_ID);
                }
                if (number2 < 0 || !bValid2)
                {
                    mErrProvider.SetError(mTextBoxID2, TextResources.TEXT_MSG_INVALID_ID);
                }
            }

            // On success every earlier icon is removed from both boxes.
            if (!hasError)
            {
                mErrProvider.SetError(mTextBoxID1, "");
                mErrProvider.SetError(mTextBoxID2, "");
            }

            return hasError;
        }



        private void ValidatingHandler(object sender, CancelEventArgs e)
        {
           
        }

        /// <summary>
        /// Leaving a box re-checks the whole range, so the error appears on both boxes at once; the
        /// return value is ignored here.
        /// </summary>
        private void mTextBoxID1_Validated(object sender, EventArgs e)
        {
            ValidateData();
        }

        private void mTextBoxID2_Validated(object sender, EventArgs e)
        {
            ValidateData();
        }

        /// <summary>
        /// Uses the form caption as the balloon title.
        /// </summary>
        private void mToolTip_Popup(object sender, PopupEventArgs e)
        {
            this.mToolTip.ToolTipTitle = this.Text;
        }

        /// <summary>
        /// Releases the container that owns the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The ID boxes only subscribe to Validated, not Validating, so checks come from
        /// ValidateData rather than from ValidateChildren.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddIDRangeFilterWindow));
            this.mButtonCancel = new Button();
            this.mButtonOK = new Button();
            this.mComboBoxChannel = new ComboBox();
            this.mLabelChannel = new Label();
            this.mTextBoxID1 = new TextBox();
            this.mLabelID1 = new Label();
            this.mTextBoxID2 = new TextBox();
            this.labelID2 = new Label();
            this.groupBox1 = new GroupBox();
            this.mToolTip = new ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mButtonOK
            // 
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.DialogResult = DialogResult.OK;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new EventHandler(this.mButtonOK_Click);
            // 
            // mComboBoxChannel
            // 
            this.mComboBoxChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mComboBoxChannel.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxChannel, "mComboBoxChannel");
            this.mComboBoxChannel.Name = "mComboBoxChannel";
            // 
            // mLabelChannel
            // 
            resources.ApplyResources(this.mLabelChannel, "mLabelChannel");
            this.mLabelChannel.Name = "mLabelChannel";
            // 
            // mTextBoxID1
            // 
            resources.ApplyResources(this.mTextBoxID1, "mTextBoxID1");
            this.mTextBoxID1.Name = "mTextBoxID1";
            this.mToolTip.SetToolTip(this.mTextBoxID1, resources.GetString("mTextBoxID1.ToolTip"));
            this.mTextBoxID1.Validated += new EventHandler(this.mTextBoxID1_Validated);
            // 
            // mLabelID1
            // 
            resources.ApplyResources(this.mLabelID1, "mLabelID1");
            this.mLabelID1.Name = "mLabelID1";
            // 
            // mTextBoxID2
            // 
            resources.ApplyResources(this.mTextBoxID2, "mTextBoxID2");
            this.mTextBoxID2.Name = "mTextBoxID2";
            this.mToolTip.SetToolTip(this.mTextBoxID2, resources.GetString("mTextBoxID2.ToolTip"));
            this.mTextBoxID2.Validated += new EventHandler(this.mTextBoxID2_Validated);
            // 
            // labelID2
            // 
            resources.ApplyResources(this.labelID2, "labelID2");
            this.labelID2.Name = "labelID2";
            this.mToolTip.SetToolTip(this.labelID2, resources.GetString("labelID2.ToolTip"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mComboBoxChannel);
            this.groupBox1.Controls.Add(this.labelID2);
            this.groupBox1.Controls.Add(this.mLabelID1);
            this.groupBox1.Controls.Add(this.mTextBoxID2);
            this.groupBox1.Controls.Add(this.mTextBoxID1);
            this.groupBox1.Controls.Add(this.mLabelChannel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mToolTip
            // 
            this.mToolTip.IsBalloon = true;
            this.mToolTip.ToolTipIcon = ToolTipIcon.Info;
            this.mToolTip.Popup += new PopupEventHandler(this.mToolTip_Popup);
            // 
            // AddIDRangeFilterWindow
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AddIDRangeFilterWindow";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
