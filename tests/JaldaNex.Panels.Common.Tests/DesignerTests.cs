/*
 * Exercises panel controls on a Windows Forms DesignSurface as the panel designer edits them.
 * Part019.RegisterServices is called first, and the symbol provider from the service container is
 * cast to SymbolProviderService019 so that a test can set NextPick, the symbol the provider hands
 * out next. The first test drives a single-symbol control through its designer verbs: add a
 * variable, refresh, then detach. The second assigns two dropped configurations to TestGauge
 * through MultiSymbolSelectionDialog, then deletes one in the dialog's delete mode, pressing
 * private buttons through reflection. The third edits the symbol display of two selected controls
 * at once through SelectionContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using HostStart;
using HostStart.Panels019;
using JaldaNex.Panels.Common;
using JaldaNex.Panels.Design.Properties;
using Xunit;

namespace JaldaNex.Panels.Common.Tests
{
    /// <summary>
    /// A gauge with two symbol properties, of the kind the host's control library brings.
    /// </summary>
    [SupportedSymbolTypes(SymbolTypes.SystemVariable)]
    [SupportedSymbolDataTypes("Speed", SymbolDataTypes.Long | SymbolDataTypes.Double)]
    [SupportedSymbolDataTypes("Gear", SymbolDataTypes.Long | SymbolDataTypes.Double)]
    public class TestGauge : MultiSymbolPanelControl
    {
        /// <summary>
        /// The keys name the symbol properties, matching the SupportedSymbolDataTypes attributes,
        /// and each predicate returns true for any symbol; every get builds a new dictionary.
        /// </summary>
        protected override IDictionary<string, Func<Symbol, bool>> Property2OnRx
        {
            get { return new Dictionary<string, Func<Symbol, bool>> { { "Speed", symbol => true }, { "Gear", symbol => true } }; }
        }

        public override string GetSymbolPropertyDescription(string symbolPropertyName)
        {
            // The description of a symbol property is just its name.
            return symbolPropertyName;
        }
    }

    /// <summary>
    /// Panel controls on a design surface, as the panel designer edits them.
    /// </summary>
    public class DesignerTests
    {
        [Fact]
        public void DesignerVerbsAttachRefreshAndDetachTheSymbol()
        {
            ApplicationService019 application = new ApplicationService019();
            SymbolService019 symbols = Part019.RegisterServices(application, new PanelServices019());
            // The cast throws InvalidCastException unless the registered provider is a
            // SymbolProviderService019, whose NextPick the test needs to set.
            SymbolProviderService019 provider = (SymbolProviderService019)ServiceContainer.Instance().SymbolProviderService;

            using (DesignSurface surface = new DesignSurface(typeof(UserControl)))
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                // Creating the component through the host sites it on the surface, which is what
                // lets GetDesigner return its designer.
                ValueBox019 box = (ValueBox019)host.CreateComponent(typeof(ValueBox019), "SpeedBox");
                IDesigner designer = host.GetDesigner(box);
                Assert.IsType<SingleSymbolPanelControlDesigner>(designer);

                DesignerVerb[] verbs = designer.Verbs.Cast<DesignerVerb>().ToArray();
                Assert.Contains(verbs, v => v.Text == StringResources.VerbAddVariable);
                Assert.Contains(verbs, v => v.Text == StringResources.VerbAddSignal);
                // Checks the verb set: a variable and a signal may be added, a label may not.
                Assert.DoesNotContain(verbs, v => v.Text == StringResources.VerbAddLabel);

                // "Add variable": the user picks Panel019::Speed in the host's symbol explorer.
                provider.NextPick = "Panel019::Speed";
                // Single throws if no verb, or more than one, carries this text.
                verbs.Single(v => v.Text == StringResources.VerbAddVariable).Invoke();
                Assert.Equal("Panel019::Speed", box.SymbolConfiguration.QualifiedName);

                // After a refresh the same qualified name must still be set.
                verbs.Single(v => v.Text == StringResources.VerbRefresh).Invoke();
                Assert.Equal("Panel019::Speed", box.SymbolConfiguration.QualifiedName);

                // Detaching leaves the control with no configuration at all, not an empty one.
                verbs.Single(v => v.Text == StringResources.VerbDetachSymbol).Invoke();
                Assert.Null(box.SymbolConfiguration);
            }
        }

        [Fact]
        public void MultiSymbolDialogAssignsDroppedSymbolsByNameAndDeletesThem()
        {
            ApplicationService019 application = new ApplicationService019();
            SymbolService019 symbols = Part019.RegisterServices(application, new PanelServices019());
            SymbolProviderService019 provider = (SymbolProviderService019)ServiceContainer.Instance().SymbolProviderService;

            using (DesignSurface surface = new DesignSurface(typeof(UserControl)))
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                TestGauge gauge = (TestGauge)host.CreateComponent(typeof(TestGauge), "Gauge");
                // Assert.IsType returns the designer already cast, ready to pass to the dialog.
                MultiSymbolPanelControlDesigner designer = Assert.IsType<MultiSymbolPanelControlDesigner>(host.GetDesigner(gauge));

                // Two variables dropped on the gauge: each goes to the property of its name.
                List<SymbolConfiguration> dropped = new List<SymbolConfiguration> { provider.CreateConfiguration("Panel019::Gear"), provider.CreateConfiguration("Panel019::Speed") };
                // The list holds Gear before Speed, so the assertions below show that properties
                // are matched by name and not by list order.
                using (MultiSymbolSelectionDialog dialog = new MultiSymbolSelectionDialog(dropped, designer, gauge, false))
                {
                    // The OK button is a private field read through Reflect.Get; Click raises it
                    // without showing the dialog.
                    Click(Reflect.Get<Button>(dialog, "mButtonOK"));
                }
                Assert.Equal("Panel019::Speed", gauge.GetSymbolConfiguration("Speed").QualifiedName);
                Assert.Equal("Panel019::Gear", gauge.GetSymbolConfiguration("Gear").QualifiedName);

                // The delete dialog: the user deletes the gear's symbol.
                using (MultiSymbolSelectionDialog dialog = new MultiSymbolSelectionDialog(new List<SymbolConfiguration>(), designer, gauge, false, true))
                {
                    // Picks the row control of the Gear property; Single fails if the dialog lists
                    // none or several.
                    MultiSymbolPropertyControl gear = Reflect.Get<List<MultiSymbolPropertyControl>>(dialog, "mMultiSymbolPropertyControlList").Single(p => p.PropertyName == "Gear");
                    Click(Reflect.Get<Button>(gear, "mMultiSymbolPropertyButtonDelete"));
                    Click(Reflect.Get<Button>(dialog, "mButtonOK"));
                }
                // Only Gear is cleared, and the Speed assignment from the first dialog survives.
                Assert.Null(gauge.GetSymbolConfiguration("Gear"));
                Assert.Equal("Panel019::Speed", gauge.GetSymbolConfiguration("Speed").QualifiedName);
            }
        }

        [Fact]
        public void SymbolPickedForSeveralSelectedControls_IsSetOnEachOfThem()
        {
            ApplicationService019 application = new ApplicationService019();
            Part019.RegisterServices(application, new PanelServices019());
            SymbolProviderService019 provider = (SymbolProviderService019)ServiceContainer.Instance().SymbolProviderService;

            using (DesignSurface surface = new DesignSurface(typeof(UserControl)))
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                ValueBox019 first = (ValueBox019)host.CreateComponent(typeof(ValueBox019), "First");
                ValueBox019 second = (ValueBox019)host.CreateComponent(typeof(ValueBox019), "Second");
                // The property grid shows each control's symbol before the user edits it.
                Assert.NotNull(((SingleSymbolPanelControlDesigner)host.GetDesigner(first)).DesignerSymbolDisplay);
                Assert.NotNull(((SingleSymbolPanelControlDesigner)host.GetDesigner(second)).DesignerSymbolDisplay);
                // The instance is an array of both controls, as the property grid passes for a
                // multi-selection, while the property descriptor is taken from the first control
                // only.
                SelectionContext selection = new SelectionContext(host.Container, new object[] { first, second }, TypeDescriptor.GetProperties(first)["DesignerSymbolDisplay"]);

                provider.NextPick = "Panel019::Speed";
                // The editor gets no service provider and no current value; the outcome is checked
                // only on the two controls.
                new SymbolDisplay.SymbolEditor().EditValue(selection, null, null);

                // The null-conditional turns a missing configuration into a failed comparison with
                // null rather than a NullReferenceException.
                Assert.Equal("Panel019::Speed", first.SymbolConfiguration?.QualifiedName);
                Assert.Equal("Panel019::Speed", second.SymbolConfiguration?.QualifiedName);
            }
        }

        /// <summary>
        /// The property grid's context of a property shown for several selected controls.
        /// </summary>
        private class SelectionContext : ITypeDescriptorContext
        {
            public SelectionContext(IContainer container, object instance, PropertyDescriptor property)
            {
                Container = container;
                Instance = instance;
                PropertyDescriptor = property;
            }

            public IContainer Container { get; private set; }

            public object Instance { get; private set; }

            public PropertyDescriptor PropertyDescriptor { get; private set; }

            /// <summary>
            /// Every service request gets null, so the editor receives nothing from this context.
            /// </summary>
            public object GetService(Type serviceType)
            {
                return null;
            }

            /// <summary>
            /// Always returns true, so the edit is never vetoed, and OnComponentChanged sends no
            /// notification.
            /// </summary>
            public bool OnComponentChanging()
            {
                return true;
            }

            public void OnComponentChanged()
            {
            }
        }

        private static void Click(Button button)
        {
            // Button.OnClick is protected, so it is invoked through reflection with empty event
            // args; this raises Click with no visible form and no mouse input.
            typeof(Button).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }
    }
}
