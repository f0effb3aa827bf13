namespace JaldaNex.Graphic.ConfigurationDialog
{
    partial class XAxisPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XAxisPage));
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.mCboDisplayMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mDtReferenceDateTime = new System.Windows.Forms.DateTimePicker();
            this.mTxtLength = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mTxtStart = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mChkGetYScalings = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mTxtSetTimeAxisTo = new System.Windows.Forms.TextBox();
            this.mChkSetTimeAxis = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mTxtRestrictDataTo = new System.Windows.Forms.TextBox();
            this.mChkRestrictData = new System.Windows.Forms.CheckBox();
            this.mChkFitTimeAxis = new System.Windows.Forms.CheckBox();
            this.titledGroup4 = new Vector.Common.Forms.TitledGroup();
            this.label8 = new System.Windows.Forms.Label();
            this.mTxtShiftWhenGreaterThan = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.mTxtShiftPercentage = new System.Windows.Forms.TextBox();
            this.mRbShiftGraphic = new System.Windows.Forms.RadioButton();
            this.mRbAutoScrollMode = new System.Windows.Forms.RadioButton();
            this.doubleTitledGroup1 = new Vector.Common.Forms.DoubleTitledGroup();
            this.mErrorProvider_Format = new System.Windows.Forms.ErrorProvider(this.components);
            this.titledGroup1.SuspendLayout();
            this.titledGroup4.SuspendLayout();
            this.doubleTitledGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider_Format)).BeginInit();
            this.SuspendLayout();
            // 
            // titledGroup1
            // 
            this.titledGroup1.AllowDrop = true;
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.mCboDisplayMode);
            this.titledGroup1.Controls.Add(this.label3);
            this.titledGroup1.Controls.Add(this.mDtReferenceDateTime);
            this.titledGroup1.Controls.Add(this.mTxtLength);
            this.titledGroup1.Controls.Add(this.label2);
            this.titledGroup1.Controls.Add(this.mTxtStart);
            this.titledGroup1.Controls.Add(this.label1);
            this.mErrorProvider_Format.SetError(this.titledGroup1, resources.GetString("titledGroup1.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.titledGroup1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("titledGroup1.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.titledGroup1, ((int)(resources.GetObject("titledGroup1.IconPadding"))));
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            this.titledGroup1.Click += new System.EventHandler(this.titledGroup_Click);
            // 
            // mCboDisplayMode
            // 
            resources.ApplyResources(this.mCboDisplayMode, "mCboDisplayMode");
            this.mCboDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mErrorProvider_Format.SetError(this.mCboDisplayMode, resources.GetString("mCboDisplayMode.Error"));
            this.mCboDisplayMode.FormattingEnabled = true;
            this.mErrorProvider_Format.SetIconAlignment(this.mCboDisplayMode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mCboDisplayMode.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mCboDisplayMode, ((int)(resources.GetObject("mCboDisplayMode.IconPadding"))));
            this.mCboDisplayMode.Items.AddRange(new object[] {
            resources.GetString("mCboDisplayMode.Items"),
            resources.GetString("mCboDisplayMode.Items1"),
            resources.GetString("mCboDisplayMode.Items2")});
            this.mCboDisplayMode.Name = "mCboDisplayMode";
            this.mCboDisplayMode.SelectedIndexChanged += new System.EventHandler(this.mCboDisplayMode_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.mErrorProvider_Format.SetError(this.label3, resources.GetString("label3.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            // 
            // mDtReferenceDateTime
            // 
            resources.ApplyResources(this.mDtReferenceDateTime, "mDtReferenceDateTime");
            this.mErrorProvider_Format.SetError(this.mDtReferenceDateTime, resources.GetString("mDtReferenceDateTime.Error"));
            this.mDtReferenceDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.mErrorProvider_Format.SetIconAlignment(this.mDtReferenceDateTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mDtReferenceDateTime.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mDtReferenceDateTime, ((int)(resources.GetObject("mDtReferenceDateTime.IconPadding"))));
            this.mDtReferenceDateTime.Name = "mDtReferenceDateTime";
            this.mDtReferenceDateTime.ValueChanged += new System.EventHandler(this.mDtReferenceDateTime_ValueChanged);
            // 
            // mTxtLength
            // 
            resources.ApplyResources(this.mTxtLength, "mTxtLength");
            this.mErrorProvider_Format.SetError(this.mTxtLength, resources.GetString("mTxtLength.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mTxtLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTxtLength.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mTxtLength, ((int)(resources.GetObject("mTxtLength.IconPadding"))));
            this.mTxtLength.Name = "mTxtLength";
            this.mTxtLength.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.mErrorProvider_Format.SetError(this.label2, resources.GetString("label2.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            // 
            // mTxtStart
            // 
            resources.ApplyResources(this.mTxtStart, "mTxtStart");
            this.mErrorProvider_Format.SetError(this.mTxtStart, resources.GetString("mTxtStart.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mTxtStart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTxtStart.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mTxtStart, ((int)(resources.GetObject("mTxtStart.IconPadding"))));
            this.mTxtStart.Name = "mTxtStart";
            this.mTxtStart.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.mErrorProvider_Format.SetError(this.label1, resources.GetString("label1.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // mChkGetYScalings
            // 
            resources.ApplyResources(this.mChkGetYScalings, "mChkGetYScalings");
            this.mErrorProvider_Format.SetError(this.mChkGetYScalings, resources.GetString("mChkGetYScalings.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mChkGetYScalings, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkGetYScalings.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mChkGetYScalings, ((int)(resources.GetObject("mChkGetYScalings.IconPadding"))));
            this.mChkGetYScalings.Name = "mChkGetYScalings";
            this.mChkGetYScalings.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.mErrorProvider_Format.SetError(this.label4, resources.GetString("label4.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            // 
            // mTxtSetTimeAxisTo
            // 
            resources.ApplyResources(this.mTxtSetTimeAxisTo, "mTxtSetTimeAxisTo");
            this.mErrorProvider_Format.SetError(this.mTxtSetTimeAxisTo, resources.GetString("mTxtSetTimeAxisTo.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mTxtSetTimeAxisTo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTxtSetTimeAxisTo.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mTxtSetTimeAxisTo, ((int)(resources.GetObject("mTxtSetTimeAxisTo.IconPadding"))));
            this.mTxtSetTimeAxisTo.Name = "mTxtSetTimeAxisTo";
            this.mTxtSetTimeAxisTo.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            // 
            // mChkSetTimeAxis
            // 
            resources.ApplyResources(this.mChkSetTimeAxis, "mChkSetTimeAxis");
            this.mErrorProvider_Format.SetError(this.mChkSetTimeAxis, resources.GetString("mChkSetTimeAxis.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mChkSetTimeAxis, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkSetTimeAxis.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mChkSetTimeAxis, ((int)(resources.GetObject("mChkSetTimeAxis.IconPadding"))));
            this.mChkSetTimeAxis.Name = "mChkSetTimeAxis";
            this.mChkSetTimeAxis.UseVisualStyleBackColor = true;
            this.mChkSetTimeAxis.CheckedChanged += new System.EventHandler(this.mChkSetTimeAxis_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.mErrorProvider_Format.SetError(this.label6, resources.GetString("label6.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.mErrorProvider_Format.SetError(this.label5, resources.GetString("label5.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            // 
            // mTxtRestrictDataTo
            // 
            resources.ApplyResources(this.mTxtRestrictDataTo, "mTxtRestrictDataTo");
            this.mErrorProvider_Format.SetError(this.mTxtRestrictDataTo, resources.GetString("mTxtRestrictDataTo.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mTxtRestrictDataTo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTxtRestrictDataTo.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mTxtRestrictDataTo, ((int)(resources.GetObject("mTxtRestrictDataTo.IconPadding"))));
            this.mTxtRestrictDataTo.Name = "mTxtRestrictDataTo";
            this.mTxtRestrictDataTo.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            // 
            // mChkRestrictData
            // 
            resources.ApplyResources(this.mChkRestrictData, "mChkRestrictData");
            this.mErrorProvider_Format.SetError(this.mChkRestrictData, resources.GetString("mChkRestrictData.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mChkRestrictData, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkRestrictData.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mChkRestrictData, ((int)(resources.GetObject("mChkRestrictData.IconPadding"))));
            this.mChkRestrictData.Name = "mChkRestrictData";
            this.mChkRestrictData.UseVisualStyleBackColor = true;
            this.mChkRestrictData.CheckedChanged += new System.EventHandler(this.mChkRestrictData_CheckedChanged);
            // 
            // mChkFitTimeAxis
            // 
            resources.ApplyResources(this.mChkFitTimeAxis, "mChkFitTimeAxis");
            this.mErrorProvider_Format.SetError(this.mChkFitTimeAxis, resources.GetString("mChkFitTimeAxis.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mChkFitTimeAxis, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkFitTimeAxis.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mChkFitTimeAxis, ((int)(resources.GetObject("mChkFitTimeAxis.IconPadding"))));
            this.mChkFitTimeAxis.Name = "mChkFitTimeAxis";
            this.mChkFitTimeAxis.UseVisualStyleBackColor = true;
            // 
            // titledGroup4
            // 
            this.titledGroup4.AllowDrop = true;
            resources.ApplyResources(this.titledGroup4, "titledGroup4");
            this.titledGroup4.AutoSizeGroup = true;
            this.titledGroup4.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup4.Controls.Add(this.label8);
            this.titledGroup4.Controls.Add(this.mTxtShiftWhenGreaterThan);
            this.titledGroup4.Controls.Add(this.label7);
            this.titledGroup4.Controls.Add(this.mTxtShiftPercentage);
            this.titledGroup4.Controls.Add(this.mRbShiftGraphic);
            this.titledGroup4.Controls.Add(this.mRbAutoScrollMode);
            this.mErrorProvider_Format.SetError(this.titledGroup4, resources.GetString("titledGroup4.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.titledGroup4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("titledGroup4.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.titledGroup4, ((int)(resources.GetObject("titledGroup4.IconPadding"))));
            this.titledGroup4.Image = null;
            this.titledGroup4.Name = "titledGroup4";
            this.titledGroup4.Click += new System.EventHandler(this.titledGroup_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.mErrorProvider_Format.SetError(this.label8, resources.GetString("label8.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            this.label8.Name = "label8";
            // 
            // mTxtShiftWhenGreaterThan
            // 
            resources.ApplyResources(this.mTxtShiftWhenGreaterThan, "mTxtShiftWhenGreaterThan");
            this.mErrorProvider_Format.SetError(this.mTxtShiftWhenGreaterThan, resources.GetString("mTxtShiftWhenGreaterThan.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mTxtShiftWhenGreaterThan, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTxtShiftWhenGreaterThan.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mTxtShiftWhenGreaterThan, ((int)(resources.GetObject("mTxtShiftWhenGreaterThan.IconPadding"))));
            this.mTxtShiftWhenGreaterThan.Name = "mTxtShiftWhenGreaterThan";
            this.mTxtShiftWhenGreaterThan.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.mErrorProvider_Format.SetError(this.label7, resources.GetString("label7.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.label7.Name = "label7";
            // 
            // mTxtShiftPercentage
            // 
            resources.ApplyResources(this.mTxtShiftPercentage, "mTxtShiftPercentage");
            this.mErrorProvider_Format.SetError(this.mTxtShiftPercentage, resources.GetString("mTxtShiftPercentage.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mTxtShiftPercentage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTxtShiftPercentage.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mTxtShiftPercentage, ((int)(resources.GetObject("mTxtShiftPercentage.IconPadding"))));
            this.mTxtShiftPercentage.Name = "mTxtShiftPercentage";
            this.mTxtShiftPercentage.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            // 
            // mRbShiftGraphic
            // 
            resources.ApplyResources(this.mRbShiftGraphic, "mRbShiftGraphic");
            this.mErrorProvider_Format.SetError(this.mRbShiftGraphic, resources.GetString("mRbShiftGraphic.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mRbShiftGraphic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mRbShiftGraphic.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mRbShiftGraphic, ((int)(resources.GetObject("mRbShiftGraphic.IconPadding"))));
            this.mRbShiftGraphic.Name = "mRbShiftGraphic";
            this.mRbShiftGraphic.TabStop = true;
            this.mRbShiftGraphic.UseVisualStyleBackColor = true;
            this.mRbShiftGraphic.CheckedChanged += new System.EventHandler(this.mRbShiftGraphic_CheckedChanged);
            // 
            // mRbAutoScrollMode
            // 
            resources.ApplyResources(this.mRbAutoScrollMode, "mRbAutoScrollMode");
            this.mErrorProvider_Format.SetError(this.mRbAutoScrollMode, resources.GetString("mRbAutoScrollMode.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.mRbAutoScrollMode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mRbAutoScrollMode.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.mRbAutoScrollMode, ((int)(resources.GetObject("mRbAutoScrollMode.IconPadding"))));
            this.mRbAutoScrollMode.Name = "mRbAutoScrollMode";
            this.mRbAutoScrollMode.TabStop = true;
            this.mRbAutoScrollMode.UseVisualStyleBackColor = true;
            // 
            // doubleTitledGroup1
            // 
            resources.ApplyResources(this.doubleTitledGroup1, "doubleTitledGroup1");
            this.doubleTitledGroup1.AutoSizeGroup = true;
            this.doubleTitledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.doubleTitledGroup1.Controls.Add(this.label6);
            this.doubleTitledGroup1.Controls.Add(this.mChkGetYScalings);
            this.doubleTitledGroup1.Controls.Add(this.label5);
            this.doubleTitledGroup1.Controls.Add(this.mTxtRestrictDataTo);
            this.doubleTitledGroup1.Controls.Add(this.label4);
            this.doubleTitledGroup1.Controls.Add(this.mChkRestrictData);
            this.doubleTitledGroup1.Controls.Add(this.mChkSetTimeAxis);
            this.doubleTitledGroup1.Controls.Add(this.mChkFitTimeAxis);
            this.doubleTitledGroup1.Controls.Add(this.mTxtSetTimeAxisTo);
            this.mErrorProvider_Format.SetError(this.doubleTitledGroup1, resources.GetString("doubleTitledGroup1.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this.doubleTitledGroup1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("doubleTitledGroup1.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this.doubleTitledGroup1, ((int)(resources.GetObject("doubleTitledGroup1.IconPadding"))));
            this.doubleTitledGroup1.Image1 = null;
            this.doubleTitledGroup1.Image2 = null;
            this.doubleTitledGroup1.Name = "doubleTitledGroup1";
            this.doubleTitledGroup1.Click += new System.EventHandler(this.titledGroup_Click);
            // 
            // mErrorProvider_Format
            // 
            this.mErrorProvider_Format.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProvider_Format.ContainerControl = this;
            resources.ApplyResources(this.mErrorProvider_Format, "mErrorProvider_Format");
            // 
            // XAxisPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.titledGroup4);
            this.Controls.Add(this.doubleTitledGroup1);
            this.Controls.Add(this.titledGroup1);
            this.mErrorProvider_Format.SetError(this, resources.GetString("$this.Error"));
            this.mErrorProvider_Format.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.mErrorProvider_Format.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "XAxisPage";
            this.Click += new System.EventHandler(this.titledGroup_Click);
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.titledGroup4.ResumeLayout(false);
            this.titledGroup4.PerformLayout();
            this.doubleTitledGroup1.ResumeLayout(false);
            this.doubleTitledGroup1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider_Format)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Vector.Common.Forms.TitledGroup titledGroup1;
        private System.Windows.Forms.ComboBox mCboDisplayMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker mDtReferenceDateTime;
        private System.Windows.Forms.TextBox mTxtLength;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox mTxtStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox mChkGetYScalings;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox mTxtSetTimeAxisTo;
        private System.Windows.Forms.CheckBox mChkSetTimeAxis;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox mTxtRestrictDataTo;
        private System.Windows.Forms.CheckBox mChkRestrictData;
        private System.Windows.Forms.CheckBox mChkFitTimeAxis;
        private Vector.Common.Forms.TitledGroup titledGroup4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox mTxtShiftWhenGreaterThan;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox mTxtShiftPercentage;
        private System.Windows.Forms.RadioButton mRbShiftGraphic;
        private System.Windows.Forms.RadioButton mRbAutoScrollMode;
        private Vector.Common.Forms.DoubleTitledGroup doubleTitledGroup1;
        private System.Windows.Forms.ErrorProvider mErrorProvider_Format;
    }
}
