using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JaldaNex.Panels.Common.ArrayEdit;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Represents the array editor dialog.
    /// </summary>
    public class ArrayEditorDialog : XtraForm
    {
        #region Private member variables

        /// <summary>
        /// Upper row count passed to GetPreferredHeight when the dialog resizes to fit loaded data.
        /// </summary>
        private const int cMaxRows = 20;
        private ValueRangeCollection mValueRange;
        private bool mIsDisplayOnly; //  don't allow editing (value range display only)
        private System.ComponentModel.IContainer components;
        private ArrayEditorControl mArrayEditorControl;
        private DevExpress.XtraEditors.SimpleButton mBtnOK;
        private DevExpress.XtraEditors.SimpleButton mBtnCancel;
        private DevExpress.XtraEditors.SimpleButton mBtnHelp;

        #endregion  // Private member variables

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ArrayEditorDialog(bool isDisplayOnly = false)
        {
            // Must run before InitializeComponent so the form picks up the skin set on LookAndFeel
            // there.
            DevExpress.Skins.SkinManager.EnableFormSkins(); //Required for skin support for form

            // Set before InitializeComponent and before any data is loaded, because AddDataToGrid
            // reads it when rows are filled.
            mIsDisplayOnly = isDisplayOnly;

            InitializeComponent();

            // Needs the controls laid out by InitializeComponent, since the minimum size is
            // derived from their positions.
            SetMinimumSize();
        }

        #endregion  // Constructor

        #region Event handlers

        /// <summary>
        /// Click event handler for the OK button. Updates the array data model if no error was detected.
        /// </summary>
        private void mBtnOK_Click(object sender, EventArgs e)
        {
            // Runs before OnFormClosing; with errors the model is left untouched and the close is
            // then cancelled there.
            if (!mArrayEditorControl.HasErrors())
            {
                //  update data model
                mArrayEditorControl.UpdateModel();
            }
        }

        /// <summary>
        /// Click event handler for the cancel button. Currently does nothing.
        /// </summary>
        private void mBtnCancel_Click(object sender, EventArgs e)
        {
            //  not used: UpdateModel() not necessary, it's not executed if dialog is canceled
        }

        /// <summary>
        /// Click event handler for the help button. Shows the online help for the switch values dialog.
        /// </summary>
        private void mBtnHelp_Click(object sender, EventArgs e)
        {
            IApplicationSettingsService appSettingsService = ServiceContainer.Instance().ApplicationSettingsService;
            if (appSettingsService != null)
            {
                appSettingsService.ShowHelp(HelpNavigator.TopicId, HelpIDs.DIALOG_CONTROL_SWITCH_VALUES.ToString());
            }
        }

        #endregion  // Event handlers

        #region Properties

        /// <summary>
        /// Gets and sets the array data.
        /// Used to display the array data.
        /// </summary>
        public ValueRangeCollection ValueRangeData
        {
            get
            {
                // Re-parses the grid text on every read, so the returned collection reflects edits
                // rather than the value last assigned; mValueRange is overwritten by the out
                // parameter.
                ArrayEditHelper.TryParseRangeArrayFromStringArray2D(mArrayEditorControl.Array.StringAsArray, out mValueRange);

                return mValueRange;
            }

            set
            {
                //  save current height
                int height = mArrayEditorControl.Height;

                // Mirrors FillValueRangeData step for step; a change to one likely belongs in the
                // other too.
                mValueRange = value;

                string doubleArray = ArrayEditHelper.ConvertToString(mValueRange, false);

                //  supported data types
                PopupArrayEditValue.EnumArrayType[] supportedEditValues =
                { 
                    PopupArrayEditValue.EnumArrayType.eDoubleRangeOrValueArray,
                    PopupArrayEditValue.EnumArrayType.eDoubleArray
                };

                // Only range-or-value arrays and plain double arrays are accepted by the editor.
                mArrayEditorControl.Array = new PopupArrayEditValue(supportedEditValues, doubleArray);

                //  add rows from data model
                mArrayEditorControl.AddDataToGrid(mIsDisplayOnly);

                // calculate new height
                this.Height = this.Height + mArrayEditorControl.GetPreferredHeight(cMaxRows) - height;

                // Recomputed after the height change because the minimum height depends on the
                // current form and control heights.
                SetMinimumSize();
            }
        }

        /// <summary>
        /// Don't allow editing (switch values display only)
        /// </summary>
        public bool IsDisplayOnly
        {
            get
            {
                return mIsDisplayOnly;
            }

            set
            {
                mIsDisplayOnly = value;
            }
        }

        #endregion  // Properties

        #region Event overloads

        /// <summary>
        /// Form closing event handler.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        { 
            //  Display error hint if the dialog was confirmed. Cancel close if error exists
            if (DialogResult == DialogResult.OK)
            {
                // Only an OK close is checked; Cancel sets DialogResult.Abort, so it always
                // closes.
                if (mArrayEditorControl.HasErrors())
                {
                    MessageBox.Show(ResourceArrayEdit.Error_Hint, ResourceArrayEdit.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling keeps the dialog open so the user can correct the entries.
                    e.Cancel = true;
                }
            }

            base.OnFormClosing(e);
        }

        #endregion  // Event overloads

        #region Help methods

        /// <summary>
        /// Initializes the collection editor with the given value range data
        /// </summary>
        /// <param name="valueRange">The initial array data</param>
        /// <returns>No return value</returns>
        public void FillValueRangeData(ValueRangeCollection valueRange) 
        {
            //  save current height
            int prevHeight = mArrayEditorControl.Height;

            mValueRange = valueRange;

            string doubleArray = ArrayEditHelper.ConvertToString(mValueRange, false);
            
            //  supported data types
            PopupArrayEditValue.EnumArrayType[] supportedEditValues =
            { 
                PopupArrayEditValue.EnumArrayType.eDoubleRangeOrValueArray,
                PopupArrayEditValue.EnumArrayType.eDoubleArray
            };

            mArrayEditorControl.Array = new PopupArrayEditValue(supportedEditValues, doubleArray);

            //  add rows from data model
            mArrayEditorControl.AddDataToGrid(mIsDisplayOnly);

            // calculate new height
            this.Height = this.Height + mArrayEditorControl.GetPreferredHeight(cMaxRows) - prevHeight;

            // Called after the height change because minHeight uses the difference between form
            // and control heights.
            SetMinimumSize();
        }

        /// <summary>
        /// Calculates the minimum dialog size.
        /// </summary>
        /// <returns>No return value</returns>
        private void SetMinimumSize()
        {
            // The button row from OK to the right edge of Help, plus twice the gap between Help
            // and the grid's right edge, plus the window frame. Example: frame 16, OK at 100, Help
            // ending at 300, grid 320 wide gives 16 + 200 + 40 = 256.
            int minWidth = (Width - mArrayEditorControl.Width)                  //  add extra width for window frame
                            + mBtnHelp.Location.X + mBtnHelp.Width              //  + help button x position
                            - mBtnOK.Location.X                                 //  - ok button x position
                            + 2 * (mArrayEditorControl.Width                    //  + extra border x min
                                    - mBtnHelp.Location.X - mBtnHelp.Width);    //  = width for table control

            //  room for two rows of the grid control
            int minHeight = (Height - mArrayEditorControl.Height)               //  add extra height for window caption + border etc.
                            + mArrayEditorControl.GetPreferredHeightForNumberRows(2);             

            MinimumSize = new System.Drawing.Size(minWidth, minHeight);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ArrayEditorDialog));
            mBtnOK = new SimpleButton();
            mBtnCancel = new SimpleButton();
            mBtnHelp = new SimpleButton();
            mArrayEditorControl = new ArrayEditorControl();
            SuspendLayout();
            //
            // mBtnOK
            //
            resources.ApplyResources(mBtnOK, "mBtnOK");
            mBtnOK.DialogResult = DialogResult.OK;
            mBtnOK.Name = "mBtnOK";
            mBtnOK.Click += new EventHandler(mBtnOK_Click);
            //
            // mBtnCancel
            //
            resources.ApplyResources(mBtnCancel, "mBtnCancel");
            mBtnCancel.DialogResult = DialogResult.Abort;
            mBtnCancel.Name = "mBtnCancel";
            mBtnCancel.Click += new EventHandler(mBtnCancel_Click);
            //
            // mBtnHelp
            //
            resources.ApplyResources(mBtnHelp, "mBtnHelp");
            mBtnHelp.Name = "mBtnHelp";
            mBtnHelp.Click += new EventHandler(mBtnHelp_Click);
            //
            // mArrayEditorControl
            //
            resources.ApplyResources(mArrayEditorControl, "mArrayEditorControl");
            mArrayEditorControl.Appearance.BackColor = (System.Drawing.Color)(resources.GetObject("mArrayEditorControl.Appearance.BackColor"));
            mArrayEditorControl.Appearance.FontSizeDelta = (int)(resources.GetObject("mArrayEditorControl.Appearance.FontSizeDelta"));
            mArrayEditorControl.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mArrayEditorControl.Appearance.FontStyleDelta")));
            mArrayEditorControl.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mArrayEditorControl.Appearance.GradientMode")));
            mArrayEditorControl.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("mArrayEditorControl.Appearance.Image")));
            mArrayEditorControl.Appearance.Options.UseBackColor = true;
            mArrayEditorControl.Array = null;
            mArrayEditorControl.Name = "mArrayEditorControl";
            //
            // ArrayEditorDialog
            //
            AcceptButton = mBtnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = mBtnCancel;
            Controls.Add(mBtnHelp);
            Controls.Add(mBtnCancel);
            Controls.Add(mBtnOK);
            Controls.Add(mArrayEditorControl);
            KeyPreview = true;
            LookAndFeel.SkinName = "Vector_Skin";
            LookAndFeel.UseDefaultLookAndFeel = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ArrayEditorDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ResumeLayout(false);

        }

        #endregion
    }
}
