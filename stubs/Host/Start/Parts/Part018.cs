// Host stand-in for part 018: the offline mode window. The host creates the component with its application object (or
// loads it from the configuration file named on the command line), completes it with its offline mode proxy, its
// offline targets and its source handlers, shows its control and, on close, saves the component with the proxy's
// settings to that file (or a temporary one), cleans it up and loads it back, as the host does with a configuration. With -m the host runs a
// measurement while the window is open (editing is locked).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HostStart.Offline018;
using JaldaNex.OfflineMode.GUI;

namespace HostStart.Parts
{
    public class Part018 : HostPart
    {
        public override string Number
        {
            get { return "018"; }
        }

        public override string Title
        {
            get { return "Offline mode window ([configuration file] [-m])"; }
        }

        public override int Start(string[] args)
        {
            bool measure = Array.IndexOf(args, "-m") >= 0;
            string configurationFile = Array.Find(args, arg => arg != "-m") ?? Path.Combine(Path.GetTempPath(), "HostStart018.cfg");

            ComponentWrapper component = args.Length > 0 && File.Exists(configurationFile)
                ? Load(configurationFile)
                : new ComponentWrapper(new OfflineApplication018());
            Complete(component);

            Form form = CreateWindow("Host - Offline mode", 1000, 650, component.Control);
            component.Modified += delegate { Console.WriteLine("Offline mode configuration modified"); };
            if (measure)
            {
                form.Shown += delegate
                {
                    component.InitMeasurement();
                    component.StartMeasurement();
                };
                form.FormClosing += delegate
                {
                    component.StopMeasurement();
                    component.EndMeasurement();
                };
            }
            Application.Run(form);

            Save(component, configurationFile);
            component.CleanUp();
            component.Dispose();

            ComponentWrapper reloaded = Load(configurationFile);
            Complete(reloaded);
            Console.WriteLine("Offline mode saved to {0} and loaded back: {1} sources, time range {2}, {3} channel mappings, break {4}",
                configurationFile, reloaded.GetOfflineSourceRootGroup().OfflineSources.Count(), reloaded.GetTimeRangeModeProvider().TimeRangeMode,
                reloaded.GetChannelMappingProvider().ChannelMappings.Count(), reloaded.GetBreakAtTimeProvider().BreakpointOffsetMode);
            reloaded.CleanUp();
            return 0;
        }

        /// <summary>
        /// The host's side of the one configuration the host stand-in opens: the settings the component writes into it
        /// (time range, channel mappings, break settings) stay with the configuration when the component is saved and
        /// loaded back.
        /// </summary>
        private static readonly FileSourceHandler018 sFileHandler = new FileSourceHandler018();
        private static readonly ImageSequenceHandler018 sImageHandler = new ImageSequenceHandler018();
        private static readonly OfflineConfigProxy018 sConfiguration = new OfflineConfigProxy018(sFileHandler, sImageHandler);

        /// <summary>
        /// Hands the component the host's offline mode services, as the host does after creating or loading it.
        /// </summary>
        public static void Complete(ComponentWrapper component)
        {
            component.CompleteInitialization(sConfiguration, new OfflineTargetManager018(), sFileHandler, sImageHandler);
        }

        /// <summary>
        /// Saves the host's settings of the offline mode and the component to the configuration file.
        /// </summary>
        public static void Save(ComponentWrapper component, string configurationFile)
        {
            using (FileStream stream = File.Create(configurationFile))
            {
                sConfiguration.Save(stream);
                ConfigurationSerializer.Save(component, stream);
            }
        }

        /// <summary>
        /// Reads the host's settings of the offline mode back from the configuration file, then loads the component.
        /// </summary>
        public static ComponentWrapper Load(string configurationFile)
        {
            using (FileStream stream = File.OpenRead(configurationFile))
            {
                sConfiguration.Load(stream);
                return (ComponentWrapper)ConfigurationSerializer.Load(stream);
            }
        }
    }
}
