using ZenraRo.VTSystem.ManualGUI.Sources;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    using System;
    using System.Windows.Forms;

    public class ConfigPageDocGenImg : Vector.Common.Forms.ConfigurationPageView, Vector.Common.Forms.IConfigurationPageController
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <inheritdoc />
        public uint PageID => 5;

        /// <inheritdoc />
        public uint HelpID => 0;

        /// <inheritdoc />
        public bool SavePageData()
        {
            if (!this.mWasOpened)
            {
                return false;
            }

            AppSettingsProvider.Instance.DocGenBmpUnitIndex = this.cbxPhysUnit.SelectedIndex;
            AppSettingsProvider.Instance.DocGenBmpResolution = Convert.ToDouble(this.numDPI.Value);
            AppSettingsProvider.Instance.DocGenBmpGreyscale = this.chxGrayscale.Checked;
            AppSettingsProvider.Instance.DocGenBmpPixelLongEdge = Convert.ToInt32(this.numPixelLongEdge.Value);
            return true;
        }

        /// <inheritdoc />
        public virtual void CancelPageData()
        {
        }

        /// <inheritdoc />
        public Control ConfigurationPageView => this;

        /// <inheritdoc />
        public void OnViewOpening()
        {
            this.mWasOpened = true;
        }

        /// <inheritdoc />
        public void OnViewOpened()
        {
            // nothing to do
        }

        /// <inheritdoc />
        public bool OnViewClosing(DialogResult closingReason)
        {
            return true;
        }

        /// <inheritdoc />
        public void OnViewClosed()
        {
            // nothing to do
        }

        /// <inheritdoc />
        public ConfigPageDocGenImg()
        {
            this.InitializeComponent();

            this.cbxPhysUnit.SelectedIndex = 0;
            this.cbxPhysUnit.SelectedIndex = AppSettingsProvider.Instance.DocGenBmpUnitIndex;
            this.numDPI.Value = Convert.ToDecimal(AppSettingsProvider.Instance.DocGenBmpResolution);
            this.chxGrayscale.Checked = AppSettingsProvider.Instance.DocGenBmpGreyscale;
            this.numPixelLongEdge.Value = Convert.ToDecimal(AppSettingsProvider.Instance.DocGenBmpPixelLongEdge);
        }

        private bool mIsUpdating;
        private bool mWasOpened;
        private double mPhysConversionFactor = 1.0;

        private void cbxPhysUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mIsUpdating = true;
            switch (this.cbxPhysUnit.SelectedItem.ToString())
            {
                case "cm":
                    this.mPhysConversionFactor = 2.54;
                    break;
                case "mm":
                    this.mPhysConversionFactor = 25.4;
                    break;
                case "inch":
                    this.mPhysConversionFactor = 1.0;
                    break;
                default:
                    this.mPhysConversionFactor = 1;
                    break;
            }

            this.numPhysLongEdge.SafeValue(this.numPixelLongEdge.Value / this.numDPI.Value * (decimal)this.mPhysConversionFactor);
            this.mIsUpdating = false;
        }

        private void numDPI_ValueChanged(object sender, EventArgs e)
        {
            if (this.mIsUpdating)
            {
                return;
            }
            this.mIsUpdating = true;
            this.numPixelLongEdge.SafeValue((this.numPhysLongEdge.Value / (decimal)this.mPhysConversionFactor) * this.numDPI.Value);

            this.mIsUpdating = false;
        }

        private void numPhysWidth_ValueChanged(object sender, EventArgs e)
        {
            if (this.mIsUpdating)
            {
                return;
            }
            this.mIsUpdating = true;
            this.numPixelLongEdge.SafeValue((this.numPhysLongEdge.Value / (decimal)this.mPhysConversionFactor) * this.numDPI.Value);

            this.mIsUpdating = false;
        }

        private void numPixelWidth_ValueChanged(object sender, EventArgs e)
        {
            if (this.mIsUpdating)
            {
                return;
            }
            this.mIsUpdating = true;
            this.numPhysLongEdge.SafeValue(this.numPixelLongEdge.Value / this.numDPI.Value * (decimal)this.mPhysConversionFactor);

            this.mIsUpdating = false;
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigPageDocGenImg));
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.numPixelLongEdge = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
            this.numPhysLongEdge = new System.Windows.Forms.NumericUpDown();
            this.cbxPhysUnit = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numDPI = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.titledGroup3 = new Vector.Common.Forms.TitledGroup();
            this.chxGrayscale = new System.Windows.Forms.CheckBox();
            this.titledGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPixelLongEdge)).BeginInit();
            this.titledGroup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPhysLongEdge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDPI)).BeginInit();
            this.titledGroup3.SuspendLayout();
            this.SuspendLayout();
            // 
            // titledGroup1
            // 
            this.titledGroup1.AllowDrop = true;
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.numPixelLongEdge);
            this.titledGroup1.Controls.Add(this.label1);
            this.titledGroup1.Controls.Add(this.label3);
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // numPixelLongEdge
            // 
            resources.ApplyResources(this.numPixelLongEdge, "numPixelLongEdge");
            this.numPixelLongEdge.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numPixelLongEdge.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPixelLongEdge.Name = "numPixelLongEdge";
            this.numPixelLongEdge.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPixelLongEdge.ValueChanged += new System.EventHandler(this.numPixelWidth_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // titledGroup2
            // 
            this.titledGroup2.AllowDrop = true;
            resources.ApplyResources(this.titledGroup2, "titledGroup2");
            this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup2.Controls.Add(this.numPhysLongEdge);
            this.titledGroup2.Controls.Add(this.cbxPhysUnit);
            this.titledGroup2.Controls.Add(this.label9);
            this.titledGroup2.Controls.Add(this.numDPI);
            this.titledGroup2.Controls.Add(this.label6);
            this.titledGroup2.Controls.Add(this.label5);
            this.titledGroup2.Image = null;
            this.titledGroup2.Name = "titledGroup2";
            // 
            // numPhysLongEdge
            // 
            this.numPhysLongEdge.DecimalPlaces = 2;
            resources.ApplyResources(this.numPhysLongEdge, "numPhysLongEdge");
            this.numPhysLongEdge.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numPhysLongEdge.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numPhysLongEdge.Name = "numPhysLongEdge";
            this.numPhysLongEdge.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numPhysLongEdge.ValueChanged += new System.EventHandler(this.numPhysWidth_ValueChanged);
            // 
            // cbxPhysUnit
            // 
            this.cbxPhysUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPhysUnit.FormattingEnabled = true;
            this.cbxPhysUnit.Items.AddRange(new object[] {
            resources.GetString("cbxPhysUnit.Items"),
            resources.GetString("cbxPhysUnit.Items1"),
            resources.GetString("cbxPhysUnit.Items2")});
            resources.ApplyResources(this.cbxPhysUnit, "cbxPhysUnit");
            this.cbxPhysUnit.Name = "cbxPhysUnit";
            this.cbxPhysUnit.SelectedIndexChanged += new System.EventHandler(this.cbxPhysUnit_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numDPI
            // 
            this.numDPI.DecimalPlaces = 2;
            resources.ApplyResources(this.numDPI, "numDPI");
            this.numDPI.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numDPI.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDPI.Name = "numDPI";
            this.numDPI.Value = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.numDPI.ValueChanged += new System.EventHandler(this.numDPI_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // titledGroup3
            // 
            this.titledGroup3.AllowDrop = true;
            resources.ApplyResources(this.titledGroup3, "titledGroup3");
            this.titledGroup3.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup3.Controls.Add(this.chxGrayscale);
            this.titledGroup3.Image = null;
            this.titledGroup3.Name = "titledGroup3";
            // 
            // chxGrayscale
            // 
            resources.ApplyResources(this.chxGrayscale, "chxGrayscale");
            this.chxGrayscale.Name = "chxGrayscale";
            this.chxGrayscale.UseVisualStyleBackColor = true;
            // 
            // ConfigPageDocGenImg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.titledGroup3);
            this.Controls.Add(this.titledGroup2);
            this.Controls.Add(this.titledGroup1);
            this.Name = "ConfigPageDocGenImg";
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPixelLongEdge)).EndInit();
            this.titledGroup2.ResumeLayout(false);
            this.titledGroup2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPhysLongEdge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDPI)).EndInit();
            this.titledGroup3.ResumeLayout(false);
            this.titledGroup3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Vector.Common.Forms.TitledGroup titledGroup1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numPixelLongEdge;
        private Vector.Common.Forms.TitledGroup titledGroup2;
        private System.Windows.Forms.NumericUpDown numPhysLongEdge;
        private System.Windows.Forms.ComboBox cbxPhysUnit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numDPI;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private Vector.Common.Forms.TitledGroup titledGroup3;
        private System.Windows.Forms.CheckBox chxGrayscale;
    }
}
