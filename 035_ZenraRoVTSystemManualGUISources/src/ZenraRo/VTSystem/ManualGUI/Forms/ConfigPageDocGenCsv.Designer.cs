using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    using System.Windows.Forms;
    using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

    public class ConfigPageDocGenCsv : Vector.Common.Forms.ConfigurationPageView, Vector.Common.Forms.IConfigurationPageController
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private bool mWasOpened;

        /// <inheritdoc/>
        public ConfigPageDocGenCsv()
        {
            this.InitializeComponent();
            this.cbxEncoding.Items.Add(DocGen.Default);
            this.cbxEncoding.Items.Add(DocGen.EncodingUTF8);
            this.cbxEncoding.Items.Add(DocGen.EncodingUTF16);
            this.cbxEncoding.Items.Add(DocGen.EncodingUnicode);
            this.cbxNewline.Items.Add(DocGen.Default);
            this.cbxNewline.Items.Add(DocGen.NewlineCarriageReturn);
            this.cbxNewline.Items.Add(DocGen.NewlineLineFeed);
            this.cbxSepChar.Items.Add(DocGen.SepCharSemicolon);
            this.cbxSepChar.Items.Add(DocGen.SepCharComma);
            this.cbxSepChar.Items.Add(DocGen.SepCharTabulator);
            this.cbxEncoding.SelectedIndex = AppSettingsProvider.Instance.DocGenCsvEncodingIndex;
            this.cbxNewline.SelectedIndex = AppSettingsProvider.Instance.DocGenCsvNewlineIndex;
            this.cbxSepChar.SelectedIndex = AppSettingsProvider.Instance.DocGenCsvSepCharIndex;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigPageDocGenCsv));
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.cbxEncoding = new System.Windows.Forms.ComboBox();
            this.lblNewline = new System.Windows.Forms.Label();
            this.lblEncoding = new System.Windows.Forms.Label();
            this.cbxSepChar = new System.Windows.Forms.ComboBox();
            this.lblIndentation = new System.Windows.Forms.Label();
            this.cbxNewline = new System.Windows.Forms.ComboBox();
            this.titledGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // titledGroup1
            // 
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.AllowDrop = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.cbxEncoding);
            this.titledGroup1.Controls.Add(this.lblNewline);
            this.titledGroup1.Controls.Add(this.lblEncoding);
            this.titledGroup1.Controls.Add(this.cbxSepChar);
            this.titledGroup1.Controls.Add(this.lblIndentation);
            this.titledGroup1.Controls.Add(this.cbxNewline);
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // cbxEncoding
            // 
            resources.ApplyResources(this.cbxEncoding, "cbxEncoding");
            this.cbxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEncoding.FormattingEnabled = true;
            this.cbxEncoding.Name = "cbxEncoding";
            // 
            // lblNewline
            // 
            resources.ApplyResources(this.lblNewline, "lblNewline");
            this.lblNewline.Name = "lblNewline";
            // 
            // lblEncoding
            // 
            resources.ApplyResources(this.lblEncoding, "lblEncoding");
            this.lblEncoding.Name = "lblEncoding";
            // 
            // cbxSepChar
            // 
            resources.ApplyResources(this.cbxSepChar, "cbxSepChar");
            this.cbxSepChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSepChar.FormattingEnabled = true;
            this.cbxSepChar.Name = "cbxSepChar";
            // 
            // lblIndentation
            // 
            resources.ApplyResources(this.lblIndentation, "lblIndentation");
            this.lblIndentation.Name = "lblIndentation";
            // 
            // cbxNewline
            // 
            resources.ApplyResources(this.cbxNewline, "cbxNewline");
            this.cbxNewline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxNewline.FormattingEnabled = true;
            this.cbxNewline.Name = "cbxNewline";
            // 
            // ConfigPageDocGenCsv
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.titledGroup1);
            this.Name = "ConfigPageDocGenCsv";
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Vector.Common.Forms.TitledGroup titledGroup1;
        private ComboBox cbxEncoding;
        private Label lblNewline;
        private Label lblEncoding;
        private ComboBox cbxSepChar;
        private Label lblIndentation;
        private ComboBox cbxNewline;

        /// <inheritdoc />
        public uint PageID => 4;

        /// <inheritdoc />
        public uint HelpID => 0;

        /// <inheritdoc />
        public bool SavePageData()
        {
            if (!this.mWasOpened)
            {
                return false;
            }

            AppSettingsProvider.Instance.DocGenCsvEncodingIndex = this.cbxEncoding.SelectedIndex;
            AppSettingsProvider.Instance.DocGenCsvNewlineIndex = this.cbxNewline.SelectedIndex;
            AppSettingsProvider.Instance.DocGenCsvSepCharIndex = this.cbxSepChar.SelectedIndex;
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
    }
}
