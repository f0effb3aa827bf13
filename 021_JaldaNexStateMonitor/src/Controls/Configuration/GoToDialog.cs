/*
 * Modal dialog that asks where to jump in the time view, either to a typed timestamp with an
 * optional new displayed range or to one of the visible markers. The constructor reads starting
 * values from the component's LayoutManager, Load copies them into the text boxes and fills the
 * marker list, and the OK handler validates the input before the dialog closes. The caller then
 * reads GotoTimeStamp, DisplayedRange, DisplayCursor, UseTime and SelectedMarker. The static
 * _useTime field keeps the chosen radio mode from one dialog instance to the next.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.GlobalMarkers;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Component;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
	public class GoToDialog : Form
	{
		private long mGotoTimeStamp;
		private bool mDisplayCursor;
		private long mDisplayedRange;
		private StateMonitorComponent mStateMonitorComponent;
		private MainControl mMainControl;
		private BindingList<MarkerItemPresenter> mMarkers;
		/// <summary>
		/// Static, so every GoToDialog shares it; -1 means no mode has been stored yet.
		/// </summary>
		private static int _useTime = -1;
		private IContainer components;
		private Button mButtonOK;
		private Button mButtonCancel;
		private Button mButtonHelp;
		private CheckBox mSetCursorCB;
		private TextBox mTimeStampTB;
		private TextBox mRangeTB;
		private ErrorProvider mErrorProviderTime;
		private CheckBox mModifyDisplRangeCB;
		private GroupBox groupBox1;
		private RadioButton mRBUseMarker;
		private RadioButton mRBUseTime;
		private ComboBox mCBMarkers;
		private ErrorProvider mErrorProviderRange;

		public long GotoTimeStamp
		{
			get
			{
				return mGotoTimeStamp;
			}
			set
			{
				mGotoTimeStamp = value;
			}
		}

		public bool DisplayCursor
		{
			get
			{
				return mDisplayCursor;
			}
			set
			{
				mDisplayCursor = value;
			}
		}

		public long DisplayedRange
		{
			get
			{
				return mDisplayedRange;
			}
			set
			{
				mDisplayedRange = value;
			}
		}

        /// <summary>
        /// True only when the stored selection equals 0.
        /// </summary>
        public bool UseTime
        {
            get { return (_useTime == 0); }
        }

        /// <summary>
        /// Returns null when the combo box has no selection. When no markers are visible, the list
        /// holds a single empty presenter, so index 0 returns that entry's Marker.
        /// </summary>
        public IMarker SelectedMarker
        {
            get 
            {
                if (mCBMarkers.SelectedIndex >= 0 && mMarkers.Count > 0)
                {
                    return (mMarkers[mCBMarkers.SelectedIndex]).Marker;                
                }
                return null;
            }
        }

		#region construction/destruction

		internal GoToDialog(StateMonitorComponent comp, MainControl mc)
		{
			InitializeComponent();
			if (_useTime == -1)
			{
				_useTime = (int)ERadioSelection.rsTime;
			}

			this.mStateMonitorComponent = comp;
			this.mMainControl = mc;

			// The nanosecond range is reduced by integer division, and Math.Max keeps the result
			// at 1 or above, so a range shorter than one unit still shows 1 instead of 0.
			this.DisplayedRange = Math.Max(1, comp.LayoutManager.DisplayedTimeRangeNS / Constants.NANOSECONDS_PER_MILLISECOND);

			// Starts the timestamp half a displayed range before XMax; the next check clamps a
			// negative result to 0.
			this.GotoTimeStamp = ((comp.LayoutManager.XMax / Constants.NANOSECONDS_PER_MILLISECOND) - (comp.LayoutManager.DisplayedTimeRangeNS / 2) / Constants.NANOSECONDS_PER_MILLISECOND);

			if (this.GotoTimeStamp < 0)
			{
				this.GotoTimeStamp = 0;
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// Valid input must parse as a long between 1 and 9223372036854, both included. On success
		/// the value is stored in mDisplayedRange; otherwise an error icon appears and the field
		/// keeps its last valid value.
		/// </summary>
		private bool ValidateDisplayedRange()
		{
			mErrorProviderRange.Clear();
			long range;
			if ((long.TryParse(mRangeTB.Text, out range)) &&
				 (range >= 1) && (range <= 9223372036854))
			{
				this.mDisplayedRange = range;
				return true;
			}
			else
			{
				mErrorProviderRange.SetError(mRangeTB, Strings.STR_GOTO_INVALID_RANGE);
				return false;
			}
		}

		/// <summary>
		/// Same pattern as ValidateDisplayedRange, except that 0 is allowed and the result goes to
		/// mGotoTimeStamp.
		/// </summary>
		private bool ValidateGoToTimeStamp()
		{
			mErrorProviderTime.Clear();
			long newStartTime;
			if ((long.TryParse(mTimeStampTB.Text, out newStartTime)) &&
				(0 <= newStartTime) && (newStartTime <= 9223372036854) )
			{
				mGotoTimeStamp = newStartTime;
				return true;
			}
			else
			{
				mErrorProviderTime.SetError(mTimeStampTB, Strings.STR_MSG_INVALID_INPUT);
				return false;
			}
		}

		#endregion

		#region event handlers

		private void mButtonOK_Click(object sender, EventArgs e)
		{
			mDisplayCursor = mSetCursorCB.Checked;

			// The mode is stored before validation, so a rejected input still keeps the chosen
			// mode for the next dialog.
			_useTime = mRBUseTime.Checked ? (int)ERadioSelection.rsTime : (int)ERadioSelection.rsMarker;
			
			if (this.UseTime)
			{
				// Short-circuit evaluation means the range is checked only when the timestamp is
				// valid and the range box is enabled; marker mode skips validation entirely.
				if ((!ValidateGoToTimeStamp()) ||
					((mRangeTB.Enabled) && (!ValidateDisplayedRange())))
				{
					MessageBox.Show(this, Strings.STR_MSG_INVALID_INPUT + Environment.NewLine + Strings.STR_MSG_SEE_ERROR_SYMBOL,
											Strings.STR_MSG_INVALID_INPUT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// The OK button's DialogResult is OK, so it must be reset to None here to keep
					// the dialog open.
					DialogResult = DialogResult.None;
					return;
				}
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Validating when focus leaves the box updates the stored field and the error icon before
		/// OK is pressed.
		/// </summary>
		private void mTimeStampTB_Validated(object sender, EventArgs e)
		{
			ValidateGoToTimeStamp();
		}

		private void mRangeTB_Validated(object sender, EventArgs e)
		{
			ValidateDisplayedRange();
		}

		private void GoToDialog_Load(object sender, EventArgs e)
		{
			mRangeTB.Text = mDisplayedRange.ToString();
			mTimeStampTB.Text = mGotoTimeStamp.ToString();
			// Marker list
			mMarkers = new BindingList<MarkerItemPresenter>();
			foreach (var m in mStateMonitorComponent.GlobalMarkerManager.GetLocalVisibleMarkers())
			{
				mMarkers.Add(new MarkerItemPresenter(m));
			}
			// Adds a placeholder so the marker combo box is never empty.
			if (mMarkers.Count == 0)
			{
				mMarkers.Add(new MarkerItemPresenter());
			}
			mCBMarkers.DataSource = mMarkers;
			// Restores the last mode from the static field.
			mRBUseTime.Checked = (_useTime == (int)ERadioSelection.rsTime);
			mRBUseMarker.Checked = !mRBUseTime.Checked;

			EnableControls();
		}

		/// <summary>
		/// The range box needs both time mode and the modify-range check box; the marker combo box
		/// is enabled only in marker mode.
		/// </summary>
		private void EnableControls()
		{
			mTimeStampTB.Enabled = mRBUseTime.Checked;
			mRangeTB.Enabled = mRBUseTime.Checked && mModifyDisplRangeCB.Checked;
			mSetCursorCB.Enabled = mRBUseTime.Checked;
			mModifyDisplRangeCB.Enabled = mRBUseTime.Checked;
			mCBMarkers.Enabled = !mRBUseTime.Checked;
		}

		/// <summary>
		/// Enabling the range box validates it at once, and disabling it clears any range error.
		/// </summary>
		private void mModifyDisplRangeCB_CheckedChanged(object sender, EventArgs e)
		{
			mRangeTB.Enabled = mModifyDisplRangeCB.Checked;
			if (mRangeTB.Enabled)
			{
				this.ValidateDisplayedRange();
			}
			else
			{
				mErrorProviderRange.Clear();
			}
		}

		private void mButtonHelp_Click(object sender, EventArgs e)
		{
			mStateMonitorComponent.GetStateMonitor().ShowMainHelp();
		}

		private void GoToDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			mStateMonitorComponent.GetStateMonitor().ShowMainHelp();
		}

		private void RadioButtons_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}


		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoToDialog));
            this.mButtonOK = new System.Windows.Forms.Button();
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonHelp = new System.Windows.Forms.Button();
            this.mSetCursorCB = new System.Windows.Forms.CheckBox();
            this.mTimeStampTB = new System.Windows.Forms.TextBox();
            this.mRangeTB = new System.Windows.Forms.TextBox();
            this.mErrorProviderTime = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mCBMarkers = new System.Windows.Forms.ComboBox();
            this.mRBUseMarker = new System.Windows.Forms.RadioButton();
            this.mRBUseTime = new System.Windows.Forms.RadioButton();
            this.mModifyDisplRangeCB = new System.Windows.Forms.CheckBox();
            this.mErrorProviderRange = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderTime)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderRange)).BeginInit();
            this.SuspendLayout();
            // 
            // mButtonOK
            // 
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mButtonHelp
            // 
            resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
            this.mButtonHelp.Name = "mButtonHelp";
            this.mButtonHelp.UseVisualStyleBackColor = true;
            this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
            // 
            // mSetCursorCB
            // 
            resources.ApplyResources(this.mSetCursorCB, "mSetCursorCB");
            this.mSetCursorCB.Name = "mSetCursorCB";
            this.mSetCursorCB.UseVisualStyleBackColor = true;
            // 
            // mTimeStampTB
            // 
            this.mErrorProviderRange.SetIconAlignment(this.mTimeStampTB, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTimeStampTB.IconAlignment"))));
            this.mErrorProviderTime.SetIconAlignment(this.mTimeStampTB, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTimeStampTB.IconAlignment1"))));
            resources.ApplyResources(this.mTimeStampTB, "mTimeStampTB");
            this.mTimeStampTB.Name = "mTimeStampTB";
            this.mTimeStampTB.Validated += new System.EventHandler(this.mTimeStampTB_Validated);
            // 
            // mRangeTB
            // 
            resources.ApplyResources(this.mRangeTB, "mRangeTB");
            this.mErrorProviderRange.SetIconAlignment(this.mRangeTB, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mRangeTB.IconAlignment"))));
            this.mErrorProviderTime.SetIconAlignment(this.mRangeTB, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mRangeTB.IconAlignment1"))));
            this.mRangeTB.Name = "mRangeTB";
            this.mRangeTB.Validated += new System.EventHandler(this.mRangeTB_Validated);
            // 
            // mErrorProviderTime
            // 
            this.mErrorProviderTime.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProviderTime.ContainerControl = this;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.mCBMarkers);
            this.groupBox1.Controls.Add(this.mRBUseMarker);
            this.groupBox1.Controls.Add(this.mRBUseTime);
            this.groupBox1.Controls.Add(this.mModifyDisplRangeCB);
            this.groupBox1.Controls.Add(this.mSetCursorCB);
            this.groupBox1.Controls.Add(this.mRangeTB);
            this.groupBox1.Controls.Add(this.mTimeStampTB);
            this.mErrorProviderRange.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.mErrorProviderTime.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment1"))));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mCBMarkers
            // 
            resources.ApplyResources(this.mCBMarkers, "mCBMarkers");
            this.mCBMarkers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCBMarkers.FormattingEnabled = true;
            this.mCBMarkers.Name = "mCBMarkers";
            // 
            // mRBUseMarker
            // 
            resources.ApplyResources(this.mRBUseMarker, "mRBUseMarker");
            this.mRBUseMarker.Name = "mRBUseMarker";
            this.mRBUseMarker.TabStop = true;
            this.mRBUseMarker.UseVisualStyleBackColor = true;
            this.mRBUseMarker.CheckedChanged += new System.EventHandler(this.RadioButtons_CheckedChanged);
            // 
            // mRBUseTime
            // 
            resources.ApplyResources(this.mRBUseTime, "mRBUseTime");
            this.mRBUseTime.Checked = true;
            this.mRBUseTime.Name = "mRBUseTime";
            this.mRBUseTime.TabStop = true;
            this.mRBUseTime.UseVisualStyleBackColor = true;
            this.mRBUseTime.CheckedChanged += new System.EventHandler(this.RadioButtons_CheckedChanged);
            // 
            // mModifyDisplRangeCB
            // 
            resources.ApplyResources(this.mModifyDisplRangeCB, "mModifyDisplRangeCB");
            this.mModifyDisplRangeCB.Name = "mModifyDisplRangeCB";
            this.mModifyDisplRangeCB.UseVisualStyleBackColor = true;
            this.mModifyDisplRangeCB.CheckedChanged += new System.EventHandler(this.mModifyDisplRangeCB_CheckedChanged);
            // 
            // mErrorProviderRange
            // 
            this.mErrorProviderRange.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProviderRange.ContainerControl = this;
            // 
            // GoToDialog
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mButtonOK);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonHelp);
            this.MaximizeBox = false;
            this.Name = "GoToDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.GoToDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GoToDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderTime)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderRange)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion

	}
}
