using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Presets
{
    internal class PresetPageI2C : PresetPageBase
    {
        #region Fields

        private IContainer components;
        private TitledGroup mTitledGroup;

        #endregion

        #region Constructor

        public PresetPageI2C()
        {
            InitializeComponent();
        }

        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(PresetPageI2C));
            this.mTitledGroup = new TitledGroup();
            this.mTitledGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = SystemColors.Window;
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // PresetPageI2C
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.mTitledGroup);
            this.Name = "PresetPageI2C";
            this.mTitledGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
