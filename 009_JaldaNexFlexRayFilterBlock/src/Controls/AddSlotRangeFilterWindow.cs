/*
 * Shows a modal dialog that collects a FlexRay slot-range filter: two slot IDs, a base cycle, a
 * cycle repetition, a channel mask and a channel. Initialize fills the combo boxes and writes
 * valid defaults into both the fields and the controls. The second constructor then overwrites
 * those defaults from an existing filter. When OK is clicked, ValidateData parses the text boxes
 * into the fields and marks bad input with the error provider. If it reports an error, the dialog
 * is kept open; otherwise the combo box selections are parsed into the remaining fields, which the
 * getters expose.
 */
using System;
using System.Windows.Forms;

namespace JaldaNex.FlexRay.FilterBlock.Controls
{
	public class AddSlotRangeFilterWindow : Form
	{
		// fields
		private int mSlotID1; // 1.. 2047
		private int mSlotID2; // 1.. 2047
		private int mBaseCycle; // 0 .. 63
		private int mCycleRepetition; // 1,2,4, .. 64
		private ChannelMask mChanneMask; // a or b or a&b
		private int mChannel; // 1.. numChannels
		// components
		private System.ComponentModel.IContainer components;
        private Button mButtonCancel;
        private Button mButtonOK;
        private ComboBox mComboBoxChannel;
        private Label mLabelChannel;
        private ComboBox mComboBoxChannelMask;
        private Label mLabelChannelMask;
        private Label mLabelCycleRepetition;
        private TextBox mTextBoxBaseCycle;
        private Label mLabelBaseCycle;
        private TextBox mTextBoxSlotID1;
        private Label mLabelSlotID1;
        private TextBox mTextBoxSlotID2;
        private Label label1;
        private ComboBox mComboBoxCycleRepetition;

        // properties
        public int SlotID1 { get { return mSlotID1; } }
        public int SlotID2 { get { return mSlotID2; } }
        public int BaseCycle { get { return mBaseCycle; } }
        public int CycleRepetition { get { return mCycleRepetition; } }
        internal ChannelMask ChannelMask { get { return mChanneMask; } }
        public int Channel { get { return mChannel; } }

		// error provider for showing validation errors
		private ErrorProvider mErrProvider = new ErrorProvider();
		
		/// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="component">Component instance that is used for window initialization.</param>
        internal AddSlotRangeFilterWindow(IFlexRayFilterBlock component)
		{
			// InitializeComponent must run first, because Initialize uses the controls it creates.
			InitializeComponent();
            Initialize(component);
		}

