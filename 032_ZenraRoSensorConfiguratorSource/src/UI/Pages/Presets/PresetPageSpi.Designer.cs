using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Resources.Strings;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Presets
{
    internal class PresetPageSpi : PresetPageBase
    {
        #region Fields

        private static int _lastSelectedUseCase;

        private IContainer components;
        private TitledGroup mTitledGroup;
        private Label label5;
        private Label label3;
        private BetterComboBox mCbxUseCase;
        private TextBox mTxtDescription;

        #endregion

        #region Constructor

        public PresetPageSpi()
        {
            InitializeComponent();

            mCbxUseCase.Items.Add(LocalizedStrings.UseCase_EcuTesting);
            mCbxUseCase.Items.Add(LocalizedStrings.UseCase_SensorTesting);
            mCbxUseCase.Items.Add(LocalizedStrings.UseCase_Trace);

            var resFiles = ResourceHelper.GetResourceFiles("Resources.Presets.SPI.Basic");
            SelectedPreset.PresetResourceFile = resFiles.First();

            mTxtDescription.Text = LocalizedStrings.PresetDescriptionSpiBasic;
        }

        #endregion

        #region Methods

        private void HandleUseCaseChanged(object sender, EventArgs e)
        {
            _lastSelectedUseCase = mCbxUseCase.SelectedIndex;
            UpdatePreset();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            mCbxUseCase.SelectedIndex = _lastSelectedUseCase;
        }

        private void UpdatePreset()
        {
            var useCase = (UseCases)mCbxUseCase.SelectedIndex;
            SelectedPreset.UseCase = useCase;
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
            var resources = new ComponentResourceManager(typeof(PresetPageSpi));
            this.mTitledGroup = new TitledGroup();
            this.label5 = new Label();
            this.label3 = new Label();
            this.mCbxUseCase = new BetterComboBox();
            this.mTxtDescription = new TextBox();
            this.mTitledGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.label5);
            this.mTitledGroup.Controls.Add(this.label3);
            this.mTitledGroup.Controls.Add(this.mCbxUseCase);
            this.mTitledGroup.Controls.Add(this.mTxtDescription);
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mCbxUseCase
            // 
            resources.ApplyResources(this.mCbxUseCase, "mCbxUseCase");
            this.mCbxUseCase.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxUseCase.FormattingEnabled = true;
            this.mCbxUseCase.MaximumValue = 0L;
            this.mCbxUseCase.MinimumValue = 0L;
            this.mCbxUseCase.Name = "mCbxUseCase";
            this.mCbxUseCase.SelectedIndexChanged += new EventHandler(this.HandleUseCaseChanged);
            // 
            // mTxtDescription
            // 
            resources.ApplyResources(this.mTxtDescription, "mTxtDescription");
            this.mTxtDescription.Name = "mTxtDescription";
            this.mTxtDescription.ReadOnly = true;
            this.mTxtDescription.TabStop = false;
            // 
            // PresetPageSpi
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.mTitledGroup);
            this.Name = "PresetPageSpi";
            this.Load += new EventHandler(this.OnLoad);
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
