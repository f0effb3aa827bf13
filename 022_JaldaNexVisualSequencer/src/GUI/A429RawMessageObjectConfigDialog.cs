/*
 * A modal WinForms dialog that edits an A429 raw-message object string made of a channel, a label
 * and an optional selector (all data, gap or a byte index). The constructor asks the syntax which
 * object types the step's command allows, fills the combo boxes, then loads the incoming string
 * into the controls through InitFromString. Every input control's Validating event runs
 * Control_Validating, which re-reads all three controls into the shared fields and flags errors.
 * ObjectString rebuilds the string from those fields, so they must be validated before the caller
 * reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using VecBusType = JaldaNex.BusType;
using JaldaNex.VisualSequencer.Syntax;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;

namespace JaldaNex.VisualSequencer.GUI
{
    internal class A429RawMessageObjectConfigDialog : Form
    {
        private VisualSequencerComponent mComponent;
        private uint mChannel;
        private byte mLabel;
        private Step mSelectedStep;
        private uint mIndex;
        private ErrorProvider mErrorProvider;
        private SyntaxType mSyntaxType;
        private bool mIsInitialized;
        private bool mUseSelector;
        private IContainer components;
        private Button mButtonOK;
        private Button mButtonCancel;
        private Label mLabelChannel;
        private Label mLabelLabel;
        private Label mLabelSelector;
        private ComboBox mComboBoxChannel;
        private ComboBox mComboBoxSelector;
        private TextBox mTextBoxLabel;
        private Button mButtonHelp;
        /// <summary>
        /// The "all data" entry is localized text, so Control_Validating compares against this
        /// field rather than a literal.
        /// </summary>
        private string mStrAllData  = TextResources.Selector_AllData;

        #region [Construction / destruction]

        public A429RawMessageObjectConfigDialog(VisualSequencerComponent component, Step selectedStep, string objectString)
        {
            mComponent = component;
            Syntax.Syntax syntax = mComponent.Syntax;
            ICollection<SyntaxType> allowedObjectTypes = syntax.GetAllowedObjectTypes(selectedStep.Command);
            // The selector is only meaningful when the command accepts the gap or byte variants;
            // otherwise only the plain raw-message type is produced.
            mUseSelector = allowedObjectTypes.Contains(SyntaxType.A429RawMessageGap) ||
                allowedObjectTypes.Contains(SyntaxType.A429RawMessageByte);

            InitializeComponent();

            // Created after InitializeComponent because the icon alignments refer to controls that
            // method constructs.
            this.mErrorProvider = new ErrorProvider(this);
            this.mErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.mErrorProvider.SetIconAlignment(this.mComboBoxChannel, ErrorIconAlignment.MiddleLeft);
            this.mErrorProvider.SetIconAlignment(this.mTextBoxLabel, ErrorIconAlignment.MiddleLeft);
            this.mErrorProvider.SetIconAlignment(this.mComboBoxSelector, ErrorIconAlignment.MiddleLeft);

            Text = String.Format(TextResources.RawMessageConfigDialogTitle, selectedStep.Command);
            mSelectedStep = selectedStep;
            FillComboboxes();

            // InitFromString sets mIsInitialized at its end, so the following ValidateChildren
            // really runs Control_Validating, syncing the fields with the control text and showing
            // any error icons at once.
            InitFromString(objectString);
            this.ValidateChildren();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods

        internal string ObjectString
        {
            get { return Utils.MakeA429RawMessageObject(mSyntaxType, mChannel, mLabel, mIndex); }
        }

        private void FillComboboxes()
        {
            // Channel entries are "A429" plus 1..count, e.g. a count of 3 gives A4291, A4292 and
            // A4293; a count of zero leaves the list empty.
            ushort count = (ushort)mComponent.Configuration.GetChannels(VecBusType.A429);
            for (int i = 1; i <= count; ++i)
            {
                mComboBoxChannel.Items.Add(VecBusType.A429.ToString() + i.ToString());
            }

            mComboBoxSelector.Items.Add( mStrAllData );
            mComboBoxSelector.Items.Add("gap");
            // Adds byte1, byte2 and byte3 after the "all data" and "gap" entries.
            for (int i = 1; i < 4; ++i)
            {
                mComboBoxSelector.Items.Add("byte" + i.ToString());
            }
        }
        private void Control_Validating(object sender, CancelEventArgs e)
        {
            // Validation is skipped until InitFromString has finished writing the controls.
            if (!mIsInitialized)
            {
                return;
            }

            // Any one control raising Validating re-checks all three, so every old error is
            // cleared first.
            mErrorProvider.SetError(mComboBoxChannel, string.Empty);
            mErrorProvider.SetError(mTextBoxLabel, string.Empty);
            mErrorProvider.SetError(mComboBoxSelector, string.Empty);

            // Fails when the text does not parse or names a channel above the configured count,
            // e.g. "A4293" with two configured channels.
            if (!Utils.GetA429Channel(mComboBoxChannel.Text, out mChannel) ||
                mComponent.Configuration.GetChannels(VecBusType.A429) < mChannel)
            {
                e.Cancel = true;
                mErrorProvider.SetError(mComboBoxChannel, TextResources.RawMessageConfigError_InvalidChannel);
            }

            bool result = true;
            // A "0x" prefix is parsed as a hex byte, e.g. "0x1F" gives 31; values above 0xFF fail
            // because the target is a byte.
            if (mTextBoxLabel.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                result = byte.TryParse(mTextBoxLabel.Text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out mLabel);
            }
            else
            {
                result = Utils.GetA429Label(mTextBoxLabel.Text, out mLabel);
            }
            if (!result)
            {
                e.Cancel = true;
                mErrorProvider.SetError(mTextBoxLabel, TextResources.RawMessageConfigError_InvalidA429Label);
            }


            // The plain raw-message type is the default and is kept when the selector is not in
            // use, so its text is then ignored.
            mSyntaxType = SyntaxType.A429RawMessage;
            if (mUseSelector)
            {
                // Checked in order: "gap", then a parsable byte index, then the "all data" entry;
                // any other text is an error but still leaves the plain type.
                if (mComboBoxSelector.Text.Equals("gap", StringComparison.OrdinalIgnoreCase))
                {
                    mSyntaxType = SyntaxType.A429RawMessageGap;
                }
                else if (Utils.GetByteIndex(mComboBoxSelector.Text, out mIndex))
                {
                    mSyntaxType = SyntaxType.A429RawMessageByte;
                }
                else if (mComboBoxSelector.Text.Equals(mStrAllData))
                {
                    mSyntaxType = SyntaxType.A429RawMessage;
                }
                else
                {
                    mSyntaxType = SyntaxType.A429RawMessage;
                    e.Cancel = true;
                    mErrorProvider.SetError(mComboBoxSelector, TextResources.RawMessageConfigError_InvalidSelector);
                }
            }
        }

        private void InitFromString(string objectString)
        {
            mIsInitialized = false;
            mSyntaxType = SyntaxType.Unknown;
            uint parseInfo;
            Utils.ParseInputA429RawMessageObject(objectString, ref mSyntaxType, out mChannel, out mLabel, out mIndex, out parseInfo);
            // Only channels 1 to 32 are shown as parsed; anything else falls back to A4291. The
            // configured channel count is checked later in Control_Validating.
            if ((mChannel >= 1) && (mChannel <= 32))
            {
                mComboBoxChannel.Text = "A429" + mChannel;
            }
            else
            {
                mComboBoxChannel.Text = "A4291";
            }
            mTextBoxLabel.Text = Utils.MakeDisplayStringA429Label(mLabel);

            // Any parsed type other than byte or gap is displayed as "all data".
            if (mSyntaxType == SyntaxType.A429RawMessageByte)
            {
                mComboBoxSelector.Text = "byte" + mIndex;
            }
            else if (mSyntaxType == SyntaxType.A429RawMessageGap)
            {
                mComboBoxSelector.Text = "gap";
            }
            else
            {
                mComboBoxSelector.Text = mStrAllData;
            }

            mIsInitialized = true;
        }
        #endregion

        #region Event Handlers

        private void A429RawMessageObjectConfigDialog_Shown(object sender, EventArgs e)
        {
            // Runs after the constructor's validation; when the selector is unused its label and
            // combo box are disabled and its text cleared.
            this.mLabelSelector.Enabled = this.mUseSelector;
            if (!mUseSelector)
            {
                mComboBoxSelector.Text = string.Empty;
            }
            mComboBoxSelector.Enabled = this.mUseSelector;
        }

        /// <summary>
        /// The Help button and the Help request both open the same main help page.
        /// </summary>
        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            mComponent.ShowHelpPage(HelpTopic.MainPage);
        }

        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mComponent.ShowHelpPage(HelpTopic.MainPage);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// All three input controls share Control_Validating; the OK and Cancel buttons set
        /// DialogResult and serve as the form's accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(A429RawMessageObjectConfigDialog));
            this.mButtonOK = new Button();
            this.mButtonCancel = new Button();
            this.mLabelChannel = new Label();
            this.mLabelLabel = new Label();
            this.mLabelSelector = new Label();
            this.mComboBoxChannel = new ComboBox();
            this.mComboBoxSelector = new ComboBox();
            this.mTextBoxLabel = new TextBox();
            this.mButtonHelp = new Button();
            this.SuspendLayout();
            // 
            // mButtonOK
            // 
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.DialogResult = DialogResult.OK;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mLabelChannel
            // 
            resources.ApplyResources(this.mLabelChannel, "mLabelChannel");
            this.mLabelChannel.Name = "mLabelChannel";
            // 
            // mLabelLabel
            // 
            resources.ApplyResources(this.mLabelLabel, "mLabelLabel");
            this.mLabelLabel.Name = "mLabelLabel";
            // 
            // mLabelSelector
            // 
            resources.ApplyResources(this.mLabelSelector, "mLabelSelector");
            this.mLabelSelector.Name = "mLabelSelector";
            // 
            // mComboBoxChannel
            // 
            resources.ApplyResources(this.mComboBoxChannel, "mComboBoxChannel");
            this.mComboBoxChannel.FormattingEnabled = true;
            this.mComboBoxChannel.Name = "mComboBoxChannel";
            this.mComboBoxChannel.Validating += new CancelEventHandler(this.Control_Validating);
            // 
            // mComboBoxSelector
            // 
            resources.ApplyResources(this.mComboBoxSelector, "mComboBoxSelector");
            this.mComboBoxSelector.FormattingEnabled = true;
            this.mComboBoxSelector.Name = "mComboBoxSelector";
            this.mComboBoxSelector.Validating += new CancelEventHandler(this.Control_Validating);
            // 
            // mTextBoxLabel
            // 
            resources.ApplyResources(this.mTextBoxLabel, "mTextBoxLabel");
            this.mTextBoxLabel.Name = "mTextBoxLabel";
            this.mTextBoxLabel.Validating += new CancelEventHandler(this.Control_Validating);
            // 
            // mButtonHelp
            // 
            resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
            this.mButtonHelp.Name = "mButtonHelp";
            this.mButtonHelp.UseVisualStyleBackColor = true;
            this.mButtonHelp.Click += new EventHandler(this.ButtonHelp_Click);
            // 
            // A429RawMessageObjectConfigDialog
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mTextBoxLabel);
            this.Controls.Add(this.mComboBoxSelector);
            this.Controls.Add(this.mComboBoxChannel);
            this.Controls.Add(this.mLabelSelector);
            this.Controls.Add(this.mLabelLabel);
            this.Controls.Add(this.mLabelChannel);
            this.Controls.Add(this.mButtonHelp);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "A429RawMessageObjectConfigDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Shown += new EventHandler(this.A429RawMessageObjectConfigDialog_Shown);
            this.HelpRequested += new HelpEventHandler(this.OnHelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
