namespace ZenraRo.SignalGenerators.GUI
{
	internal partial class CommonConfiguration
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox mComboGenType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox mCbRepetitive;
		private System.Windows.Forms.CheckBox mCbAutoStart;
		private System.Windows.Forms.Button mBtCancel;
		private System.Windows.Forms.Button mBtOK;
		private System.Windows.Forms.Button mBtBrowse;
		private System.Windows.Forms.TextBox mTbPath;
		private System.Windows.Forms.Label mLbLogfile;
		private System.Windows.Forms.Label mLbTimeMs;
		private System.Windows.Forms.TextBox mTbCycleTime;
		private System.Windows.Forms.Label mLbCycleTime;
		private System.Windows.Forms.Button mBtVerify;
		private System.Windows.Forms.Label mLbDifferentTypes;
		private System.Windows.Forms.Label mLbTimeDifferent;
		private System.Windows.Forms.CheckBox mCbActive;
		private System.Windows.Forms.Button mBtHelp;
		private System.Windows.Forms.ErrorProvider mErrorProvider;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonConfiguration));
			this.mBtBrowse = new System.Windows.Forms.Button();
			this.mTbPath = new System.Windows.Forms.TextBox();
			this.mLbLogfile = new System.Windows.Forms.Label();
			this.mComboGenType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.mCbActive = new System.Windows.Forms.CheckBox();
			this.mLbTimeDifferent = new System.Windows.Forms.Label();
			this.mLbDifferentTypes = new System.Windows.Forms.Label();
			this.mBtVerify = new System.Windows.Forms.Button();
			this.mLbTimeMs = new System.Windows.Forms.Label();
			this.mTbCycleTime = new System.Windows.Forms.TextBox();
			this.mLbCycleTime = new System.Windows.Forms.Label();
			this.mCbAutoStart = new System.Windows.Forms.CheckBox();
			this.mCbRepetitive = new System.Windows.Forms.CheckBox();
			this.mBtCancel = new System.Windows.Forms.Button();
			this.mBtOK = new System.Windows.Forms.Button();
			this.mBtHelp = new System.Windows.Forms.Button();
			this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// mBtBrowse
			// 
			resources.ApplyResources(this.mBtBrowse, "mBtBrowse");
			this.mBtBrowse.Name = "mBtBrowse";
			this.mBtBrowse.UseVisualStyleBackColor = true;
			this.mBtBrowse.Click += new System.EventHandler(this.mBtBrowse_Click);
			// 
			// mTbPath
			// 
			resources.ApplyResources(this.mTbPath, "mTbPath");
			this.mTbPath.Name = "mTbPath";
			this.mTbPath.ReadOnly = true;
			this.mTbPath.TabStop = false;
			// 
			// mLbLogfile
			// 
			resources.ApplyResources(this.mLbLogfile, "mLbLogfile");
			this.mLbLogfile.Name = "mLbLogfile";
			// 
			// mComboGenType
			// 
			this.mComboGenType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mComboGenType.FormattingEnabled = true;
			this.mErrorProvider.SetIconAlignment(this.mComboGenType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mComboGenType.IconAlignment"))));
			resources.ApplyResources(this.mComboGenType, "mComboGenType");
			this.mComboGenType.Name = "mComboGenType";
			this.mComboGenType.Validating += new System.ComponentModel.CancelEventHandler(this.mComboGenType_Validating);
			this.mComboGenType.SelectionChangeCommitted += new System.EventHandler(this.mComboGenType_SelectionChangeCommitted_1);
			this.mComboGenType.Validated += new System.EventHandler(this.mComboGenType_Validated);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.mCbActive);
			this.groupBox3.Controls.Add(this.mLbTimeDifferent);
			this.groupBox3.Controls.Add(this.mLbDifferentTypes);
			this.groupBox3.Controls.Add(this.mBtVerify);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.mLbLogfile);
			this.groupBox3.Controls.Add(this.mTbPath);
			this.groupBox3.Controls.Add(this.mComboGenType);
			this.groupBox3.Controls.Add(this.mBtBrowse);
			this.groupBox3.Controls.Add(this.mLbTimeMs);
			this.groupBox3.Controls.Add(this.mTbCycleTime);
			this.groupBox3.Controls.Add(this.mLbCycleTime);
			this.groupBox3.Controls.Add(this.mCbAutoStart);
			this.groupBox3.Controls.Add(this.mCbRepetitive);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// mCbActive
			// 
			resources.ApplyResources(this.mCbActive, "mCbActive");
			this.mCbActive.Name = "mCbActive";
			this.mCbActive.UseVisualStyleBackColor = true;
			this.mCbActive.CheckedChanged += new System.EventHandler(this.mCbActive_CheckedChanged);
			// 
			// mLbTimeDifferent
			// 
			resources.ApplyResources(this.mLbTimeDifferent, "mLbTimeDifferent");
			this.mLbTimeDifferent.Name = "mLbTimeDifferent";
			// 
			// mLbDifferentTypes
			// 
			resources.ApplyResources(this.mLbDifferentTypes, "mLbDifferentTypes");
			this.mLbDifferentTypes.Name = "mLbDifferentTypes";
			// 
			// mBtVerify
			// 
			resources.ApplyResources(this.mBtVerify, "mBtVerify");
			this.mBtVerify.Name = "mBtVerify";
			this.mBtVerify.UseVisualStyleBackColor = true;
			this.mBtVerify.Click += new System.EventHandler(this.mBtVerify_Click);
			// 
			// mLbTimeMs
			// 
			resources.ApplyResources(this.mLbTimeMs, "mLbTimeMs");
			this.mLbTimeMs.Name = "mLbTimeMs";
			// 
			// mTbCycleTime
			// 
			this.mErrorProvider.SetIconAlignment(this.mTbCycleTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTbCycleTime.IconAlignment"))));
			resources.ApplyResources(this.mTbCycleTime, "mTbCycleTime");
			this.mTbCycleTime.Name = "mTbCycleTime";
			this.mTbCycleTime.Validated += new System.EventHandler(this.mTbCycleTime_Validated);
			this.mTbCycleTime.Validating += new System.ComponentModel.CancelEventHandler(this.mTbCycleTime_Validating);
			// 
			// mLbCycleTime
			// 
			resources.ApplyResources(this.mLbCycleTime, "mLbCycleTime");
			this.mLbCycleTime.Name = "mLbCycleTime";
			// 
			// mCbAutoStart
			// 
			resources.ApplyResources(this.mCbAutoStart, "mCbAutoStart");
			this.mCbAutoStart.Checked = true;
			this.mCbAutoStart.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.mCbAutoStart.Name = "mCbAutoStart";
			this.mCbAutoStart.UseVisualStyleBackColor = true;
			this.mCbAutoStart.CheckedChanged += new System.EventHandler(this.mCbAutoStart_CheckedChanged);
			// 
			// mCbRepetitive
			// 
			resources.ApplyResources(this.mCbRepetitive, "mCbRepetitive");
			this.mCbRepetitive.Checked = true;
			this.mCbRepetitive.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.mCbRepetitive.Name = "mCbRepetitive";
			this.mCbRepetitive.UseVisualStyleBackColor = true;
			this.mCbRepetitive.CheckedChanged += new System.EventHandler(this.mCbRepetitive_CheckedChanged);
			// 
			// mBtCancel
			// 
			resources.ApplyResources(this.mBtCancel, "mBtCancel");
			this.mBtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mBtCancel.Name = "mBtCancel";
			this.mBtCancel.UseVisualStyleBackColor = true;
			// 
			// mBtOK
			// 
			resources.ApplyResources(this.mBtOK, "mBtOK");
			this.mBtOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mBtOK.Name = "mBtOK";
			this.mBtOK.UseVisualStyleBackColor = true;
			this.mBtOK.Click += new System.EventHandler(this.mBtOK_Click);
			// 
			// mBtHelp
			// 
			resources.ApplyResources(this.mBtHelp, "mBtHelp");
			this.mBtHelp.Name = "mBtHelp";
			this.mBtHelp.UseVisualStyleBackColor = true;
			this.mBtHelp.Click += new System.EventHandler(this.mBtHelp_Click);
			// 
			// mErrorProvider
			// 
			this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.mErrorProvider.ContainerControl = this;
			// 
			// CommonConfiguration
			// 
			this.AcceptButton = this.mBtOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.CancelButton = this.mBtCancel;
			this.Controls.Add(this.mBtHelp);
			this.Controls.Add(this.mBtOK);
			this.Controls.Add(this.mBtCancel);
			this.Controls.Add(this.groupBox3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CommonConfiguration";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.CommonConfiguration_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigurationDlg_FormClosing);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
