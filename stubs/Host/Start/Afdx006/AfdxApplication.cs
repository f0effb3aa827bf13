// Host stand-in for part 006: the application object the AFDX filter block gets; it is also the host's AFDX
// service (filter block hooks, the IP token manager of a channel) and records the help topics and symbol picks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AFDXDataModel.NET;
using JaldaNex;
using JaldaNex.IP;
using JaldaNex.IP.Protocols;
using Vector.SymbolSelection.Controls;

namespace HostStart.Afdx006
{
    [Serializable]
    public class AfdxApplication : JaldaNex.IApplication, IAFDXApplication, ISerializable
    {
        private readonly TokenManager mTokenManager = new TokenManager(
            new TokenDefinition("eth.source", "Ethernet source", TokenFormat.MacId),
            new TokenDefinition("eth.destination", "Ethernet destination", TokenFormat.MacId),
            new TokenDefinition("ipv4.source", "IPv4 source", TokenFormat.AddressIPv4),
            new TokenDefinition("ipv4.destination", "IPv4 destination", TokenFormat.AddressIPv4));

        public AfdxApplication(int channels)
        {
            Options = new AfdxOptions();
            Configuration = new AfdxConfiguration(channels);
            Measurement = new AfdxMeasurement();
            ConfiguredEventFactory = new AfdxConfiguredEventFactory();
            Current = this;
        }

        /// <summary>The running application (what a loaded configuration binds to).</summary>
        public static AfdxApplication Current { get; private set; }

        /// <summary>The hooks handed out, in order.</summary>
        public List<AfdxFilterBlockHook> Hooks { get; } = new List<AfdxFilterBlockHook>();

        public List<uint> HelpTopics { get; } = new List<uint>();

        /// <summary>The symbols the next symbol dialog returns as chosen (by message name), none by default.</summary>
        public List<string> SymbolPicks { get; } = new List<string>();

        public JaldaNex.Database.IDatabase Database
        {
            get { return null; }
        }

        public IOptions Options { get; private set; }

        public IConfiguration Configuration { get; private set; }

        public IWriteWindow WriteWindow
        {
            get { return null; }
        }

        public IConfiguredEventFactory ConfiguredEventFactory { get; private set; }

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
        /// The symbol dialog over the messages of the AFDX network.
        /// </summary>
        public object GetSymbolSelectionDialog()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            foreach (IMessage message in CSystemFactory.Instance.ActualSystem.Messages.Values)
            {
                items.Add(new SymbolSelectionItem
                {
                    ItemType = SymbolItemType.Message,
                    BusType = BusType.BusType_AFDX,
                    DatabaseName = "AFDX",
                    MessageName = message.Name,
                    Name = message.Name,
                    ID = (int)message.DBCIdentifier
                });
            }
            SymbolSelectionDialog dialog = new SymbolSelectionDialog(items);
            if (SymbolPicks.Count > 0)
            {
                dialog.Shown += delegate
                {
                    ListBox list = dialog.Controls.OfType<ListBox>().First();
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        list.SetSelected(i, SymbolPicks.Contains(((SymbolSelectionItem)list.Items[i]).MessageName));
                    }
                    dialog.DialogResult = DialogResult.OK;
                };
            }
            return dialog;
        }

        public IAFDXFilterBlockHook CreateAFDXFilterBlockHook(IAFDXFilterBlock filterBlock)
        {
            AfdxFilterBlockHook hook = new AfdxFilterBlockHook();
            Hooks.Add(hook);
            return hook;
        }

        public object GetTokenManager(ApplicationChannel appChannel)
        {
            return mTokenManager;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(AfdxApplicationReference));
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

        public void ShowSymbolMonitor(IntPtr parentWindow, System.Collections.Generic.IList<SymbolSelectionItem> symbols)
        {
        }

        public void StopMeasurement()
        {
        }

        public void WriteToTrcWin(string text)
        {
        }
        /// <summary>
        /// No start values window here: no lock, symbol access, recent symbols, tool tips or start-value service.
        /// </summary>
        public JaldaNex.IGlobalGUILock GlobalGUILock { get { return null; } }

        public Vector.SymbolAccess.ISymbolAccess SymbolAccess { get { return null; } }

        public Vector.SymbolSelection.Controls.ISymbolMRUList GetSymbolMRUList() { return null; }

        public JaldaNex.ISymbolTooltipProvider GetSymbolTooltipProvider() { return null; }

        public JaldaNex.StartValuesService.IStartValuesManager CreateStartValuesManager() { return null; }

        public bool IsCANalyzerFun { get { return false; } }


        public JaldaNex.VisualSequencerServices.IVisualSequencerService VisualSequencerService { get { return null; } }

        public JaldaNex.IReplayUtilities ReplayUtilities { get { return null; } }
        public bool IsCANalyzerExpert { get { return false; } }

        public bool IsCANalyzerPro { get { return false; } }

        public object SystemVariableManagerWritable { get { return GetSystemVariablesManager(); } }

        public JaldaNex.ISerializationTargetChooser CreateSerializationTargetChooser(JaldaNex.SerializationTarget target) { return null; }
    }
}
