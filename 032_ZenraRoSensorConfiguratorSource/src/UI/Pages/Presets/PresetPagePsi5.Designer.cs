using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Presets
{
    partial class PresetPagePsi5
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresetPagePsi5));
            this.mCbxApplication = new BetterComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mCbxUseCase = new BetterComboBox();
            this.mTxtDescription = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mCbxPreset = new BetterComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.titledGroup1 = new TitledGroup();
            this.titledGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mCbxApplication
            // 
            resources.ApplyResources(this.mCbxApplication, "mCbxApplication");
            this.mCbxApplication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxApplication.FormattingEnabled = true;
            this.mCbxApplication.MaximumValue = 0L;
            this.mCbxApplication.MinimumValue = 0L;
            this.mCbxApplication.Name = "mCbxApplication";
            this.mCbxApplication.SelectedIndexChanged += new System.EventHandler(this.OnSelectedApplicationChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // mCbxUseCase
            // 
            resources.ApplyResources(this.mCbxUseCase, "mCbxUseCase");
            this.mCbxUseCase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxUseCase.FormattingEnabled = true;
            this.mCbxUseCase.MaximumValue = 0L;
            this.mCbxUseCase.MinimumValue = 0L;
            this.mCbxUseCase.Name = "mCbxUseCase";
            this.mCbxUseCase.SelectedIndexChanged += new System.EventHandler(this.OnUseCaseChanged);
            // 
            // mTxtDescription
            // 
            resources.ApplyResources(this.mTxtDescription, "mTxtDescription");
            this.mTxtDescription.Name = "mTxtDescription";
            this.mTxtDescription.ReadOnly = true;
            this.mTxtDescription.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mCbxPreset
            // 
            resources.ApplyResources(this.mCbxPreset, "mCbxPreset");
            this.mCbxPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxPreset.FormattingEnabled = true;
            this.mCbxPreset.MaximumValue = 0L;
            this.mCbxPreset.MinimumValue = 0L;
            this.mCbxPreset.Name = "mCbxPreset";
            this.mCbxPreset.SelectedIndexChanged += new System.EventHandler(this.OnSelectedPresetChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // titledGroup1
            // 
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.mCbxApplication);
            this.titledGroup1.Controls.Add(this.label1);
            this.titledGroup1.Controls.Add(this.label5);
            this.titledGroup1.Controls.Add(this.mCbxUseCase);
            this.titledGroup1.Controls.Add(this.mTxtDescription);
            this.titledGroup1.Controls.Add(this.mCbxPreset);
            this.titledGroup1.Controls.Add(this.label4);
            this.titledGroup1.Controls.Add(this.label3);
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // PresetPagePsi5
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.titledGroup1);
            this.Name = "PresetPagePsi5";
            this.Load += new System.EventHandler(this.OnLoad);
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private BetterComboBox mCbxApplication;
        private System.Windows.Forms.Label label1;
        private BetterComboBox mCbxPreset;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox mTxtDescription;
        private System.Windows.Forms.Label label5;
        private BetterComboBox mCbxUseCase;
        private TitledGroup titledGroup1;
    }
}