        private void Initialize(IFlexRayFilterBlock component)
        {
            mErrProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrProvider.SetIconAlignment(mTextBoxSlotID1, ErrorIconAlignment.MiddleLeft);
            mErrProvider.SetIconAlignment(mTextBoxSlotID2, ErrorIconAlignment.MiddleLeft);
            mErrProvider.SetIconAlignment(mTextBoxBaseCycle, ErrorIconAlignment.MiddleLeft);

            // fill channel and channel masks combo box
            mChanneMask = new ChannelMask(ChannelMaskFlag.A);
            mComboBoxChannelMask.Items.AddRange(ChannelMask.GetValues());
            mComboBoxChannelMask.SelectedIndex = 0; // CM_A
            // Index 0 is selected only when at least one FlexRay channel is configured, because
            // selecting index 0 of an empty list throws.
            for (var i = 1; i <= component.Application.Configuration.GetChannels(JaldaNex.BusType.BUS_FLEXRAY); i++)
                mComboBoxChannel.Items.Add(i.ToString());
            if (mComboBoxChannel.Items.Count > 0)
                mComboBoxChannel.SelectedIndex = 0; // 1

            /*
             * Valid default values must be implemented here, because 'ValidateData()' will fail, if there are any errors.
             * This is:     default (valid) values are always set,
             *              independent of the state of the (textbox) forms.
             */
            mSlotID1 = 1; // 1 .. 2047
            // The defaults 1 and 2 satisfy the rule in ValidateData that the first slot ID is
            // strictly below the second, so OK succeeds without edits.
            mTextBoxSlotID1.Text = mSlotID1.ToString();
            mSlotID2 = 2; // 1 .. 2047
            mTextBoxSlotID2.Text = mSlotID2.ToString();

            mBaseCycle = 0; // 0 .. 63
            mTextBoxBaseCycle.Text = mBaseCycle.ToString();

            mCycleRepetition = 1; // 1,2,4, .. 64
            mComboBoxCycleRepetition.Items.Add("1");
            mComboBoxCycleRepetition.Items.Add("2");
            mComboBoxCycleRepetition.Items.Add("4");
            mComboBoxCycleRepetition.Items.Add("8");
            mComboBoxCycleRepetition.Items.Add("16");
            mComboBoxCycleRepetition.Items.Add("32");
            mComboBoxCycleRepetition.Items.Add("64");
            // Index 0 is the "1" entry, and any base cycle modulo 1 is 0, which keeps the default
            // base cycle of 0 consistent.
            mComboBoxCycleRepetition.SelectedIndex = 0;

            // set texts
            mLabelBaseCycle.Text = TextResources.TEXT_BASE_CYCLE;
            mLabelCycleRepetition.Text = TextResources.TEXT_CYCLE_REPETITION;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="component">Component instance that is used for window initialization.</param>
        /// <param name="frame">Currently selected configured frame filter that is used to initialize properties.</param>
        internal AddSlotRangeFilterWindow(IFlexRayFilterBlock component, IConfiguredFrameFilter frame)
		{
			InitializeComponent();
            Initialize(component);

			// ... set channel masks and mask channel
			mChanneMask = new ChannelMask(ChannelMaskFlag.A);
			// On a DropDownList combo, setting Text selects the item whose text matches.
			mComboBoxChannelMask.Text = frame.ChannelMask.ToString();
			// Taking the maximum keeps the frame's channel in the list even when the configuration
			// now has fewer channels, e.g. 1 configured and frame channel 3 gives items 1, 2, 3
			// with "3" selected.
			var ch = Math.Max(
                component.Application.Configuration.GetChannels(JaldaNex.BusType.BUS_FLEXRAY),
                frame.Channel);
			mComboBoxChannel.Items.Clear();
			for (var i = 1; i <= ch; i++)
				mComboBoxChannel.Items.Add(i.ToString());
			mComboBoxChannel.Text = frame.Channel.ToString();
			// Set new values
			mSlotID1 = frame.SlotID1;
			mTextBoxSlotID1.Text = mSlotID1.ToString();
			mSlotID2 = frame.SlotID2;
			mTextBoxSlotID2.Text = mSlotID2.ToString();

			mBaseCycle = frame.BaseCycle;
			mTextBoxBaseCycle.Text = mBaseCycle.ToString();

			// Only the combo box is set here; mCycleRepetition keeps its default of 1 until OK
			// parses this text.
			mComboBoxCycleRepetition.Text = frame.CycleRepetition.ToString();
		}

		#region event handlers

		/// <summary>
		/// Validate user inputs and accept close modal window, when all input is valid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mButtonOK_Click(object sender, EventArgs e)
		{
			// ValidateData returns true when at least one field is invalid.
			if (ValidateData())
			{
				MessageBox.Show(this, TextResources.TEXT_MSG_INVALID_INPUT + Environment.NewLine + TextResources.TEXT_MSG_SEE_ERROR_SYMBOL,
					TextResources.TEXT_MSG_INVALID_INPUT,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// The OK button carries DialogResult.OK, which would close the form; resetting it
				// to None keeps the dialog open so the user can correct the input.
				DialogResult = DialogResult.None;
			}
			else
			{
				// DialogResult.OK is already set while clicking on OK button,
				// implicitly as part of OK button properties in designer.

				// read combo boxes values.
				// don't care, if we don't find the combo box items. this will lead to 
				// assign 0 int value.
				int.TryParse(mComboBoxCycleRepetition.Text, out mCycleRepetition);

				// The selected mask text is pushed into the ChannelMask object that the
				// ChannelMask property returns.
				mChanneMask.Text = mComboBoxChannelMask.Text;
				// If the channel list is empty, parsing fails and mChannel becomes 0.
				int.TryParse(mComboBoxChannel.Text, out mChannel);
			}
		}

		/// <summary>
		/// validates the input fields and set an error, if the contents of the textbox is not correct or
		/// clear error, if there is no error anymore.
		/// </summary>
		/// <returns>false, if no validation error is found</returns>
		private bool ValidateData()
		{
			// Every check below sets this flag on failure, so one bad field makes the whole result
			// true.
			bool validationError = false; // Keep track used for DialogResult values and proper display of error icons

			// ... try to parse user input values
			( mErrProvider ).SetError(mTextBoxSlotID1, String.Empty);
			( mErrProvider ).SetError(mTextBoxSlotID2, String.Empty);
			( mErrProvider ).SetError(mTextBoxBaseCycle, String.Empty);

			// Because of the short-circuit, the second box is parsed only when the first parses.
			int id1, id2;
			if (int.TryParse(mTextBoxSlotID1.Text, out id1) && int.TryParse(mTextBoxSlotID2.Text, out id2))
			{
				// Accepts 1 <= id1 < id2 <= 2047, so equal IDs such as 5 and 5 are rejected as a
				// range error.
				if (( id1 > 0 ) && ( id2 > 0 ) && ( id1 < id2 ) && ( id2 < 2048 ))
				{
					// assign valid value
					mSlotID1 = id1;
					mSlotID2 = id2;
				}
				else
				{
					validationError = true;
					( mErrProvider ).SetError(mTextBoxSlotID1, TextResources.TEXT_MSG_INVALID_SLOTID_RANGE);
					( mErrProvider ).SetError(mTextBoxSlotID2, TextResources.TEXT_MSG_INVALID_SLOTID_RANGE);
				}
			}
			else
			{
				// Both boxes are flagged even when only one of them fails to parse.
				validationError = true;
				( mErrProvider ).SetError(mTextBoxSlotID1, TextResources.TEXT_MSG_INVALID_SLOTID);
				( mErrProvider ).SetError(mTextBoxSlotID2, TextResources.TEXT_MSG_INVALID_SLOTID);
			}

			int baseCycle;
			if (int.TryParse(mTextBoxBaseCycle.Text, out baseCycle) && ( baseCycle >= 0 ) && ( baseCycle < 64 ))
			{
				// assign valid value
				int cycleRepetition = 1;
				int.TryParse(mComboBoxCycleRepetition.Text, out cycleRepetition);
				// The base cycle is reduced modulo the repetition and written back to the box,
				// e.g. base 10 with repetition 8 becomes 2.
				mBaseCycle = baseCycle % cycleRepetition;
				mTextBoxBaseCycle.Text = mBaseCycle.ToString();
			}
			else
			{
				validationError = true;
				( mErrProvider ).SetError(mTextBoxBaseCycle, TextResources.TEXT_MSG_INVALID_BASE_CYCLE);
			}

			// Fields of inputs that passed are already updated even when another input failed.
			return validationError;
		}

		#endregion

		#region component designer generated code

		/// <summary> 
		/// clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container before the base form releases its own resources.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: texts and positions come from the form's resources, the OK and Cancel
		/// buttons carry the results OK and Cancel, and Enter and Escape are mapped to them through
		/// AcceptButton and CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSlotRangeFilterWindow));
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonOK = new System.Windows.Forms.Button();
            this.mComboBoxChannel = new System.Windows.Forms.ComboBox();
            this.mLabelChannel = new System.Windows.Forms.Label();
            this.mComboBoxChannelMask = new System.Windows.Forms.ComboBox();
            this.mLabelChannelMask = new System.Windows.Forms.Label();
            this.mLabelCycleRepetition = new System.Windows.Forms.Label();
            this.mTextBoxBaseCycle = new System.Windows.Forms.TextBox();
            this.mLabelBaseCycle = new System.Windows.Forms.Label();
            this.mTextBoxSlotID1 = new System.Windows.Forms.TextBox();
            this.mLabelSlotID1 = new System.Windows.Forms.Label();
            this.mTextBoxSlotID2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mComboBoxCycleRepetition = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mButtonCancel
            // 
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mButtonOK
            // 
            this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
            // 
            // mComboBoxChannel
            // 
            this.mComboBoxChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxChannel.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxChannel, "mComboBoxChannel");
            this.mComboBoxChannel.Name = "mComboBoxChannel";
            // 
            // mLabelChannel
            // 
            resources.ApplyResources(this.mLabelChannel, "mLabelChannel");
            this.mLabelChannel.Name = "mLabelChannel";
            // 
            // mComboBoxChannelMask
            // 
            this.mComboBoxChannelMask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxChannelMask.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxChannelMask, "mComboBoxChannelMask");
            this.mComboBoxChannelMask.Name = "mComboBoxChannelMask";
            // 
            // mLabelChannelMask
            // 
            resources.ApplyResources(this.mLabelChannelMask, "mLabelChannelMask");
            this.mLabelChannelMask.Name = "mLabelChannelMask";
            // 
            // mLabelCycleRepetition
            // 
            resources.ApplyResources(this.mLabelCycleRepetition, "mLabelCycleRepetition");
            this.mLabelCycleRepetition.Name = "mLabelCycleRepetition";
            // 
            // mTextBoxBaseCycle
            // 
            resources.ApplyResources(this.mTextBoxBaseCycle, "mTextBoxBaseCycle");
            this.mTextBoxBaseCycle.Name = "mTextBoxBaseCycle";
            // 
            // mLabelBaseCycle
            // 
            resources.ApplyResources(this.mLabelBaseCycle, "mLabelBaseCycle");
            this.mLabelBaseCycle.Name = "mLabelBaseCycle";
            // 
            // mTextBoxSlotID1
            // 
            resources.ApplyResources(this.mTextBoxSlotID1, "mTextBoxSlotID1");
            this.mTextBoxSlotID1.Name = "mTextBoxSlotID1";
            // 
            // mLabelSlotID1
            // 
            resources.ApplyResources(this.mLabelSlotID1, "mLabelSlotID1");
            this.mLabelSlotID1.Name = "mLabelSlotID1";
            // 
            // mTextBoxSlotID2
            // 
            resources.ApplyResources(this.mTextBoxSlotID2, "mTextBoxSlotID2");
            this.mTextBoxSlotID2.Name = "mTextBoxSlotID2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mComboBoxCycleRepetition
            // 
            this.mComboBoxCycleRepetition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxCycleRepetition.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxCycleRepetition, "mComboBoxCycleRepetition");
            this.mComboBoxCycleRepetition.Name = "mComboBoxCycleRepetition";
            // 
            // AddSlotRangeFilterWindow
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mComboBoxCycleRepetition);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mTextBoxSlotID2);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.Controls.Add(this.mComboBoxChannel);
            this.Controls.Add(this.mLabelChannel);
            this.Controls.Add(this.mComboBoxChannelMask);
            this.Controls.Add(this.mLabelChannelMask);
            this.Controls.Add(this.mLabelCycleRepetition);
            this.Controls.Add(this.mTextBoxBaseCycle);
            this.Controls.Add(this.mLabelBaseCycle);
            this.Controls.Add(this.mTextBoxSlotID1);
            this.Controls.Add(this.mLabelSlotID1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AddSlotRangeFilterWindow";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
