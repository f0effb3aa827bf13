namespace ZenraRo.SignalGenerators.GUI
{
	partial class UserDefinedConfig
	{
		private System.ComponentModel.IContainer components;
		private JaldaNex.GraphicalEditor.GraphicalEditor mGraphicalEditor;
		private JaldaNex.GraphicalEditor.ModelTable.ModelTable mTable;
		private System.Windows.Forms.Button mBtnExport;
		private System.Windows.Forms.GroupBox mGBoxSettings;
		private System.Windows.Forms.CheckBox mChkBoxRepetitive;
		private System.Windows.Forms.CheckBox mChkBoxAutomatic;
		private System.Windows.Forms.CheckBox mChkBoxSampling;
		private System.Windows.Forms.GroupBox mGBoxSignalInformation;
		private System.Windows.Forms.TextBox mTxtBoxName;
		private System.Windows.Forms.Label mLblMin;
		private System.Windows.Forms.Label mLblName;
		private System.Windows.Forms.TextBox mTxtBoxMax;
		private System.Windows.Forms.Label mLblMax;
		private System.Windows.Forms.TextBox mTxtBoxMin;
		private System.Windows.Forms.Button mBtnHelp;
		private System.Windows.Forms.Button mBtnCancel;
		private System.Windows.Forms.Button mBtnOK;
		private System.Windows.Forms.ToolTip mToolTip;
		private JaldaNex.GraphicalEditor.ControlPanels.ToolbarPanel mToolbar;
		private System.Windows.Forms.TextBox mTxtBoxSamplingTime;
		private DevComponents.DotNetBar.ButtonX mBtnImport;
		private DevComponents.DotNetBar.ButtonItem mBtnSigImport;
		private DevComponents.DotNetBar.ButtonItem mBtnLogFileImport;
		private System.Windows.Forms.TextBox mTxtBoxDelay;
		private System.Windows.Forms.Label mLblDelay;
		private JaldaNex.GraphicalEditor.ControlPanels.ChartControler mChartControler;
		private JaldaNex.GraphicalEditor.Model.DataPointsManager mDataSource;
		private System.Windows.Forms.ComboBox mComboBoxInterpolation;
		private System.Windows.Forms.Label mLblInterpolation;
		private System.Windows.Forms.Label mLbSamplingTime;
		private System.Windows.Forms.Label mLbCycleTime;
		private System.Windows.Forms.TextBox mTxtBoxCycleTime;
		private System.Windows.Forms.Label mLblMsec1;
		private System.Windows.Forms.Label mLblMsec;
		private System.Windows.Forms.Label mLblMsec2;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDefinedConfig));
			this.mBtnImport = new DevComponents.DotNetBar.ButtonX();
			this.mBtnSigImport = new DevComponents.DotNetBar.ButtonItem();
			this.mBtnLogFileImport = new DevComponents.DotNetBar.ButtonItem();
			this.mBtnExport = new System.Windows.Forms.Button();
			this.mGBoxSettings = new System.Windows.Forms.GroupBox();
			this.mLbSamplingTime = new System.Windows.Forms.Label();
			this.mComboBoxInterpolation = new System.Windows.Forms.ComboBox();
			this.mLblInterpolation = new System.Windows.Forms.Label();
			this.mLblDelay = new System.Windows.Forms.Label();
			this.mLblMsec1 = new System.Windows.Forms.Label();
			this.mTxtBoxDelay = new System.Windows.Forms.TextBox();
			this.mLblMsec = new System.Windows.Forms.Label();
			this.mTxtBoxSamplingTime = new System.Windows.Forms.TextBox();
			this.mChkBoxRepetitive = new System.Windows.Forms.CheckBox();
			this.mChkBoxAutomatic = new System.Windows.Forms.CheckBox();
			this.mChkBoxSampling = new System.Windows.Forms.CheckBox();
			this.mGBoxSignalInformation = new System.Windows.Forms.GroupBox();
			this.mLblMsec2 = new System.Windows.Forms.Label();
			this.mLbCycleTime = new System.Windows.Forms.Label();
			this.mTxtBoxCycleTime = new System.Windows.Forms.TextBox();
			this.mTxtBoxMax = new System.Windows.Forms.TextBox();
			this.mLblMax = new System.Windows.Forms.Label();
			this.mTxtBoxMin = new System.Windows.Forms.TextBox();
			this.mTxtBoxName = new System.Windows.Forms.TextBox();
			this.mLblMin = new System.Windows.Forms.Label();
			this.mLblName = new System.Windows.Forms.Label();
			this.mBtnHelp = new System.Windows.Forms.Button();
			this.mBtnCancel = new System.Windows.Forms.Button();
			this.mBtnOK = new System.Windows.Forms.Button();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.mTable = new JaldaNex.GraphicalEditor.ModelTable.ModelTable();
			this.mDataSource = new JaldaNex.GraphicalEditor.Model.DataPointsManager();
			this.mChartControler = new JaldaNex.GraphicalEditor.ControlPanels.ChartControler();
			this.mGraphicalEditor = new JaldaNex.GraphicalEditor.GraphicalEditor();
			this.mToolbar = new JaldaNex.GraphicalEditor.ControlPanels.ToolbarPanel();
			this.mGBoxSettings.SuspendLayout();
			this.mGBoxSignalInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// mBtnImport
			// 
			this.mBtnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.mBtnImport, "mBtnImport");
			this.mBtnImport.BackColor = System.Drawing.SystemColors.ControlLight;
			this.mBtnImport.Name = "mBtnImport";
			this.mBtnImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.mBtnImport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.mBtnSigImport,
				this.mBtnLogFileImport});
			this.mBtnImport.ThemeAware = true;
			this.mBtnImport.Click += new System.EventHandler(this.mBtnImport_Click);
			// 
			// mBtnSigImport
			// 
			this.mBtnSigImport.ImagePaddingHorizontal = 8;
			this.mBtnSigImport.Name = "mBtnSigImport";
			resources.ApplyResources(this.mBtnSigImport, "mBtnSigImport");
			this.mBtnSigImport.ThemeAware = true;
			this.mBtnSigImport.Click += new System.EventHandler(this.mBtnSigImport_Click);
			// 
			// mBtnLogFileImport
			// 
			this.mBtnLogFileImport.ImagePaddingHorizontal = 8;
			this.mBtnLogFileImport.Name = "mBtnLogFileImport";
			resources.ApplyResources(this.mBtnLogFileImport, "mBtnLogFileImport");
			this.mBtnLogFileImport.ThemeAware = true;
			this.mBtnLogFileImport.Click += new System.EventHandler(this.mBtnLogFileImport_Click);
			// 
			// mBtnExport
			// 
			resources.ApplyResources(this.mBtnExport, "mBtnExport");
			this.mBtnExport.Name = "mBtnExport";
			this.mBtnExport.UseVisualStyleBackColor = true;
			this.mBtnExport.Click += new System.EventHandler(this.mBtnExport_Click);
			// 
			// mGBoxSettings
			// 
			this.mGBoxSettings.Controls.Add(this.mLbSamplingTime);
			this.mGBoxSettings.Controls.Add(this.mComboBoxInterpolation);
			this.mGBoxSettings.Controls.Add(this.mLblInterpolation);
			this.mGBoxSettings.Controls.Add(this.mLblDelay);
			this.mGBoxSettings.Controls.Add(this.mLblMsec1);
			this.mGBoxSettings.Controls.Add(this.mTxtBoxDelay);
			this.mGBoxSettings.Controls.Add(this.mLblMsec);
			this.mGBoxSettings.Controls.Add(this.mTxtBoxSamplingTime);
			this.mGBoxSettings.Controls.Add(this.mChkBoxRepetitive);
			this.mGBoxSettings.Controls.Add(this.mChkBoxAutomatic);
			this.mGBoxSettings.Controls.Add(this.mChkBoxSampling);
			resources.ApplyResources(this.mGBoxSettings, "mGBoxSettings");
			this.mGBoxSettings.MinimumSize = new System.Drawing.Size(244, 100);
			this.mGBoxSettings.Name = "mGBoxSettings";
			this.mGBoxSettings.TabStop = false;
			// 
			// mLbSamplingTime
			// 
			resources.ApplyResources(this.mLbSamplingTime, "mLbSamplingTime");
			this.mLbSamplingTime.Name = "mLbSamplingTime";
			// 
			// mComboBoxInterpolation
			// 
			this.mComboBoxInterpolation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mComboBoxInterpolation.FormattingEnabled = true;
			this.mComboBoxInterpolation.Items.AddRange(new object[] {
				resources.GetString("mComboBoxInterpolation.Items"),
				resources.GetString("mComboBoxInterpolation.Items1")});
			resources.ApplyResources(this.mComboBoxInterpolation, "mComboBoxInterpolation");
			this.mComboBoxInterpolation.Name = "mComboBoxInterpolation";
			this.mComboBoxInterpolation.SelectedIndexChanged += new System.EventHandler(this.mComboBoxInterpolation_SelectedIndexChanged);
			// 
			// mLblInterpolation
			// 
			resources.ApplyResources(this.mLblInterpolation, "mLblInterpolation");
			this.mLblInterpolation.Name = "mLblInterpolation";
			// 
			// mLblDelay
			// 
			resources.ApplyResources(this.mLblDelay, "mLblDelay");
			this.mLblDelay.Name = "mLblDelay";
			// 
			// mLblMsec1
			// 
			resources.ApplyResources(this.mLblMsec1, "mLblMsec1");
			this.mLblMsec1.Name = "mLblMsec1";
			// 
			// mTxtBoxDelay
			// 
			resources.ApplyResources(this.mTxtBoxDelay, "mTxtBoxDelay");
			this.mTxtBoxDelay.Name = "mTxtBoxDelay";
			this.mTxtBoxDelay.ReadOnly = true;
			this.mTxtBoxDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mTxtBoxDelay_KeyDown);
			this.mTxtBoxDelay.Validating += new System.ComponentModel.CancelEventHandler(this.mTxtBoxDelay_Validating);
			this.mTxtBoxDelay.Validated += new System.EventHandler(this.mTxtBoxDelay_Validated);
			// 
			// mLblMsec
			// 
			resources.ApplyResources(this.mLblMsec, "mLblMsec");
			this.mLblMsec.Name = "mLblMsec";
			// 
			// mTxtBoxSamplingTime
			// 
			resources.ApplyResources(this.mTxtBoxSamplingTime, "mTxtBoxSamplingTime");
			this.mTxtBoxSamplingTime.Name = "mTxtBoxSamplingTime";
			this.mTxtBoxSamplingTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mTxtBoxSamplingTime_KeyDown);
			this.mTxtBoxSamplingTime.Validating += new System.ComponentModel.CancelEventHandler(this.mTxtBoxSamplingTime_Validating);
			this.mTxtBoxSamplingTime.Validated += new System.EventHandler(this.mTxtBoxSamplingTime_Validated);
			// 
			// mChkBoxRepetitive
			// 
			resources.ApplyResources(this.mChkBoxRepetitive, "mChkBoxRepetitive");
			this.mChkBoxRepetitive.Name = "mChkBoxRepetitive";
			this.mChkBoxRepetitive.UseVisualStyleBackColor = true;
			this.mChkBoxRepetitive.CheckedChanged += new System.EventHandler(this.mChkBoxRepetitive_CheckedChanged);
			// 
			// mChkBoxAutomatic
			// 
			resources.ApplyResources(this.mChkBoxAutomatic, "mChkBoxAutomatic");
			this.mChkBoxAutomatic.Name = "mChkBoxAutomatic";
			this.mChkBoxAutomatic.UseVisualStyleBackColor = true;
			this.mChkBoxAutomatic.CheckedChanged += new System.EventHandler(this.mChkBoxAutomatic_CheckedChanged);
			// 
			// mChkBoxSampling
			// 
			resources.ApplyResources(this.mChkBoxSampling, "mChkBoxSampling");
			this.mChkBoxSampling.Name = "mChkBoxSampling";
			this.mChkBoxSampling.UseVisualStyleBackColor = true;
			this.mChkBoxSampling.CheckedChanged += new System.EventHandler(this.mChkBoxSampling_CheckedChanged);
			// 
			// mGBoxSignalInformation
			// 
			this.mGBoxSignalInformation.Controls.Add(this.mLblMsec2);
			this.mGBoxSignalInformation.Controls.Add(this.mLbCycleTime);
			this.mGBoxSignalInformation.Controls.Add(this.mTxtBoxCycleTime);
			this.mGBoxSignalInformation.Controls.Add(this.mTxtBoxMax);
			this.mGBoxSignalInformation.Controls.Add(this.mLblMax);
			this.mGBoxSignalInformation.Controls.Add(this.mTxtBoxMin);
			this.mGBoxSignalInformation.Controls.Add(this.mTxtBoxName);
			this.mGBoxSignalInformation.Controls.Add(this.mLblMin);
			this.mGBoxSignalInformation.Controls.Add(this.mLblName);
			resources.ApplyResources(this.mGBoxSignalInformation, "mGBoxSignalInformation");
			this.mGBoxSignalInformation.Name = "mGBoxSignalInformation";
			this.mGBoxSignalInformation.TabStop = false;
			// 
			// mLblMsec2
			// 
			resources.ApplyResources(this.mLblMsec2, "mLblMsec2");
			this.mLblMsec2.Name = "mLblMsec2";
			// 
			// mLbCycleTime
			// 
			resources.ApplyResources(this.mLbCycleTime, "mLbCycleTime");
			this.mLbCycleTime.Name = "mLbCycleTime";
			// 
			// mTxtBoxCycleTime
			// 
			resources.ApplyResources(this.mTxtBoxCycleTime, "mTxtBoxCycleTime");
			this.mTxtBoxCycleTime.Name = "mTxtBoxCycleTime";
			this.mTxtBoxCycleTime.ReadOnly = true;
			this.mTxtBoxCycleTime.TabStop = false;
			// 
			// mTxtBoxMax
			// 
			resources.ApplyResources(this.mTxtBoxMax, "mTxtBoxMax");
			this.mTxtBoxMax.Name = "mTxtBoxMax";
			this.mTxtBoxMax.ReadOnly = true;
			this.mTxtBoxMax.TabStop = false;
			// 
			// mLblMax
			// 
			resources.ApplyResources(this.mLblMax, "mLblMax");
			this.mLblMax.Name = "mLblMax";
			// 
			// mTxtBoxMin
			// 
			resources.ApplyResources(this.mTxtBoxMin, "mTxtBoxMin");
			this.mTxtBoxMin.Name = "mTxtBoxMin";
			this.mTxtBoxMin.ReadOnly = true;
			this.mTxtBoxMin.TabStop = false;
			// 
			// mTxtBoxName
			// 
			resources.ApplyResources(this.mTxtBoxName, "mTxtBoxName");
			this.mTxtBoxName.Name = "mTxtBoxName";
			this.mTxtBoxName.ReadOnly = true;
			this.mTxtBoxName.TabStop = false;
			// 
			// mLblMin
			// 
			resources.ApplyResources(this.mLblMin, "mLblMin");
			this.mLblMin.Name = "mLblMin";
			// 
			// mLblName
			// 
			resources.ApplyResources(this.mLblName, "mLblName");
			this.mLblName.Name = "mLblName";
			// 
			// mBtnHelp
			// 
			resources.ApplyResources(this.mBtnHelp, "mBtnHelp");
			this.mBtnHelp.Name = "mBtnHelp";
			this.mBtnHelp.UseVisualStyleBackColor = true;
			this.mBtnHelp.Click += new System.EventHandler(this.mBtnHelp_Click);
			// 
			// mBtnCancel
			// 
			resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
			this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mBtnCancel.Name = "mBtnCancel";
			this.mBtnCancel.UseVisualStyleBackColor = true;
			// 
			// mBtnOK
			// 
			resources.ApplyResources(this.mBtnOK, "mBtnOK");
			this.mBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mBtnOK.Name = "mBtnOK";
			this.mBtnOK.UseVisualStyleBackColor = true;
			this.mBtnOK.Click += new System.EventHandler(this.mBtnOK_Click);
			// 
			// mToolTip
			// 
			this.mToolTip.AutoPopDelay = 5000;
			this.mToolTip.InitialDelay = 300;
			this.mToolTip.ReshowDelay = 0;
			// 
			// mTable
			// 
			resources.ApplyResources(this.mTable, "mTable");
			this.mTable.DataModel = this.mDataSource;
			this.mTable.MinimumSize = new System.Drawing.Size(180, 50);
			this.mTable.Name = "mTable";
			// 
			// mChartControler
			// 
			this.mChartControler.Editor = this.mGraphicalEditor;
			resources.ApplyResources(this.mChartControler, "mChartControler");
			this.mChartControler.MinimumSize = new System.Drawing.Size(184, 135);
			this.mChartControler.Name = "mChartControler";
			// 
			// mGraphicalEditor
			// 
			resources.ApplyResources(this.mGraphicalEditor, "mGraphicalEditor");
			this.mGraphicalEditor.DataModel = this.mDataSource;
			this.mGraphicalEditor.MinimumSize = new System.Drawing.Size(250, 100);
			this.mGraphicalEditor.Name = "mGraphicalEditor";
			this.mGraphicalEditor.TabStop = false;
			// 
			// mToolbar
			// 
			resources.ApplyResources(this.mToolbar, "mToolbar");
			this.mToolbar.Editor = this.mGraphicalEditor;
			this.mToolbar.MinimumSize = new System.Drawing.Size(450, 25);
			this.mToolbar.Name = "mToolbar";
			this.mToolbar.TabStop = false;
			// 
			// UserDefinedConfig
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.Controls.Add(this.mTable);
			this.Controls.Add(this.mBtnImport);
			this.Controls.Add(this.mChartControler);
			this.Controls.Add(this.mBtnExport);
			this.Controls.Add(this.mToolbar);
			this.Controls.Add(this.mBtnOK);
			this.Controls.Add(this.mBtnCancel);
			this.Controls.Add(this.mBtnHelp);
			this.Controls.Add(this.mGBoxSignalInformation);
			this.Controls.Add(this.mGBoxSettings);
			this.Controls.Add(this.mGraphicalEditor);
			this.Name = "UserDefinedConfig";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserDefinedConfig_HelpRequested);
			this.mGBoxSettings.ResumeLayout(false);
			this.mGBoxSettings.PerformLayout();
			this.mGBoxSignalInformation.ResumeLayout(false);
			this.mGBoxSignalInformation.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
