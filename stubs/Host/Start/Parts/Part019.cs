// Host stand-in for part 019: a runtime panel of the panels common base. The host registers its services in the
// part's ServiceContainer, builds the panel's controls (two value boxes and a plugin gauge on Panel019::Speed, a
// display-only box on Panel019::Gear with a signal generator running on it, a box on the unknown Panel019::Brake),
// deserializes their symbols, initializes the panel, starts the measurement (which writes the gear every second)
// and shows the panel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HostStart.Panels019;
using JaldaNex.Panels.Common;
using JaldaNex.Panels.Design;
using JaldaNex.Panels.Runtime;

namespace HostStart
{
    public class Part019 : HostPart
    {
        public override string Number { get { return "019"; } }

        public override string Title { get { return "Panels common base: runtime panel"; } }

        /// <summary>
        /// Registers the host's services; returns the symbol service (variables Speed and Gear known).
        /// </summary>
        public static SymbolService019 RegisterServices(ApplicationService019 application, PanelServices019 services)
        {
            SymbolService019 symbols = new SymbolService019();
            symbols.AddVariable("Panel019::Speed", SymbolDataTypes.Double);
            symbols.AddVariable("Panel019::Gear", SymbolDataTypes.Long);
            ServiceContainer container = ServiceContainer.Instance();
            container.AddService(typeof(IApplicationService), application);
            container.AddService(typeof(IApplicationEventsService), application);
            container.AddService(typeof(ISymbolService), symbols);
            container.AddService(typeof(ISymbolProviderService), new SymbolProviderService019(symbols));
            container.AddService(typeof(IPanelSignalGeneratorService), services);
            container.AddService(typeof(IPanelAccessService), services);
            container.AddService(typeof(IApplicationSettingsService), services);
            container.AddService(typeof(IDialogService), services);
            container.AddService(typeof(IFileManagerService), services);
            container.AddService(typeof(IPanelControlService), services);
            container.AddService(typeof(IOutputWindowService), services);
            return symbols;
        }

        /// <summary>
        /// Builds the panel as the host loads it from its file: controls, their deserialized properties, Initialize.
        /// </summary>
        public static JaldaNex.Panels.Runtime.Panel LoadPanel(string panelFile, out IList<GeneralError> errors)
        {
            JaldaNex.Panels.Runtime.Panel panel = new JaldaNex.Panels.Runtime.Panel();
            panel.Size = new Size(420, 220);
            panel.Deserialize(Component("BackColor", "AliceBlue"));

            panel.Controls.Add(Place(new ValueBox019(), "SpeedBox", 20, 20, Component("SymbolConfiguration", "5;16;Panel019;;;Speed;2;;;-1;;;")));
            panel.Controls.Add(Place(new ValueBox019(), "SpeedBox2", 20, 60, Component("SymbolConfiguration", "5;16;Panel019;;;Speed;2;;;-1;;;")));
            panel.Controls.Add(Place(new ValueBox019(), "GearBox", 20, 120, Component("SymbolConfiguration", "5;16;Panel019;;;Gear;1;;;-1;;;", "DisplayOnly", "True")));
            panel.Controls.Add(Place(new ValueBox019(), "BrakeBox", 20, 170, Component("SymbolConfiguration", "5;16;Panel019;;;Brake;2;;;-1;;;")));
            panel.Controls.Add(Place(new PluginPanelControl(), "SpeedGauge", 200, 20, Component("SymbolConfiguration", "5;16;Panel019;;;Speed;2;;;-1;;;",
                "PluginControlLibName", "HostStart.exe", "PluginControlName", "GaugePlugin019", "Size", "160, 48")));

            errors = new List<GeneralError>();
            panel.Initialize(panelFile, ref errors);
            panel.DisplayErrorProvider();
            // The host's option: show that a value has not been set yet.
            panel.ShowValueNotSetIndicators = true;
            return panel;
        }

        public override int Start(string[] args)
        {
            ApplicationService019 application = new ApplicationService019();
            PanelServices019 services = new PanelServices019();
            SymbolService019 symbols = RegisterServices(application, services);

            string panelFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Panel019.xvp");
            IList<GeneralError> errors;
            JaldaNex.Panels.Runtime.Panel panel = LoadPanel(panelFile, out errors);
            foreach (GeneralError error in errors)
            {
                Console.WriteLine(error);
            }

            Form form = new Form();
            form.Text = Title;
            form.ClientSize = new Size(440, 240);
            panel.Location = new Point(10, 10);
            form.Controls.Add(panel);

            // The measurement writes the gear once a second; a signal generator drives it.
            Timer measurement = new Timer();
            measurement.Interval = 1000;
            int gear = 0;
            measurement.Tick += delegate
            {
                gear = gear % 6 + 1;
                symbols.SetValue("Panel019::Gear", gear);
            };
            form.Shown += delegate
            {
                application.StartMeasurement();
                panel.ShowSignalGeneratorsInPanel = true;
                panel.AddOrUpdateSignalGeneratorController((ISymbolControl)panel.Controls["GearBox"], "Panel019::Gear", 1, SignalGeneratorState.Started);
                measurement.Start();
            };
            form.FormClosing += delegate
            {
                measurement.Stop();
                application.StopMeasurement();
                panel.Deinitialize();
            };
            Application.Run(form);
            return 0;
        }

        private static Control Place(Control control, string name, int x, int y, SerializationComponent component)
        {
            control.Name = name;
            control.Location = new Point(x, y);
            ((ISerializableControl)control).Deserialize(component);
            return control;
        }

        private static SerializationComponent Component(params string[] namesAndValues)
        {
            SerializationComponent component = new SerializationComponent(new Version(1, 0));
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                component.Properties.Add(new SerializationProperty(namesAndValues[i], namesAndValues[i + 1]));
            }
            return component;
        }
    }
}
