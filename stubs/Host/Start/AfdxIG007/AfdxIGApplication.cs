// Host stand-in for part 007: the application object the AFDX interactive generator gets: AFDX channels, the write
// window, help, and the symbol selection dialog over the packets and signals of the configuration's AFDX networks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Vector.SymbolSelection.Controls;

namespace HostStart.AfdxIG007
{
    public class AfdxIGApplication : JaldaNex.IApplication
    {
        public AfdxIGApplication(int channels, params AfdxIGNetwork[] networks)
        {
            Configuration = new HostStart.Afdx006.AfdxConfiguration(channels);
            Options = new HostStart.Afdx006.AfdxOptions();
            Measurement = new HostStart.Afdx006.AfdxMeasurement();
            WriteWindow = new HostStart.Lin.HostWriteWindow();
            Networks = new List<AfdxIGNetwork>(networks);
        }

        public List<AfdxIGNetwork> Networks { get; private set; }

        public List<uint> HelpTopics { get; } = new List<uint>();

        /// <summary>The symbols the next symbol dialog returns as chosen (by name), none by default.</summary>
        public List<string> SymbolPicks { get; } = new List<string>();

        public JaldaNex.Database.IDatabase Database
        {
            get { return null; }
        }

        public IOptions Options { get; private set; }

        public IConfiguration Configuration { get; private set; }

        public IWriteWindow WriteWindow { get; private set; }

        public IConfiguredEventFactory ConfiguredEventFactory
        {
            get { return null; }
        }

        public IMeasurement Measurement { get; private set; }

        public void KeyDown(object sender, KeyEventArgs e)
        {
        }

        public void KeyUp(object sender, KeyEventArgs e)
        {
        }

        public void ShowHelp(uint helpId)
        {
            HelpTopics.Add(helpId);
            Console.WriteLine("Help topic {0}", helpId);
        }

        /// <summary>
        /// The symbol dialog over the packets and signals of the AFDX networks.
        /// </summary>
        public object GetSymbolSelectionDialog()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            foreach (AfdxIGNetwork network in Networks)
            {
                foreach (AfdxIGPacket packet in network.Packets)
                {
                    items.Add(new SymbolSelectionItem
                    {
                        ItemType = SymbolItemType.Message, BusType = BusType.BusType_AFDX, DatabaseName = network.Name,
                        NetworkName = network.Name, MessageName = packet.Name, Name = packet.Name, ID = (int)packet.ID
                    });
                    foreach (AfdxIGSignal signal in packet.Signals)
                    {
                        items.Add(new SymbolSelectionItem
                        {
                            ItemType = SymbolItemType.Signal, BusType = BusType.BusType_AFDX, DatabaseName = network.Name,
                            NetworkName = network.Name, MessageName = packet.Name, SignalName = signal.Name, Name = signal.Name,
                            FullName = network.Name + "::" + packet.Name + "::" + signal.Name
                        });
                    }
                }
            }
            SymbolSelectionDialog dialog = new SymbolSelectionDialog(items);
            if (SymbolPicks.Count > 0)
            {
                dialog.Shown += delegate
                {
                    ListBox list = dialog.Controls.OfType<ListBox>().First();
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        list.SetSelected(i, SymbolPicks.Contains(((SymbolSelectionItem)list.Items[i]).Name));
                    }
                    dialog.DialogResult = DialogResult.OK;
                };
            }
            return dialog;
        }

        public ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return null;
        }

        public IUtilityFunctions UtilityFunctions
        {
            get { return null; }
        }

        public bool IsMeasurementRunning { get { return false; } }

        public string CANoeSettingsFolder { get { return System.IO.Path.GetTempPath(); } }

        public JaldaNex.StateMonitorServices.IStateMonitorHook CreateStateMonitorHook(JaldaNex.StateMonitorServices.IStateMonitorComponent component)
        {
            return null;
        }

        public JaldaNex.GlobalMarkers.IGlobalMarkersService GetGlobalMarkersService()
        {
            return null;
        }

        public ITimer CreateAnlyzTimer()
        {
            return null;
        }

        public ITimer CreateGUITimer()
        {
            return null;
        }

        public void ShowSymbolMonitor(IntPtr parentWindow, IList<SymbolSelectionItem> symbols)
        {
        }

        public void StopMeasurement()
        {
        }

        public void WriteToTrcWin(string text)
        {
        }

        public JaldaNex.IGlobalGUILock GlobalGUILock { get { return null; } }

        public Vector.SymbolAccess.ISymbolAccess SymbolAccess { get { return null; } }

        public Vector.SymbolSelection.Controls.ISymbolMRUList GetSymbolMRUList() { return null; }

        public JaldaNex.ISymbolTooltipProvider GetSymbolTooltipProvider() { return null; }

        public JaldaNex.StartValuesService.IStartValuesManager CreateStartValuesManager() { return null; }

        public bool IsCANalyzerFun { get { return false; } }

        public bool IsCANalyzerExpert { get { return false; } }

        public bool IsCANalyzerPro { get { return false; } }

        public object SystemVariableManagerWritable { get { return GetSystemVariablesManager(); } }

        public JaldaNex.ISerializationTargetChooser CreateSerializationTargetChooser(JaldaNex.SerializationTarget target) { return null; }
    
        public JaldaNex.VisualSequencerServices.IVisualSequencerService VisualSequencerService { get { return null; } }

        public JaldaNex.IReplayUtilities ReplayUtilities { get { return null; } }
    }
}
