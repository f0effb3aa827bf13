namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
    partial class SettingsPageSignalHolderSpi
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
            if(disposing && ( components != null ))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageSignalHolderSpi));
            this.mTitledGroupTop = new Vector.Common.Forms.TitledGroup();
            this.label2 = new System.Windows.Forms.Label();
            this.mTitledGroupTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroupTop
            // 
            resources.ApplyResources(this.mTitledGroupTop, "mTitledGroupTop");
            this.mTitledGroupTop.AutoSizeGroup = true;
            this.mTitledGroupTop.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupTop.Controls.Add(this.label2);
            this.mTitledGroupTop.Image = null;
            this.mTitledGroupTop.Name = "mTitledGroupTop";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SettingsPageSignalHolderSpi
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupTop);
            this.Name = "SettingsPageSignalHolderSpi";
            this.mTitledGroupTop.ResumeLayout(false);
            this.mTitledGroupTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Vector.Common.Forms.TitledGroup mTitledGroupTop;
        private System.Windows.Forms.Label label2;
    }
}
