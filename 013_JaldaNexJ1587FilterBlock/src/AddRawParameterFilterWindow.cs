using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Dialog for a single-parameter filter entry. ID, ParameterType and Channel hold the result
    /// once the dialog closes with OK.
    /// </summary>
    public class AddRawParameterFilterWindow : Form
    {
        private int mID;
        public int ID { get { return mID; } }

        private Parameters.ParameterType mParameterType;
        internal Parameters.ParameterType ParameterType { get { return mParameterType; } }

        private int mChannel;
        public int Channel { get { return mChannel; } }

        private FilterBlockComponent mComponent;

        private Label mLabelID;
        private TextBox mTextBoxID;
        private Label mLabelChannel;
        private ComboBox mComboBoxChannel;
        private Button mButtonOK;
        private Button mButtonCancel;

        private ErrorProvider mErrProvider = new ErrorProvider();

        internal AddRawParameterFilterWindow(FilterBlockComponent component)
        {
            InitializeComponent();

            mErrProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrProvider.SetIconAlignment(mTextBoxID, ErrorIconAlignment.MiddleLeft);

            mComponent = component;

            // add channels to channel box
            for (int i = 1; i <= mComponent.ApplicationInterface.Application.Configuration.GetChannels(BusType.J1708); i++)
            {
                mComboBoxChannel.Items.Add("J1708 " + Utils.GetChannelStrFromInt(i));
            }
            mComboBoxChannel.Items.Add("J1708 " + Utils.GetChannelStrFromInt(ApplicationChannel.CHANNEL_WILDCARD));
            mComboBoxChannel.SelectedIndex = 0;

            mID = 0;
            mParameterType = Parameters.ParameterType.None;
            mTextBoxID.Text = Utils.GetParameterAsText(mID, mParameterType, mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
        }

        /// <summary>
        /// Keeps the dialog open while the parameter text is invalid.
        /// </summary>
        private void mButtonOK_Click(object sender, EventArgs e)
        {
            if (!ValidateChildren())
            {
                MessageBox.Show(this, TextResources.TEXT_MSG_INVALID_INPUT + Environment.NewLine + TextResources.TEXT_MSG_SEE_ERROR_SYMBOL,
                    TextResources.TEXT_MSG_INVALID_INPUT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
            }
            mChannel = Utils.GetChannelFromString(mComboBoxChannel.Text);
        }

        /// <summary>
        /// mID and mParameterType change only on successful parsing.
        /// </summary>
        private void mTextBoxID_Validating(object sender, CancelEventArgs e)
        {
            mErrProvider.SetError(mTextBoxID, "");

            uint parameter;
            Parameters.ParameterType type;
            if (Utils.GetValidParameterFromHexDecText(mTextBoxID.Text, mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay, out parameter, out type))
            {
                mID = (int)parameter;
                mParameterType = type;
            }
            else
            {
                e.Cancel = true;
                mErrProvider.SetError(mTextBoxID, TextResources.TEXT_MSG_INVALID_PID);
            }
        }

        private void InitializeComponent()
        {
            mLabelID = new Label();
            mTextBoxID = new TextBox();
            mLabelChannel = new Label();
            mComboBoxChannel = new ComboBox();
            mButtonOK = new Button();
            mButtonCancel = new Button();
            SuspendLayout();

            mLabelID.Text = TextResources.COL_PARAMETER;
            mLabelID.Location = new Point(12, 15);
            mLabelID.Size = new Size(90, 20);
            mTextBoxID.Location = new Point(110, 12);
            mTextBoxID.Size = new Size(150, 20);
            mTextBoxID.Name = "mTextBoxID";
            mTextBoxID.Validating += new CancelEventHandler(mTextBoxID_Validating);

            mLabelChannel.Text = TextResources.COL_CHANNEL;
            mLabelChannel.Location = new Point(12, 45);
            mLabelChannel.Size = new Size(90, 20);
            mComboBoxChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            mComboBoxChannel.Location = new Point(110, 42);
            mComboBoxChannel.Size = new Size(150, 21);
            mComboBoxChannel.Name = "mComboBoxChannel";

            mButtonOK.Text = "OK";
            mButtonOK.DialogResult = DialogResult.OK;
            mButtonOK.Location = new Point(104, 80);
            mButtonOK.Name = "mButtonOK";
            mButtonOK.Click += new EventHandler(mButtonOK_Click);
            mButtonCancel.Text = "Cancel";
            mButtonCancel.DialogResult = DialogResult.Cancel;
            mButtonCancel.CausesValidation = false;
            mButtonCancel.Location = new Point(185, 80);
            mButtonCancel.Name = "mButtonCancel";

            AcceptButton = mButtonOK;
            CancelButton = mButtonCancel;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            ClientSize = new Size(280, 115);
            Controls.AddRange(new Control[] { mLabelID, mTextBoxID, mLabelChannel, mComboBoxChannel, mButtonOK, mButtonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = TextResources.CMD_ADD_PARAMETER_FILTER;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
