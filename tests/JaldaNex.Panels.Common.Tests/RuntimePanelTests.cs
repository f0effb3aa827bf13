/*
 * Tests a runtime panel that Part019.LoadPanel loads from the panel file, built afresh for every
 * test in the constructor and deinitialized in Dispose. The constructor registers the services,
 * loads the panel together with its load errors, creates the control, and points
 * PluginControlLibName at the GaugePlugin019 assembly when the gauge has no plugin loaded. Tests
 * find controls by name through Control<T> and reach private members through reflection: the
 * plugin's exchange object and an error provider. They cover symbol errors, the value-not-set
 * indicator, pending state, signal-generator icons, values shared between controls on one
 * variable, plugin loading, loading while the GUI is locked, and controls without a symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HostStart;
using HostStart.Panels019;
using JaldaNex.Panels.Common;
using JaldaNex.Panels.Design;
using Xunit;

// Windows Forms and the part's service container are shared: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JaldaNex.Panels.Common.Tests
{
    /// <summary>
    /// The runtime panel as the host stand-in loads it (Part019): value boxes and a plugin gauge on
    /// Panel019::Speed, a display-only box on Panel019::Gear, a box on the unknown Panel019::Brake.
    /// </summary>
    public class RuntimePanelTests : IDisposable
    {
        private readonly ApplicationService019 mApplication = new ApplicationService019();
        private readonly PanelServices019 mServices = new PanelServices019();
        /// <summary>
        /// Returned by RegisterServices; tests use it to set symbol values.
        /// </summary>
        private readonly SymbolService019 mSymbols;
        private readonly JaldaNex.Panels.Runtime.Panel mPanel;
        /// <summary>
        /// Filled by LoadPanel with the errors of loading the panel.
        /// </summary>
        private readonly IList<GeneralError> mErrors;

        public RuntimePanelTests()
        {
            mSymbols = Part019.RegisterServices(mApplication, mServices);
            mPanel = Part019.LoadPanel("/tmp/Panel019/Panel019.xvp", out mErrors);
            mPanel.CreateControl();
            // The host finds plugin libraries beside its program; under the test runner the library is named in full.
            PluginPanelControl gauge = Control<PluginPanelControl>("SpeedGauge");
            if (gauge.PanelControlPlugin == null)
            {
                // Assigning the full path gives the gauge its plugin;
                // PluginControlIsLoadedByNameAndListsItsProperties checks the result.
                gauge.PluginControlLibName = typeof(GaugePlugin019).Assembly.Location;
            }
        }

        public void Dispose()
        {
            mPanel.Deinitialize();
        }

        private T Control<T>(string name) where T : Control
        {
            // A wrong type throws InvalidCastException, while an unknown name yields null, since
            // casting null succeeds.
            return (T)mPanel.Controls[name];
        }

        [Fact]
        public void PanelShowsErrorsValueNotSetPendingStateAndGeneratorIcons()
        {
            // The unknown symbol gives a symbol error and a disabled control.
            SymbolError error = Assert.IsType<SymbolError>(Assert.Single(mErrors));
            Assert.Equal("Panel019::Brake", error.SymbolConfiguration.QualifiedName);
            Assert.False(Control<ValueBox019>("BrakeBox").Enabled);
            Assert.True(Control<ValueBox019>("SpeedBox").Enabled);

            // Measurement start: no value yet, the indicator shows; a value removes it.
            mApplication.StartMeasurement();
            Assert.True(Control<ValueBox019>("GearBox").ValueNotSetProviderShown);
            mSymbols.SetValue("Panel019::Gear", 4);
            Assert.False(Control<ValueBox019>("GearBox").ValueNotSetProviderShown);

            mPanel.SetPendingState(Control<ValueBox019>("SpeedBox"), true);
            // The message is read from the panel's private ErrorProvider m_PendingStateProvider.
            Assert.Equal("Signal value not yet sent!", ErrorText(mPanel, "m_PendingStateProvider", Control<ValueBox019>("SpeedBox")));

            mPanel.ShowSignalGeneratorsInPanel = true;
            // Id 7 ties the icon to this generator, which is reported as Started.
            ISignalGeneratorStateController generator = mPanel.AddOrUpdateSignalGeneratorController(Control<ValueBox019>("GearBox"), "Panel019::Gear", 7, SignalGeneratorState.Started);
            SigGeneratorOverlayIcon icon = Assert.IsType<SigGeneratorOverlayIcon>(generator);
            Assert.Same(mPanel, icon.Parent);
            Assert.Equal(new[] { 7 }, generator.UniqueIds_ReadOnly);
            // Removing with the same id detaches the icon from the panel, which leaves its Parent
            // null.
            mPanel.RemoveSignalGeneratorController(generator, 7);
            Assert.Null(icon.Parent);
        }

        [Fact]
        public void ValueSentByOneControlReachesTheOthersOnTheSameVariable()
        {
            // SpeedBox, SpeedBox2 and the gauge all use Panel019::Speed, so the sent 42.5 must
            // show on the other two.
            Assert.True(Control<ValueBox019>("SpeedBox").SendText("42.5"));

            Assert.Equal("42.5", Control<ValueBox019>("SpeedBox2").DisplayedText);
            PluginPanelControl gauge = Control<PluginPanelControl>("SpeedGauge");
            Assert.Equal("42.5", ((GaugePlugin019)gauge.PanelControlPlugin).ShownText);

            // A display-only control sends nothing.
            Assert.False(Control<ValueBox019>("GearBox").SendText("3"));
        }

        [Fact]
        public void PluginControlIsLoadedByNameAndListsItsProperties()
        {
            PluginPanelControl gauge = Control<PluginPanelControl>("SpeedGauge");

            GaugePlugin019 plugin = Assert.IsType<GaugePlugin019>(gauge.PanelControlPlugin);
            Assert.Contains(plugin.ExternalControl, gauge.Controls.Cast<Control>());
            Assert.Contains("Maximum", gauge.SupportedProperties);

            // The plugin sends what its user sets, through the panel control's symbol.
            IExchange(gauge).DoubleValue = 99;
            Assert.Equal("99", Control<ValueBox019>("SpeedBox").DisplayedText);
        }

        [Fact]
        public void PanelLoadedWhileTheGuiIsLocked_IsInitializedWhenTheLockEnds()
        {
            mApplication.LockGui();
            IList<GeneralError> errors;
            JaldaNex.Panels.Runtime.Panel panel = Part019.LoadPanel("/tmp/Panel019/Panel019.xvp", out errors);
            try
            {
                // The constructor's load reported the Brake error, but a load under the lock
                // reports none, so the symbol check waits for the unlock.
                Assert.Empty(errors);
                mApplication.UnlockGui();

                // After the unlock the panel is initialized: BrakeBox is disabled and SpeedBox can
                // send.
                Assert.False(((ValueBox019)panel.Controls["BrakeBox"]).Enabled);
                Assert.True(((ValueBox019)panel.Controls["SpeedBox"]).SendText("12"));
            }
            finally
            {
                // This second panel is not the one Dispose handles, so it is deinitialized here.
                panel.Deinitialize();
            }
        }

        [Fact]
        public void ControlWithoutASymbol_StaysEnabled()
        {
            JaldaNex.Panels.Runtime.Panel panel = new JaldaNex.Panels.Runtime.Panel();
            ValueBox019 box = new ValueBox019();
            panel.Controls.Add(box);
            IList<GeneralError> errors = new List<GeneralError>();
            // The box has no SymbolConfiguration, so there is nothing to resolve and nothing to
            // disable it for.
            panel.Initialize("/tmp/Panel019/Panel019.xvp", ref errors);

            Assert.True(box.Enabled);
            panel.Deinitialize();
        }

        private static Vector.PanelControlPlugin.IExchangeSymbolValue IExchange(PluginPanelControl gauge)
        {
            // If the private field is missing, GetField returns null and the call throws
            // NullReferenceException.
            return (Vector.PanelControlPlugin.IExchangeSymbolValue)typeof(PluginPanelControl)
                .GetField("mExchangeSymbolValue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(gauge);
        }

        private static string ErrorText(object owner, string providerField, Control control)
        {
            ErrorProvider provider = (ErrorProvider)owner.GetType().GetField(providerField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
            // Returns the error text the provider holds for that control.
            return provider.GetError(control);
        }
    }
}
