/*
 * Settings page for the general SPI configuration that shows only a titled group holding a label.
 * The constructor stores the config and sets the SPI help page. RefreshGuiSettings does nothing
 * here, so no control on this page is tied to config values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
    using Configuration.Spi;
    using Resources.Strings;
    using Resources.Images;

    using UI.Common.DataBindings;

    using Source.Common;

    internal class SettingsPageSpi : Common.SettingsPageBase
    {
        private SpiConfig mCfg;

        #region ctor / dtor

        public SettingsPageSpi(SpiConfig cfg)
        {
            InitializeComponent();

            mCfg = cfg;
            HelpPage = HelpPages.Spi;
        }

        #endregion

        #region public interface

        /// <summary>
        /// The body is empty because the page has no bound controls to update.
        /// </summary>
        public override void RefreshGuiSettings()
        {
        }

        #endregion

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
        /// Builds the group and label, applies texts and layout from the class's resources, then
        /// adds the group to the page.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SettingsPageSpi));
            this.mTitledGroup = new Vector.Common.Forms.TitledGroup();
            this.label2 = new System.Windows.Forms.Label();
            this.mTitledGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageSpi";
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private Vector.Common.Forms.TitledGroup mTitledGroup;
        private Label label2;
    }
}
