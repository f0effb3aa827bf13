using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Rs485
{
    internal partial class SettingsPageRs485
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private TitledGroup mTitledGroup;
        private Label label2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPageRs485));
            this.mTitledGroup = new TitledGroup();
            this.label2 = new Label();
            this.mTitledGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.label2);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SettingsPageRs485
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageRs485";
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
