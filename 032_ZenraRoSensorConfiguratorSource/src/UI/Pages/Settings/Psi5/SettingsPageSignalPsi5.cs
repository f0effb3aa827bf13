/*
 * A settings page edits a PSI5 signal configuration in place through two-way bindings, each
 * pairing a control with a setter and a getter on the shared config object. The constructor fills
 * the data-region list, registers the bindings, hooks their change event, attaches tooltips and
 * then syncs the controls from the config. On each reported change the page refreshes the message
 * ID state and the navigation tree when the data region changed, then recomputes the allowed
 * initial value range from length, signedness, factor and offset. A lock flag keeps the page's own
 * control updates from re-entering that handler.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Vector.Common.Forms;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Resources.Images;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Psi5
{
    internal sealed class SettingsPageSignalPsi5 : SettingsPageBase
    {
        #region Private

        /// <summary>
        /// Holds every control-to-config binding; its SettingChanged event is the only path by
        /// which user edits reach this page's logic.
        /// </summary>
        private readonly DataBindingManager mBindings;
        /// <summary>
        /// The configuration being edited; every binding setter writes straight into it, so changes
        /// apply without a separate save step.
        /// </summary>
        private readonly Psi5SignalConfig mCfg;
        /// <summary>
        /// Set only while RecomputeDefaultValueRange runs, so change events raised during that
        /// update are ignored.
        /// </summary>
        private bool mUpdateLock;

        #endregion

		
        #region Constructor

        public SettingsPageSignalPsi5(Psi5SignalConfig cfg)
        {
			InitializeComponent();

            // Init attributes
           
            mBindings = new DataBindingManager();
            mCfg = cfg;

            // Superclass PropertyView
            HelpPage = HelpPages.Psi5Signal;

            // The entries are added before the binding is created and before RefreshGuiSettings
            // runs, so the combo box already holds its items when the config value is first shown.
            mCbxDataRegion.Items.Add(LocalizedStrings.FrameControlRegion);
            mCbxDataRegion.Items.Add(LocalizedStrings.DataRegionStatus);
            mCbxDataRegion.Items.Add(LocalizedStrings.DataRegionB);
            mCbxDataRegion.Items.Add(LocalizedStrings.DataRegionA);
            mCbxDataRegion.Items.Add(LocalizedStrings.SerialMessage);

            #region Data Bindings

            // ComboBoxes
            mBindings.AddDataBinding(new DataBinding<Psi5SignalTransmissionTypes>(mCbxDataRegion, value => mCfg.TransmissionType = value, () => mCfg.TransmissionType));

            // NumericUpDowns
            mBindings.AddDataBinding(new DataBinding<double>(mNumFactor, value => mCfg.Scaling.Factor = value, () => mCfg.Scaling.Factor));
            mBindings.AddDataBinding(new DataBinding<double>(mNumOffset, value => mCfg.Scaling.Offset = value, () => mCfg.Scaling.Offset));

            // TextBoxes
            mBindings.AddDataBinding(new DataBinding<string>(mTxtUnit, value => mCfg.Scaling.Unit = value, () => mCfg.Scaling.Unit));
			// The designer limits length to 1..24 and offset to 0..23, which keeps the int cast of
			// Length in RecomputeDefaultValueRange in range.
			mBindings.AddDataBinding(new DataBinding<uint>(mNumLayoutLength, value => mCfg.Length = value, () => mCfg.Length));
			mBindings.AddDataBinding(new DataBinding<uint>(mNumLayoutOffset, value => mCfg.Offset = value, () => mCfg.Offset));

            mBindings.AddDataBinding(new DataBinding<uint>(mNumMessageId, value => mCfg.SerialMessageId = value, () => mCfg.SerialMessageId));

			mBindings.AddDataBinding(new DataBinding<bool>(mChkSigned, value => mCfg.IsSigned = value, () => mCfg.IsSigned));
			mBindings.AddDataBinding(new DataBinding<double>(mNumInitValue, value => mCfg.InitialValue = value, () => mCfg.InitialValue));

            mBindings.SettingChanged += OnBindingsSettingChanged;

            #endregion

            #region Tooltips
            ToolTipManager.CreateToolTip(mCbxDataRegion, Tooltips.SettingsPageSignalPsi5_mCbxDataRegion, Tooltips.SettingsPageSignalPsi5_mCbxDataRegion_title, null);
            ToolTipManager.CreateToolTip(mNumFactor, Tooltips.SettingsPageSignalPsi5_mNumFactor, Tooltips.SettingsPageSignalPsi5_mNumFactor_title, null);
            ToolTipManager.CreateToolTip(mNumOffset, Tooltips.SettingsPageSignalPsi5_mNumOffset, Tooltips.SettingsPageSignalPsi5_mNumOffset_title, null);
            ToolTipManager.CreateToolTip(mTxtUnit, Tooltips.SettingsPageSignalPsi5_mTxtUnit, Tooltips.SettingsPageSignalPsi5_mTxtUnit_title, null);
			ToolTipManager.CreateToolTip(mNumLayoutLength, Tooltips.SettingsPageSignalPsi5_mNumLayoutLength, Tooltips.SettingsPageSignalPsi5_mNumLayoutLength_title, null);
			ToolTipManager.CreateToolTip(mNumLayoutOffset, Tooltips.SettingsPageSignalPsi5_mNumLayoutOffset, Tooltips.SettingsPageSignalPsi5_mNumLayoutOffset_title, null);
            ToolTipManager.CreateToolTip(mNumMessageId, Tooltips.SettingsPageSignalPsi5_mNumMessageId, Tooltips.SettingsPageSignalPsi5_mNumMessageId_title, null);
            ToolTipManager.CreateToolTip(mChkSigned, Tooltips.SettingsPageSignalPsi5_mChkSigned, Tooltips.SettingsPageSignalPsi5_mChkSigned_title, null);
			ToolTipManager.CreateToolTip(mNumInitValue, Tooltips.SettingsPageSignalPsi5_mNumInitValue, Tooltips.SettingsPageSignalPsi5_mNumInitValue_title, null);
            #endregion

            // Sync gui
            RefreshGuiSettings();
        }

        private void OnBindingsSettingChanged(Control control)
        {
            // Changing mNumInitValue's bounds can make NumericUpDown clamp its value and raise
            // ValueChanged; if the binding reports that, the lock stops a nested recompute.
            if (mUpdateLock)
                return;

            // Refresh navigation tree
            if (control == mCbxDataRegion){
                UpdateNumericOverlays();

                // SettingsPageService is checked for null because the page can run without one.
                if(SettingsPageService != null)
                    SettingsPageService.RefreshNavigationTree();
            }

            // Runs after any binding change, including ones such as the unit text that do not
            // affect the range.
            RecomputeDefaultValueRange();
        }

        private void RecomputeDefaultValueRange()
        {
            mUpdateLock = true;

            double min;
            double max;
            Utils.ComputeMinAndMaxValues((int)mCfg.Length, mCfg.IsSigned, mCfg.Scaling.Factor, mCfg.Scaling.Offset, out min, out max);

            // NumericUpDown clamps its displayed value when its bounds move, so the control stays
            // in range even though the config is corrected separately below.
            mNumInitValue.Maximum = (decimal)max;
            mNumInitValue.Minimum = (decimal)min;

            // Clamps the stored value directly on the config; for example, a range of -10..10
            // turns an initial value of 25 into 10.
            if (mCfg.InitialValue > max){
                mCfg.InitialValue = max;
            }
            if (mCfg.InitialValue < min){
                mCfg.InitialValue = min;
            }

            mUpdateLock = false;
        }

        #endregion

        #region Public

        /// <summary>
        /// Sync gui with node configuration.
        /// </summary>
        public override void RefreshGuiSettings()
        {
            // The initial value's range is set from the config before the controls are loaded.
            RecomputeDefaultValueRange();
            mBindings.RefreshGuiSettings();
            UpdateNumericOverlays();
        }

        #endregion

        private void UpdateNumericOverlays()
        {
            // The message ID is editable only for the serial message transmission type; otherwise
            // the control is disabled and shows the localized not-used overlay, with an empty
            // overlay while enabled.
            mNumMessageId.Enabled = mCfg.TransmissionType == Psi5SignalTransmissionTypes.SerialMessage;
            mNumMessageId.OverlayText = mNumMessageId.Enabled ? "" : LocalizedStrings.NotUsed;
        }


        #region auto generated

        private IContainer components;
        private TitledGroup mTitledGroup;
        private Label label1;
        private ComboBox mCbxDataRegion;
        private TextBox mTxtUnit;
        private Label label6;
        private Label label5;
        private NumericUpDown mNumOffset;
        private Label label4;
        private NumericUpDown mNumFactor;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label9;
        /// <summary>
        /// Overlay control whose OverlayText is switched by UpdateNumericOverlays.
        /// </summary>
        private OverlayNumericUpDown mNumMessageId;
        private Label label7;
        private Label label3;
        private Label label8;
        private NumericUpDown mNumLayoutLength;
        private NumericUpDown mNumLayoutOffset;
        private Label label10;
        private CheckBox mChkSigned;
        private TitledGroup mTitledGroupSimulationSettings1;
        private NumericUpDown mNumInitValue;
        private Label label2;

        /// <summary>
        /// The components container is disposed only on explicit disposal and only if the designer
        /// created one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; layout is suspended and numeric controls are wrapped in
        /// BeginInit/EndInit so their properties apply together. Factor and offset allow ±100000
        /// with eight decimals, and the negative minimums come from the sign bit in the last array
        /// element. The initial value's ±100000 bounds are replaced at runtime by
        /// RecomputeDefaultValueRange.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPageSignalPsi5));
            this.mTitledGroup = new TitledGroup();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox1 = new GroupBox();
            this.mChkSigned = new CheckBox();
            this.label9 = new Label();
            this.mNumMessageId = new OverlayNumericUpDown();
            this.label7 = new Label();
            this.label3 = new Label();
            this.label8 = new Label();
            this.mNumLayoutLength = new NumericUpDown();
            this.mNumLayoutOffset = new NumericUpDown();
            this.label10 = new Label();
            this.label1 = new Label();
            this.mCbxDataRegion = new ComboBox();
            this.groupBox2 = new GroupBox();
            this.label4 = new Label();
            this.mNumFactor = new NumericUpDown();
            this.mTxtUnit = new TextBox();
            this.mNumOffset = new NumericUpDown();
            this.label6 = new Label();
            this.label5 = new Label();
            this.mTitledGroupSimulationSettings1 = new TitledGroup();
            this.mNumInitValue = new NumericUpDown();
            this.label2 = new Label();
            this.mTitledGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.mNumMessageId)).BeginInit();
            ((ISupportInitialize)(this.mNumLayoutLength)).BeginInit();
            ((ISupportInitialize)(this.mNumLayoutOffset)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.mNumFactor)).BeginInit();
            ((ISupportInitialize)(this.mNumOffset)).BeginInit();
            this.mTitledGroupSimulationSettings1.SuspendLayout();
            ((ISupportInitialize)(this.mNumInitValue)).BeginInit();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mChkSigned);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.mNumMessageId);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.mNumLayoutLength);
            this.groupBox1.Controls.Add(this.mNumLayoutOffset);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.mCbxDataRegion);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mChkSigned
            // 
            resources.ApplyResources(this.mChkSigned, "mChkSigned");
            this.mChkSigned.Name = "mChkSigned";
            this.mChkSigned.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // mNumMessageId
            // 
            resources.ApplyResources(this.mNumMessageId, "mNumMessageId");
            this.mNumMessageId.Maximum = new decimal(new int[] {
            int.MaxValue,
            0,
            0,
            0});
            this.mNumMessageId.Name = "mNumMessageId";
            this.mNumMessageId.OverlayText = null;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // mNumLayoutLength
            // 
            resources.ApplyResources(this.mNumLayoutLength, "mNumLayoutLength");
            this.mNumLayoutLength.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.mNumLayoutLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumLayoutLength.Name = "mNumLayoutLength";
            this.mNumLayoutLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // mNumLayoutOffset
            // 
            resources.ApplyResources(this.mNumLayoutOffset, "mNumLayoutOffset");
            this.mNumLayoutOffset.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.mNumLayoutOffset.Name = "mNumLayoutOffset";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mCbxDataRegion
            // 
            resources.ApplyResources(this.mCbxDataRegion, "mCbxDataRegion");
            this.mCbxDataRegion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxDataRegion.FormattingEnabled = true;
            this.mCbxDataRegion.Name = "mCbxDataRegion";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.mNumFactor);
            this.groupBox2.Controls.Add(this.mTxtUnit);
            this.groupBox2.Controls.Add(this.mNumOffset);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mNumFactor
            // 
            resources.ApplyResources(this.mNumFactor, "mNumFactor");
            this.mNumFactor.DecimalPlaces = 8;
            this.mNumFactor.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mNumFactor.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            int.MinValue});
            this.mNumFactor.Name = "mNumFactor";
            // 
            // mTxtUnit
            // 
            resources.ApplyResources(this.mTxtUnit, "mTxtUnit");
            this.mTxtUnit.Name = "mTxtUnit";
            // 
            // mNumOffset
            // 
            resources.ApplyResources(this.mNumOffset, "mNumOffset");
            this.mNumOffset.DecimalPlaces = 8;
            this.mNumOffset.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mNumOffset.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            int.MinValue});
            this.mNumOffset.Name = "mNumOffset";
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
            // mTitledGroupSimulationSettings1
            // 
            this.mTitledGroupSimulationSettings1.AutoSizeGroup = true;
            this.mTitledGroupSimulationSettings1.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupSimulationSettings1.Controls.Add(this.mNumInitValue);
            this.mTitledGroupSimulationSettings1.Controls.Add(this.label2);
            resources.ApplyResources(this.mTitledGroupSimulationSettings1, "mTitledGroupSimulationSettings1");
            this.mTitledGroupSimulationSettings1.Image = Images.modeOffline;
            this.mTitledGroupSimulationSettings1.Name = "mTitledGroupSimulationSettings1";
            // 
            // mNumInitValue
            // 
            this.mNumInitValue.DecimalPlaces = 3;
            resources.ApplyResources(this.mNumInitValue, "mNumInitValue");
            this.mNumInitValue.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mNumInitValue.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            int.MinValue});
            this.mNumInitValue.Name = "mNumInitValue";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SettingsPageSignalPsi5
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupSimulationSettings1);
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageSignalPsi5";
            this.mTitledGroup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.mNumMessageId)).EndInit();
            ((ISupportInitialize)(this.mNumLayoutLength)).EndInit();
            ((ISupportInitialize)(this.mNumLayoutOffset)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.mNumFactor)).EndInit();
            ((ISupportInitialize)(this.mNumOffset)).EndInit();
            this.mTitledGroupSimulationSettings1.ResumeLayout(false);
            this.mTitledGroupSimulationSettings1.PerformLayout();
            ((ISupportInitialize)(this.mNumInitValue)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
