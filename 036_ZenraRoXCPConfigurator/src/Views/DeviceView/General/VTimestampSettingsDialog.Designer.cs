using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using VTimestampSettings = ZenraRo.XCPConfigurator.Model.VTimestampSettings;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal class VTimestampSettingsDialog : Form
    {
        private VTimestampSettings mSettings;

        private System.ComponentModel.IContainer components;
        private Label mLabelResolution;
        private ComboBox mComboResolutionOp;
        private CheckBox mCheckUseTimestamps;
        private Button mCancel;
        private Button mOk;
        private Label mTextResolutionTicks;
        private Label mTextResolutionResult;
        private GroupBox groupBox1;
        private FlowLayoutPanel flowLayoutPanel1;
        private PictureBox picWarning;
        private ToolTip toolTip1;
        private Label mLabelTimeSyncRespDel;
        private GroupBox groupBox2;
        private TextBox mTxtRespDelay;
        private CheckBox mCheckEnableDriftComp;
        private Label mLabelInformation;

        public VTimestampSettingsDialog(VTimestampSettings settings)
        {
            mSettings = settings;
            InitializeComponent();

            if(mSettings.TicksChangedTo1)
            {
                this.picWarning.Visible = true;
            }

            if(mSettings.TimeStampMode != TimestampMode.Off)
            {
                /* get clock resolution from the settings and display it */
                int Unit = mSettings.GetUnitNumber();
                bool Div = mSettings.TimeStampOperatorDiv;
                int Ticks = mSettings.TimeStampTicks;

                mCheckUseTimestamps.Checked = (mSettings.TimeStampMode == TimestampMode.On);
                mComboResolutionOp.SelectedIndex = Div ? 1 : 0;
                mTextResolutionTicks.Text = Ticks.ToString() + " (ticks)";
                mTextResolutionResult.Text = (Div ? (Unit / Ticks) : (Unit * Ticks)) + mSettings.GetUnitString() + " = ctr * " + Unit.ToString() + mSettings.GetUnitString();

                mTxtRespDelay.Text = mSettings.TimeSyncResponseDelay.ToString();

                mCheckEnableDriftComp.Checked = mSettings.EnableDriftCompensation;
            }
        }

        private void mComboResolutionOp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int Unit = mSettings.GetUnitNumber();
            bool Div = mComboResolutionOp.SelectedIndex == 1;
            int Ticks = mSettings.TimeStampTicks;
            mTextResolutionResult.Text = (Div ? (Unit / Ticks) : (Unit * Ticks)) + mSettings.GetUnitString() + " = ctr * " + Unit.ToString() + mSettings.GetUnitString();
        }

        private void mOk_Click(object sender, System.EventArgs e)
        {
            if(mSettings.TimeStampMode != TimestampMode.Off)
            {
                mSettings.TimeStampMode = mCheckUseTimestamps.Checked ? TimestampMode.On : TimestampMode.Sup;
                mSettings.TimeStampOperatorDiv = mComboResolutionOp.SelectedIndex == 1 ? true : false;

                // Set delay
                byte delay = 0;
                if(byte.TryParse(this.mTxtRespDelay.Text,out delay))
                {
                    if((delay >= 1) && (delay <= 100))
                    {
                        mSettings.TimeSyncResponseDelay = delay;
                    }
                }
                // Set EnableDriftCompensation
                mSettings.EnableDriftCompensation = mCheckEnableDriftComp.Checked;

                VCallbackProvider.Instance.SetDirty();
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VTimestampSettingsDialog));
            this.mLabelResolution = new Label();
            this.mComboResolutionOp = new ComboBox();
            this.mCheckUseTimestamps = new CheckBox();
            this.mCancel = new Button();
            this.mOk = new Button();
            this.mTextResolutionTicks = new Label();
            this.mTextResolutionResult = new Label();
            this.groupBox1 = new GroupBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.picWarning = new PictureBox();
            this.toolTip1 = new ToolTip(this.components);
            this.mLabelTimeSyncRespDel = new Label();
            this.groupBox2 = new GroupBox();
            this.mLabelInformation = new Label();
            this.mTxtRespDelay = new TextBox();
            this.mCheckEnableDriftComp = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // mLabelResolution
            //
            resources.ApplyResources(this.mLabelResolution, "mLabelResolution");
            this.mLabelResolution.Name = "mLabelResolution";
            //
            // mComboResolutionOp
            //
            this.mComboResolutionOp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mComboResolutionOp.FormattingEnabled = true;
            this.mComboResolutionOp.Items.AddRange(new object[] {
                resources.GetString("mComboResolutionOp.Items"),
                resources.GetString("mComboResolutionOp.Items1")});
            resources.ApplyResources(this.mComboResolutionOp, "mComboResolutionOp");
            this.mComboResolutionOp.Name = "mComboResolutionOp";
            this.mComboResolutionOp.SelectedIndexChanged += new System.EventHandler(this.mComboResolutionOp_SelectedIndexChanged);
            //
            // mCheckUseTimestamps
            //
            resources.ApplyResources(this.mCheckUseTimestamps, "mCheckUseTimestamps");
            this.mCheckUseTimestamps.Name = "mCheckUseTimestamps";
            this.mCheckUseTimestamps.UseVisualStyleBackColor = true;
            //
            // mCancel
            //
            resources.ApplyResources(this.mCancel, "mCancel");
            this.mCancel.DialogResult = DialogResult.Cancel;
            this.mCancel.Name = "mCancel";
            this.mCancel.UseVisualStyleBackColor = true;
            //
            // mOk
            //
            resources.ApplyResources(this.mOk, "mOk");
            this.mOk.Name = "mOk";
            this.mOk.UseVisualStyleBackColor = true;
            this.mOk.Click += new System.EventHandler(this.mOk_Click);
            //
            // mTextResolutionTicks
            //
            resources.ApplyResources(this.mTextResolutionTicks, "mTextResolutionTicks");
            this.mTextResolutionTicks.Name = "mTextResolutionTicks";
            //
            // mTextResolutionResult
            //
            resources.ApplyResources(this.mTextResolutionResult, "mTextResolutionResult");
            this.mTextResolutionResult.Name = "mTextResolutionResult";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Controls.Add(this.mLabelResolution);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            //
            // flowLayoutPanel1
            //
            this.flowLayoutPanel1.Controls.Add(this.mTextResolutionResult);
            this.flowLayoutPanel1.Controls.Add(this.mComboResolutionOp);
            this.flowLayoutPanel1.Controls.Add(this.mTextResolutionTicks);
            this.flowLayoutPanel1.Controls.Add(this.picWarning);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            //
            // picWarning
            //
            resources.ApplyResources(this.picWarning, "picWarning");
            this.picWarning.Image = ZenraRo.XCPConfigurator.Properties.Resources.Warning;
            this.picWarning.Name = "picWarning";
            this.picWarning.TabStop = false;
            this.toolTip1.SetToolTip(this.picWarning, resources.GetString("picWarning.ToolTip"));
            //
            // mLabelTimeSyncRespDel
            //
            resources.ApplyResources(this.mLabelTimeSyncRespDel, "mLabelTimeSyncRespDel");
            this.mLabelTimeSyncRespDel.Name = "mLabelTimeSyncRespDel";
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.mLabelInformation);
            this.groupBox2.Controls.Add(this.mTxtRespDelay);
            this.groupBox2.Controls.Add(this.mCheckEnableDriftComp);
            this.groupBox2.Controls.Add(this.mLabelTimeSyncRespDel);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            //
            // mLabelInformation
            //
            resources.ApplyResources(this.mLabelInformation, "mLabelInformation");
            this.mLabelInformation.Name = "mLabelInformation";
            //
            // mTxtRespDelay
            //
            resources.ApplyResources(this.mTxtRespDelay, "mTxtRespDelay");
            this.mTxtRespDelay.Name = "mTxtRespDelay";
            //
            // mCheckEnableDriftComp
            //
            resources.ApplyResources(this.mCheckEnableDriftComp, "mCheckEnableDriftComp");
            this.mCheckEnableDriftComp.Name = "mCheckEnableDriftComp";
            this.mCheckEnableDriftComp.UseVisualStyleBackColor = true;
            //
            // VTimestampSettingsDialog
            //
            this.AcceptButton = this.mOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.mCancel;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mOk);
            this.Controls.Add(this.mCancel);
            this.Controls.Add(this.mCheckUseTimestamps);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VTimestampSettingsDialog";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
