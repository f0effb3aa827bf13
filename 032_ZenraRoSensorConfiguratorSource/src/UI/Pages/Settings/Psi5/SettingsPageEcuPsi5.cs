/*
 * A settings page that binds eight numeric fields to a Psi5EcuConfig and redraws a sync pulse
 * diagram whenever one of them changes. The constructor builds the controls first and then
 * registers one binding per field, with a setter and a getter on the config. It then hooks
 * SettingChanged to the redraw and attaches the tooltips. RefreshGuiSettings, called last and
 * callable again later, loads every field from the config and draws the pulse.
 */
using System;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using Vector.Common.Forms;
using Strings = ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Psi5
{
    /// <summary>
    /// Simulated configuration of a PSI5 ECU: supply voltage, sync pulse and send current trigger
    /// level, with a drawing of the sync pulse.
    /// </summary>
    internal class SettingsPageEcuPsi5 : SettingsPageBase
    {
        /// <summary>
        /// Holds every control-to-config binding; its SettingChanged event drives the redraw.
        /// </summary>
        private readonly DataBindingManager mBindings;
        /// <summary>
        /// The binding lambdas read and write this object directly.
        /// </summary>
        private readonly Psi5EcuConfig mCfg;

        private TitledGroup mTitledGroupSimulationSettings;
        private TableLayoutPanel mTable;
        private NumericUpDown mNumSupplyVoltage;
        private NumericUpDown mNumSyncHighVoltage;
        private NumericUpDown mNumLongDuration;
        private NumericUpDown mNumShortDuration;
        private NumericUpDown mNumRiseTime;
        private NumericUpDown mNumFallTime;
        private NumericUpDown mNumEcuDelay;
        private NumericUpDown mNumSendCurrentTriggerLevel;
        private VectorCanvas mVectorCanvas;

        public SettingsPageEcuPsi5(Psi5EcuConfig cfg)
        {
            // Must come first, because the bindings below need the NumericUpDown fields it
            // creates.
            InitializeComponent();
            mBindings = new DataBindingManager();
            mCfg = cfg;
            HelpPage = HelpPages.Psi5Ecu;

            // uint values are bound to fields with no decimal places and double values to fields
            // with decimals; the start delay allows one place.
            mBindings.AddDataBinding(new DataBinding<double>(mNumSupplyVoltage, value => mCfg.SupplyVoltageV = value, () => mCfg.SupplyVoltageV));
            mBindings.AddDataBinding(new DataBinding<double>(mNumSyncHighVoltage, value => mCfg.SyncHighVoltageV = value, () => mCfg.SyncHighVoltageV));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumLongDuration, value => mCfg.SyncLongDurationUs = value, () => mCfg.SyncLongDurationUs));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumShortDuration, value => mCfg.SyncShortDurationUs = value, () => mCfg.SyncShortDurationUs));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumRiseTime, value => mCfg.SyncRiseTimeUs = value, () => mCfg.SyncRiseTimeUs));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumFallTime, value => mCfg.SyncFallTimeUs = value, () => mCfg.SyncFallTimeUs));
            mBindings.AddDataBinding(new DataBinding<double>(mNumEcuDelay, value => mCfg.StartDelayMs = value, () => mCfg.StartDelayMs));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumSendCurrentTriggerLevel, value => mCfg.SendCurrentTriggerLevelMa = value, () => mCfg.SendCurrentTriggerLevelMa));
            // A change to any bound field rebuilds the whole drawing; the control argument is not
            // used.
            mBindings.SettingChanged += control => RecreateSyncPulseDrawing();

            ToolTipManager.CreateToolTip(mNumSupplyVoltage, Strings.Tooltips.SettingsPageEcuPsi5_mNumSupplyVoltage, Strings.Tooltips.SettingsPageEcuPsi5_mNumSupplyVoltage_title, null);
            ToolTipManager.CreateToolTip(mNumSyncHighVoltage, Strings.Tooltips.SettingsPageEcuPsi5_mNumSyncHighVoltage, Strings.Tooltips.SettingsPageEcuPsi5_mNumSyncHighVoltage_title, null);
            ToolTipManager.CreateToolTip(mNumShortDuration, Strings.Tooltips.SettingsPageEcuPsi5_mNumShortDuration, Strings.Tooltips.SettingsPageEcuPsi5_mNumShortDuration_title, null);
            ToolTipManager.CreateToolTip(mNumRiseTime, Strings.Tooltips.SettingsPageEcuPsi5_mNumRiseTime, Strings.Tooltips.SettingsPageEcuPsi5_mNumRiseTime_title, null);
            ToolTipManager.CreateToolTip(mNumFallTime, Strings.Tooltips.SettingsPageEcuPsi5_mNumFallTime, Strings.Tooltips.SettingsPageEcuPsi5_mNumFallTime_title, null);
            ToolTipManager.CreateToolTip(mNumEcuDelay, Strings.Tooltips.SettingsPageEcuPsi5_mNumEcuDelay, Strings.Tooltips.SettingsPageEcuPsi5_mNumEcuDelay_title, null);
            ToolTipManager.CreateToolTip(mNumSendCurrentTriggerLevel, Strings.Tooltips.SettingsPageEcuPsi5_mNumSendCurrentTriggerLevel, Strings.Tooltips.SettingsPageEcuPsi5_mNumSendCurrentTriggerLevel_title, null);

            // Called last so that every binding exists when the fields are loaded and the first
            // pulse is drawn.
            RefreshGuiSettings();
        }

        /// <summary>
        /// Sealed since the constructor calls it before any subclass is built.
        /// </summary>
        public sealed override void RefreshGuiSettings()
        {
            // Reloads every field from mCfg, then draws from the same config.
            mBindings.RefreshGuiSettings();
            RecreateSyncPulseDrawing();
        }

        /// <summary>
        /// Draws the sync pulse from the current settings.
        /// </summary>
        private void RecreateSyncPulseDrawing()
        {
            // A new drawing object is built from the config each time, and the canvas is told its
            // source changed so that it redraws.
            mVectorCanvas.DrawingDataSource = new Psi5SyncPulseDrawing(mCfg);
            mVectorCanvas.HandleDrawingDataSourceChanged();
        }

        /// <summary>
        /// Adds a label and a field as the next two cells of the two-column table, so the rows
        /// appear in call order; the minimum stays at the NumericUpDown default of 0.
        /// </summary>
        private NumericUpDown AddRow(string label, decimal maximum, int decimalPlaces)
        {
            var num = new NumericUpDown { Maximum = maximum, DecimalPlaces = decimalPlaces, Width = 120 };
            if (decimalPlaces > 0)
            {
                // One step of the last decimal place: 2 places give 0.01 and 1 place gives 0.1;
                // with 0 places the default step of 1 is kept.
                num.Increment = (decimal)Math.Pow(10, -decimalPlaces);
            }
            // The label is added before the field, so it lands in the left column.
            mTable.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            mTable.Controls.Add(num);
            return num;
        }

        /// <summary>
        /// Both the canvas and the table dock Top; WinForms docks the control added last first, so
        /// the table sits above the canvas. SuspendLayout keeps layout from running while the rows
        /// are added.
        /// </summary>
        private void InitializeComponent()
        {
            mTitledGroupSimulationSettings = new TitledGroup();
            mTable = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top };
            SuspendLayout();
            mNumSupplyVoltage = AddRow("SupplyVoltageV", 30, 2);
            mNumSyncHighVoltage = AddRow("SyncHighVoltageV", 30, 2);
            mNumLongDuration = AddRow("SyncLongDurationUs", 10000, 0);
            mNumShortDuration = AddRow("SyncShortDurationUs", 10000, 0);
            mNumRiseTime = AddRow("SyncRiseTimeUs", 10000, 0);
            mNumFallTime = AddRow("SyncFallTimeUs", 10000, 0);
            mNumEcuDelay = AddRow("StartDelayMs", 100000, 1);
            mNumSendCurrentTriggerLevel = AddRow("SendCurrentTriggerLevelMa", 1000, 0);
            mVectorCanvas = new VectorCanvas { Dock = DockStyle.Top, Height = 160, CanvasWidth = 150F, CanvasHeight = 105F, Name = "mVectorCanvas" };
            mTitledGroupSimulationSettings.AutoSizeGroup = true;
            mTitledGroupSimulationSettings.BackColor = System.Drawing.SystemColors.Window;
            mTitledGroupSimulationSettings.Dock = DockStyle.Top;
            // The table docks at the top of the group's display area, which starts below the title band.
            mTitledGroupSimulationSettings.Padding = new Padding(0, 27, 0, 0);
            mTitledGroupSimulationSettings.Name = "mTitledGroupSimulationSettings";
            mTitledGroupSimulationSettings.Text = "Psi5Ecu";
            mTitledGroupSimulationSettings.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
            mTitledGroupSimulationSettings.Controls.Add(mVectorCanvas);
            mTitledGroupSimulationSettings.Controls.Add(mTable);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(mTitledGroupSimulationSettings);
            Name = "SettingsPageEcuPsi5";
            ResumeLayout(false);
        }
    }
}
