namespace JaldaNex.OfflineMode.GUI.Views
{
    partial class FlowControlConfigView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowControlConfigView));
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel1 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel2 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            this.mTableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.mSpecialTimeHandlingGroupHeader = new JaldaNex.OfflineMode.GUI.Controls.GroupHeaderControl();
            this.mRangeEndLabel = new System.Windows.Forms.Label();
            this.mRangeStartLabel = new System.Windows.Forms.Label();
            this.mSkipTimeUpToFirstEventCheckBox = new System.Windows.Forms.CheckBox();
            this.mMergeModeComboBox = new System.Windows.Forms.ComboBox();
            this.mTimeRangeModeComboBox = new System.Windows.Forms.ComboBox();
            this.mTimeRangeControl = new JaldaNex.OfflineMode.GUI.Controls.TimeRangeControl();
            this.mMeasurementStartLabel = new System.Windows.Forms.Label();
            this.mMeasurementEndLabel = new System.Windows.Forms.Label();
            this.mRangeEndDateTime = new Vector.Common.Forms.DateTimeControl();
            this.mRangeStartDateTime = new Vector.Common.Forms.DateTimeControl();
            this.mMergeModeGroupHeader = new JaldaNex.OfflineMode.GUI.Controls.GroupHeaderControl();
            this.mRangeGroupHeader = new JaldaNex.OfflineMode.GUI.Controls.GroupHeaderControl();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mTableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeRangeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeRangeControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mTableLayoutPanelMain
            // 
            resources.ApplyResources(this.mTableLayoutPanelMain, "mTableLayoutPanelMain");
            this.mTableLayoutPanelMain.Controls.Add(this.mSpecialTimeHandlingGroupHeader, 0, 8);
            this.mTableLayoutPanelMain.Controls.Add(this.mRangeEndLabel, 0, 5);
            this.mTableLayoutPanelMain.Controls.Add(this.mRangeStartLabel, 0, 4);
            this.mTableLayoutPanelMain.Controls.Add(this.mSkipTimeUpToFirstEventCheckBox, 0, 9);
            this.mTableLayoutPanelMain.Controls.Add(this.mMergeModeComboBox, 0, 1);
            this.mTableLayoutPanelMain.Controls.Add(this.mTimeRangeModeComboBox, 0, 3);
            this.mTableLayoutPanelMain.Controls.Add(this.mTimeRangeControl, 0, 6);
            this.mTableLayoutPanelMain.Controls.Add(this.mMeasurementStartLabel, 0, 7);
            this.mTableLayoutPanelMain.Controls.Add(this.mMeasurementEndLabel, 2, 7);
            this.mTableLayoutPanelMain.Controls.Add(this.mRangeEndDateTime, 1, 5);
            this.mTableLayoutPanelMain.Controls.Add(this.mRangeStartDateTime, 1, 4);
            this.mTableLayoutPanelMain.Controls.Add(this.mMergeModeGroupHeader, 0, 0);
            this.mTableLayoutPanelMain.Controls.Add(this.mRangeGroupHeader, 0, 2);
            this.mTableLayoutPanelMain.Name = "mTableLayoutPanelMain";
            // 
            // mSpecialTimeHandlingGroupHeader
            // 
            this.mSpecialTimeHandlingGroupHeader.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mTableLayoutPanelMain.SetColumnSpan(this.mSpecialTimeHandlingGroupHeader, 3);
            resources.ApplyResources(this.mSpecialTimeHandlingGroupHeader, "mSpecialTimeHandlingGroupHeader");
            this.mSpecialTimeHandlingGroupHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mSpecialTimeHandlingGroupHeader.Name = "mSpecialTimeHandlingGroupHeader";
            this.mSpecialTimeHandlingGroupHeader.UseMnemonic = false;
            // 
            // mRangeEndLabel
            // 
            resources.ApplyResources(this.mRangeEndLabel, "mRangeEndLabel");
            this.mRangeEndLabel.Name = "mRangeEndLabel";
            // 
            // mRangeStartLabel
            // 
            resources.ApplyResources(this.mRangeStartLabel, "mRangeStartLabel");
            this.mRangeStartLabel.Name = "mRangeStartLabel";
            // 
            // mSkipTimeUpToFirstEventCheckBox
            // 
            resources.ApplyResources(this.mSkipTimeUpToFirstEventCheckBox, "mSkipTimeUpToFirstEventCheckBox");
            this.mTableLayoutPanelMain.SetColumnSpan(this.mSkipTimeUpToFirstEventCheckBox, 3);
            this.mSkipTimeUpToFirstEventCheckBox.Name = "mSkipTimeUpToFirstEventCheckBox";
            this.mSkipTimeUpToFirstEventCheckBox.UseVisualStyleBackColor = true;
            // 
            // mMergeModeComboBox
            // 
            this.mTableLayoutPanelMain.SetColumnSpan(this.mMergeModeComboBox, 3);
            this.mMergeModeComboBox.DisplayMember = "Item1";
            resources.ApplyResources(this.mMergeModeComboBox, "mMergeModeComboBox");
            this.mMergeModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mMergeModeComboBox.FormattingEnabled = true;
            this.mMergeModeComboBox.Name = "mMergeModeComboBox";
            this.mMergeModeComboBox.ValueMember = "Item2";
            // 
            // mTimeRangeModeComboBox
            // 
            this.mTableLayoutPanelMain.SetColumnSpan(this.mTimeRangeModeComboBox, 3);
            this.mTimeRangeModeComboBox.DisplayMember = "Item1";
            resources.ApplyResources(this.mTimeRangeModeComboBox, "mTimeRangeModeComboBox");
            this.mTimeRangeModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mTimeRangeModeComboBox.FormattingEnabled = true;
            this.mTimeRangeModeComboBox.Name = "mTimeRangeModeComboBox";
            this.mTimeRangeModeComboBox.ValueMember = "Item2";
            // 
            // mTimeRangeControl
            // 
            this.mTimeRangeControl.AllowRangeDragging = true;
            this.mTableLayoutPanelMain.SetColumnSpan(this.mTimeRangeControl, 3);
            resources.ApplyResources(this.mTimeRangeControl, "mTimeRangeControl");
            this.mTimeRangeControl.Name = "mTimeRangeControl";
            this.mTimeRangeControl.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.mTimeRangeControl.Properties.LabelAppearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            resources.ApplyResources(trackBarLabel1, "trackBarLabel1");
            resources.ApplyResources(trackBarLabel2, "trackBarLabel2");
            trackBarLabel2.Value = 1000000;
            this.mTimeRangeControl.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
            trackBarLabel1,
            trackBarLabel2});
            this.mTimeRangeControl.Properties.Maximum = 1000000;
            this.mTimeRangeControl.Properties.TickFrequency = 1000000;
            // 
            // mMeasurementStartLabel
            // 
            resources.ApplyResources(this.mMeasurementStartLabel, "mMeasurementStartLabel");
            this.mTableLayoutPanelMain.SetColumnSpan(this.mMeasurementStartLabel, 2);
            this.mMeasurementStartLabel.Name = "mMeasurementStartLabel";
            // 
            // mMeasurementEndLabel
            // 
            resources.ApplyResources(this.mMeasurementEndLabel, "mMeasurementEndLabel");
            this.mMeasurementEndLabel.Name = "mMeasurementEndLabel";
            // 
            // mRangeEndDateTime
            // 
            this.mRangeEndDateTime.AbsoluteDateTime = new System.DateTime(((long)(0)));
            resources.ApplyResources(this.mRangeEndDateTime, "mRangeEndDateTime");
            this.mTableLayoutPanelMain.SetColumnSpan(this.mRangeEndDateTime, 2);
            this.mRangeEndDateTime.DateTimeFieldVisibilityMode = Vector.Common.Forms.DateTimeFieldVisibilityMode.AlwaysVisible;
            this.mRangeEndDateTime.Name = "mRangeEndDateTime";
            this.mRangeEndDateTime.Offset = System.TimeSpan.Parse("00:00:00");
            this.mRangeEndDateTime.RoundUp = Vector.Common.Forms.RoundUpMode.None;
            this.mRangeEndDateTime.TimeDisplayMode = Vector.Common.Forms.TimeDisplayMode.AbsoluteDateTime;
            // 
            // mRangeStartDateTime
            // 
            this.mRangeStartDateTime.AbsoluteDateTime = new System.DateTime(((long)(0)));
            resources.ApplyResources(this.mRangeStartDateTime, "mRangeStartDateTime");
            this.mTableLayoutPanelMain.SetColumnSpan(this.mRangeStartDateTime, 2);
            this.mRangeStartDateTime.DateTimeFieldVisibilityMode = Vector.Common.Forms.DateTimeFieldVisibilityMode.AlwaysVisible;
            this.mRangeStartDateTime.Name = "mRangeStartDateTime";
            this.mRangeStartDateTime.Offset = System.TimeSpan.Parse("00:00:00");
            this.mRangeStartDateTime.RoundUp = Vector.Common.Forms.RoundUpMode.None;
            this.mRangeStartDateTime.TimeDisplayMode = Vector.Common.Forms.TimeDisplayMode.AbsoluteDateTime;
            // 
            // mMergeModeGroupHeader
            // 
            this.mMergeModeGroupHeader.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mTableLayoutPanelMain.SetColumnSpan(this.mMergeModeGroupHeader, 3);
            resources.ApplyResources(this.mMergeModeGroupHeader, "mMergeModeGroupHeader");
            this.mMergeModeGroupHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mMergeModeGroupHeader.Name = "mMergeModeGroupHeader";
            this.mMergeModeGroupHeader.UseMnemonic = false;
            // 
            // mRangeGroupHeader
            // 
            this.mRangeGroupHeader.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mTableLayoutPanelMain.SetColumnSpan(this.mRangeGroupHeader, 3);
            resources.ApplyResources(this.mRangeGroupHeader, "mRangeGroupHeader");
            this.mRangeGroupHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mRangeGroupHeader.Name = "mRangeGroupHeader";
            this.mRangeGroupHeader.UseMnemonic = false;
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProvider.ContainerControl = this;
            // 
            // FlowControlConfigView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mTableLayoutPanelMain);
            this.DoubleBuffered = true;
            this.Name = "FlowControlConfigView";
            resources.ApplyResources(this, "$this");
            this.mTableLayoutPanelMain.ResumeLayout(false);
            this.mTableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeRangeControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeRangeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanelMain;
        private System.Windows.Forms.Label mRangeStartLabel;
        private System.Windows.Forms.Label mRangeEndLabel;
        private System.Windows.Forms.CheckBox mSkipTimeUpToFirstEventCheckBox;
        private System.Windows.Forms.ComboBox mMergeModeComboBox;
        private System.Windows.Forms.ComboBox mTimeRangeModeComboBox;
        private JaldaNex.OfflineMode.GUI.Controls.TimeRangeControl mTimeRangeControl;
        private System.Windows.Forms.Label mMeasurementStartLabel;
        private System.Windows.Forms.Label mMeasurementEndLabel;
        private Vector.Common.Forms.DateTimeControl mRangeEndDateTime;
        private Vector.Common.Forms.DateTimeControl mRangeStartDateTime;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
        private JaldaNex.OfflineMode.GUI.Controls.GroupHeaderControl mMergeModeGroupHeader;
        private JaldaNex.OfflineMode.GUI.Controls.GroupHeaderControl mRangeGroupHeader;
        private JaldaNex.OfflineMode.GUI.Controls.GroupHeaderControl mSpecialTimeHandlingGroupHeader;
    }
}
