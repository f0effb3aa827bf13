namespace JaldaNex.Graphic.ConfigurationDialog {
    partial class DiagramPage {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            mPen.Dispose();
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagramPage));
			this.label4 = new System.Windows.Forms.Label();
			this.mTxtMaxToolTipLength = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.mChkShowToolTip = new System.Windows.Forms.CheckBox();
			this.mChkEmphasize = new System.Windows.Forms.CheckBox();
			this.mChkShowSymbolicValues = new System.Windows.Forms.CheckBox();
			this.mChkShowSamples = new System.Windows.Forms.CheckBox();
			this.mChkShowMarkerBar = new System.Windows.Forms.CheckBox();
			this.mChkShowGrid = new System.Windows.Forms.CheckBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mCboDisplayMode = new System.Windows.Forms.ComboBox();
			this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
			this.mRbBlack = new System.Windows.Forms.RadioButton();
			this.mRbWhite = new System.Windows.Forms.RadioButton();
			this.mGridPanel = new System.Windows.Forms.Panel();
			this.mBtnColor = new JaldaNex.Graphic.ConfigurationDialog.ColorPickerButton();
			this.mBtnReset = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.titledGroup3 = new Vector.Common.Forms.TitledGroup();
			this.label2 = new System.Windows.Forms.Label();
			this.mBtnFont = new System.Windows.Forms.Button();
			this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
			this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.titledGroup2.SuspendLayout();
			this.titledGroup3.SuspendLayout();
			this.titledGroup1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.mErrorProvider.SetError(this.label4, resources.GetString("label4.Error"));
			this.mErrorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
			this.label4.Name = "label4";
			// 
			// mTxtMaxToolTipLength
			// 
			resources.ApplyResources(this.mTxtMaxToolTipLength, "mTxtMaxToolTipLength");
			this.mErrorProvider.SetError(this.mTxtMaxToolTipLength, resources.GetString("mTxtMaxToolTipLength.Error"));
			this.mErrorProvider.SetIconAlignment(this.mTxtMaxToolTipLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTxtMaxToolTipLength.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mTxtMaxToolTipLength, ((int)(resources.GetObject("mTxtMaxToolTipLength.IconPadding"))));
			this.mTxtMaxToolTipLength.Name = "mTxtMaxToolTipLength";
			this.mTxtMaxToolTipLength.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.mErrorProvider.SetError(this.label3, resources.GetString("label3.Error"));
			this.mErrorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
			this.label3.Name = "label3";
			// 
			// mChkShowToolTip
			// 
			resources.ApplyResources(this.mChkShowToolTip, "mChkShowToolTip");
			this.mErrorProvider.SetError(this.mChkShowToolTip, resources.GetString("mChkShowToolTip.Error"));
			this.mErrorProvider.SetIconAlignment(this.mChkShowToolTip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkShowToolTip.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mChkShowToolTip, ((int)(resources.GetObject("mChkShowToolTip.IconPadding"))));
			this.mChkShowToolTip.Name = "mChkShowToolTip";
			this.mChkShowToolTip.UseVisualStyleBackColor = true;
			this.mChkShowToolTip.CheckedChanged += new System.EventHandler(this.mChkShowToolTip_CheckedChanged);
			// 
			// mChkEmphasize
			// 
			resources.ApplyResources(this.mChkEmphasize, "mChkEmphasize");
			this.mErrorProvider.SetError(this.mChkEmphasize, resources.GetString("mChkEmphasize.Error"));
			this.mErrorProvider.SetIconAlignment(this.mChkEmphasize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkEmphasize.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mChkEmphasize, ((int)(resources.GetObject("mChkEmphasize.IconPadding"))));
			this.mChkEmphasize.Name = "mChkEmphasize";
			this.mChkEmphasize.UseVisualStyleBackColor = true;
			// 
			// mChkShowSymbolicValues
			// 
			resources.ApplyResources(this.mChkShowSymbolicValues, "mChkShowSymbolicValues");
			this.mErrorProvider.SetError(this.mChkShowSymbolicValues, resources.GetString("mChkShowSymbolicValues.Error"));
			this.mErrorProvider.SetIconAlignment(this.mChkShowSymbolicValues, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkShowSymbolicValues.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mChkShowSymbolicValues, ((int)(resources.GetObject("mChkShowSymbolicValues.IconPadding"))));
			this.mChkShowSymbolicValues.Name = "mChkShowSymbolicValues";
			this.mChkShowSymbolicValues.UseVisualStyleBackColor = true;
			// 
			// mChkShowSamples
			// 
			resources.ApplyResources(this.mChkShowSamples, "mChkShowSamples");
			this.mErrorProvider.SetError(this.mChkShowSamples, resources.GetString("mChkShowSamples.Error"));
			this.mErrorProvider.SetIconAlignment(this.mChkShowSamples, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkShowSamples.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mChkShowSamples, ((int)(resources.GetObject("mChkShowSamples.IconPadding"))));
			this.mChkShowSamples.Name = "mChkShowSamples";
			this.mChkShowSamples.UseVisualStyleBackColor = true;
			// 
			// mChkShowMarkerBar
			// 
			resources.ApplyResources(this.mChkShowMarkerBar, "mChkShowMarkerBar");
			this.mErrorProvider.SetError(this.mChkShowMarkerBar, resources.GetString("mChkShowMarkerBar.Error"));
			this.mErrorProvider.SetIconAlignment(this.mChkShowMarkerBar, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkShowMarkerBar.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mChkShowMarkerBar, ((int)(resources.GetObject("mChkShowMarkerBar.IconPadding"))));
			this.mChkShowMarkerBar.Name = "mChkShowMarkerBar";
			this.mChkShowMarkerBar.UseVisualStyleBackColor = true;
			// 
			// mChkShowGrid
			// 
			resources.ApplyResources(this.mChkShowGrid, "mChkShowGrid");
			this.mErrorProvider.SetError(this.mChkShowGrid, resources.GetString("mChkShowGrid.Error"));
			this.mErrorProvider.SetIconAlignment(this.mChkShowGrid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChkShowGrid.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mChkShowGrid, ((int)(resources.GetObject("mChkShowGrid.IconPadding"))));
			this.mChkShowGrid.Name = "mChkShowGrid";
			this.mChkShowGrid.UseVisualStyleBackColor = true;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.mErrorProvider.SetError(this.pictureBox1, resources.GetString("pictureBox1.Error"));
			this.mErrorProvider.SetIconAlignment(this.pictureBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox1.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.pictureBox1, ((int)(resources.GetObject("pictureBox1.IconPadding"))));
			this.pictureBox1.Image = global::JaldaNex.Graphic.Properties.Resources.Mark;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox4
			// 
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.mErrorProvider.SetError(this.pictureBox4, resources.GetString("pictureBox4.Error"));
			this.mErrorProvider.SetIconAlignment(this.pictureBox4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox4.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.pictureBox4, ((int)(resources.GetObject("pictureBox4.IconPadding"))));
			this.pictureBox4.Image = global::JaldaNex.Graphic.Properties.Resources.Grid;
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.mErrorProvider.SetError(this.label1, resources.GetString("label1.Error"));
			this.mErrorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
			this.label1.Name = "label1";
			// 
			// mCboDisplayMode
			// 
			resources.ApplyResources(this.mCboDisplayMode, "mCboDisplayMode");
			this.mCboDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mErrorProvider.SetError(this.mCboDisplayMode, resources.GetString("mCboDisplayMode.Error"));
			this.mCboDisplayMode.FormattingEnabled = true;
			this.mErrorProvider.SetIconAlignment(this.mCboDisplayMode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mCboDisplayMode.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mCboDisplayMode, ((int)(resources.GetObject("mCboDisplayMode.IconPadding"))));
			this.mCboDisplayMode.Items.AddRange(new object[] {
            resources.GetString("mCboDisplayMode.Items"),
            resources.GetString("mCboDisplayMode.Items1"),
            resources.GetString("mCboDisplayMode.Items2")});
			this.mCboDisplayMode.Name = "mCboDisplayMode";
			// 
			// titledGroup2
			// 
			resources.ApplyResources(this.titledGroup2, "titledGroup2");
			this.titledGroup2.AllowDrop = true;
			this.titledGroup2.AutoSizeGroup = true;
			this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
			this.titledGroup2.Controls.Add(this.mRbBlack);
			this.titledGroup2.Controls.Add(this.mRbWhite);
			this.titledGroup2.Controls.Add(this.mGridPanel);
			this.titledGroup2.Controls.Add(this.mBtnColor);
			this.titledGroup2.Controls.Add(this.mBtnReset);
			this.titledGroup2.Controls.Add(this.label5);
			this.titledGroup2.Controls.Add(this.label6);
			this.mErrorProvider.SetError(this.titledGroup2, resources.GetString("titledGroup2.Error"));
			this.mErrorProvider.SetIconAlignment(this.titledGroup2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("titledGroup2.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.titledGroup2, ((int)(resources.GetObject("titledGroup2.IconPadding"))));
			this.titledGroup2.Image = null;
			this.titledGroup2.Name = "titledGroup2";
			this.titledGroup2.Click += new System.EventHandler(this.titledGroup_Click);
			// 
			// mRbBlack
			// 
			resources.ApplyResources(this.mRbBlack, "mRbBlack");
			this.mErrorProvider.SetError(this.mRbBlack, resources.GetString("mRbBlack.Error"));
			this.mErrorProvider.SetIconAlignment(this.mRbBlack, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mRbBlack.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mRbBlack, ((int)(resources.GetObject("mRbBlack.IconPadding"))));
			this.mRbBlack.Name = "mRbBlack";
			this.mRbBlack.UseVisualStyleBackColor = true;
			this.mRbBlack.CheckedChanged += new System.EventHandler(this.mRbBackgroundColor_CheckedChanged);
			// 
			// mRbWhite
			// 
			resources.ApplyResources(this.mRbWhite, "mRbWhite");
			this.mRbWhite.Checked = true;
			this.mErrorProvider.SetError(this.mRbWhite, resources.GetString("mRbWhite.Error"));
			this.mErrorProvider.SetIconAlignment(this.mRbWhite, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mRbWhite.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mRbWhite, ((int)(resources.GetObject("mRbWhite.IconPadding"))));
			this.mRbWhite.Name = "mRbWhite";
			this.mRbWhite.TabStop = true;
			this.mRbWhite.UseVisualStyleBackColor = true;
			this.mRbWhite.CheckedChanged += new System.EventHandler(this.mRbBackgroundColor_CheckedChanged);
			// 
			// mGridPanel
			// 
			resources.ApplyResources(this.mGridPanel, "mGridPanel");
			this.mGridPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mErrorProvider.SetError(this.mGridPanel, resources.GetString("mGridPanel.Error"));
			this.mErrorProvider.SetIconAlignment(this.mGridPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mGridPanel.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mGridPanel, ((int)(resources.GetObject("mGridPanel.IconPadding"))));
			this.mGridPanel.Name = "mGridPanel";
			this.mGridPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mGridPanel_Paint);
			// 
			// mBtnColor
			// 
			resources.ApplyResources(this.mBtnColor, "mBtnColor");
			this.mErrorProvider.SetError(this.mBtnColor, resources.GetString("mBtnColor.Error"));
			this.mErrorProvider.SetIconAlignment(this.mBtnColor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mBtnColor.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mBtnColor, ((int)(resources.GetObject("mBtnColor.IconPadding"))));
			this.mBtnColor.Image = global::JaldaNex.Graphic.Properties.Resources.Empty;
			this.mBtnColor.Name = "mBtnColor";
			this.mBtnColor.SelectedColor = System.Drawing.Color.Blue;
			this.mBtnColor.UseVisualStyleBackColor = true;
			this.mBtnColor.Click += new System.EventHandler(this.mBtnColor_Click);
			// 
			// mBtnReset
			// 
			resources.ApplyResources(this.mBtnReset, "mBtnReset");
			this.mErrorProvider.SetError(this.mBtnReset, resources.GetString("mBtnReset.Error"));
			this.mErrorProvider.SetIconAlignment(this.mBtnReset, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mBtnReset.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mBtnReset, ((int)(resources.GetObject("mBtnReset.IconPadding"))));
			this.mBtnReset.Name = "mBtnReset";
			this.mBtnReset.UseVisualStyleBackColor = true;
			this.mBtnReset.Click += new System.EventHandler(this.mBtnReset_Click);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.mErrorProvider.SetError(this.label5, resources.GetString("label5.Error"));
			this.mErrorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.mErrorProvider.SetError(this.label6, resources.GetString("label6.Error"));
			this.mErrorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
			this.label6.Name = "label6";
			// 
			// titledGroup3
			// 
			resources.ApplyResources(this.titledGroup3, "titledGroup3");
			this.titledGroup3.AllowDrop = true;
			this.titledGroup3.AutoSizeGroup = true;
			this.titledGroup3.BackColor = System.Drawing.SystemColors.Window;
			this.titledGroup3.Controls.Add(this.label2);
			this.titledGroup3.Controls.Add(this.mBtnFont);
			this.mErrorProvider.SetError(this.titledGroup3, resources.GetString("titledGroup3.Error"));
			this.mErrorProvider.SetIconAlignment(this.titledGroup3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("titledGroup3.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.titledGroup3, ((int)(resources.GetObject("titledGroup3.IconPadding"))));
			this.titledGroup3.Image = null;
			this.titledGroup3.Name = "titledGroup3";
			this.titledGroup3.Click += new System.EventHandler(this.titledGroup_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.mErrorProvider.SetError(this.label2, resources.GetString("label2.Error"));
			this.mErrorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
			this.label2.Name = "label2";
			// 
			// mBtnFont
			// 
			resources.ApplyResources(this.mBtnFont, "mBtnFont");
			this.mErrorProvider.SetError(this.mBtnFont, resources.GetString("mBtnFont.Error"));
			this.mErrorProvider.SetIconAlignment(this.mBtnFont, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mBtnFont.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.mBtnFont, ((int)(resources.GetObject("mBtnFont.IconPadding"))));
			this.mBtnFont.Name = "mBtnFont";
			this.mBtnFont.UseVisualStyleBackColor = true;
			this.mBtnFont.Click += new System.EventHandler(this.mBtnFont_Click);
			// 
			// titledGroup1
			// 
			resources.ApplyResources(this.titledGroup1, "titledGroup1");
			this.titledGroup1.AllowDrop = true;
			this.titledGroup1.AutoSizeGroup = true;
			this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
			this.titledGroup1.Controls.Add(this.mChkEmphasize);
			this.titledGroup1.Controls.Add(this.pictureBox1);
			this.titledGroup1.Controls.Add(this.mChkShowToolTip);
			this.titledGroup1.Controls.Add(this.label1);
			this.titledGroup1.Controls.Add(this.label3);
			this.titledGroup1.Controls.Add(this.pictureBox4);
			this.titledGroup1.Controls.Add(this.mChkShowGrid);
			this.titledGroup1.Controls.Add(this.mCboDisplayMode);
			this.titledGroup1.Controls.Add(this.mTxtMaxToolTipLength);
			this.titledGroup1.Controls.Add(this.mChkShowSamples);
			this.titledGroup1.Controls.Add(this.mChkShowMarkerBar);
			this.titledGroup1.Controls.Add(this.label4);
			this.titledGroup1.Controls.Add(this.mChkShowSymbolicValues);
			this.mErrorProvider.SetError(this.titledGroup1, resources.GetString("titledGroup1.Error"));
			this.mErrorProvider.SetIconAlignment(this.titledGroup1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("titledGroup1.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.titledGroup1, ((int)(resources.GetObject("titledGroup1.IconPadding"))));
			this.titledGroup1.Image = null;
			this.titledGroup1.Name = "titledGroup1";
			this.titledGroup1.Click += new System.EventHandler(this.titledGroup_Click);
			// 
			// mErrorProvider
			// 
			this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.mErrorProvider.ContainerControl = this;
			resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
			// 
			// DiagramPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.titledGroup3);
			this.Controls.Add(this.titledGroup2);
			this.Controls.Add(this.titledGroup1);
			this.mErrorProvider.SetError(this, resources.GetString("$this.Error"));
			this.mErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "DiagramPage";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.titledGroup2.ResumeLayout(false);
			this.titledGroup2.PerformLayout();
			this.titledGroup3.ResumeLayout(false);
			this.titledGroup3.PerformLayout();
			this.titledGroup1.ResumeLayout(false);
			this.titledGroup1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox mTxtMaxToolTipLength;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox mChkShowToolTip;
        private System.Windows.Forms.CheckBox mChkEmphasize;
        private System.Windows.Forms.CheckBox mChkShowSymbolicValues;
        private System.Windows.Forms.CheckBox mChkShowSamples;
        private System.Windows.Forms.CheckBox mChkShowMarkerBar;
        private System.Windows.Forms.CheckBox mChkShowGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox mCboDisplayMode;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Vector.Common.Forms.TitledGroup titledGroup2;
        private System.Windows.Forms.RadioButton mRbBlack;
        private System.Windows.Forms.RadioButton mRbWhite;
        private System.Windows.Forms.Panel mGridPanel;
        private ColorPickerButton mBtnColor;
        private System.Windows.Forms.Button mBtnReset;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private Vector.Common.Forms.TitledGroup titledGroup3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button mBtnFont;
        private Vector.Common.Forms.TitledGroup titledGroup1;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
    }
}
