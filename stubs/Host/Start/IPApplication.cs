// Host stand-in for part 012: the host's IP application object (JaldaNex.IP.IIPApplication, implemented by the host):
// converts address text to and from addresses, hands out a token manager per channel and a plain filter block hook;
// as the host's application object it also shows help (here: the topic ID on the console).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.IP;
using JaldaNex.IP.Protocols;

namespace HostStart
{
    public class IPApplication : IIPApplication, IApplication
    {
        private readonly Dictionary<uint, TokenManager> mTokenManagers = new Dictionary<uint, TokenManager>();

        /// <summary>The help topics asked for, in order.</summary>
        public List<uint> HelpTopics { get; } = new List<uint>();

        public IIPFilterBlockHook CreateIPFilterBlockHook(IRuntimeComponent client)
        {
            return new IPFilterBlockHook(client);
        }

        public string InetAddrToString(Address address)
        {
            return address == null ? string.Empty : address.ToString();
        }

        public Address InetStringToAddr(string address, AddressType type)
        {
            Address result = Address.Parse(address, false, 0u);
            if (type != AddressType.Any && type != AddressType.Empty && result.Type != type)
            {
                throw new FormatException(type + " address expected");
            }
            return result;
        }

        public ITokenManager GetTokenManager(ApplicationChannel appChannel)
        {
            TokenManager manager;
            if (!mTokenManagers.TryGetValue(appChannel.ChannelNumber, out manager))
            {
                manager = new TokenManager(
                    new TokenDefinition("eth.source", "Ethernet source", TokenFormat.MacId),
                    new TokenDefinition("eth.destination", "Ethernet destination", TokenFormat.MacId),
                    new TokenDefinition("ipv4.source", "IPv4 source", TokenFormat.AddressIPv4),
                    new TokenDefinition("ipv4.destination", "IPv4 destination", TokenFormat.AddressIPv4),
                    new TokenDefinition("ipv6.source", "IPv6 source", TokenFormat.AddressIPv6),
                    new TokenDefinition("ipv6.destination", "IPv6 destination", TokenFormat.AddressIPv6),
                    new TokenDefinition("udp.source", "UDP source port", TokenFormat.Integer),
                    new TokenDefinition("udp.destination", "UDP destination port", TokenFormat.Integer),
                    new TokenDefinition("tcp.source", "TCP source port", TokenFormat.Integer),
                    new TokenDefinition("tcp.destination", "TCP destination port", TokenFormat.Integer));
                mTokenManagers[appChannel.ChannelNumber] = manager;
            }
            return manager;
        }

        public void ShowHelp(uint helpId)
        {
            HelpTopics.Add(helpId);
            Console.WriteLine("Help topic {0}", helpId);
        }

        public JaldaNex.Database.IDatabase Database
        {
            get { return null; }
        }

        public IOptions Options
        {
            get { return null; }
        }

        public IConfiguration Configuration
        {
            get { return null; }
        }

        public IWriteWindow WriteWindow
        {
            get { return null; }
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
        }

        public void KeyUp(object sender, KeyEventArgs e)
        {
        }

        public object GetSymbolSelectionDialog()
        {
            return null;
        }

        public ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return null;
        }

        public IUtilityFunctions UtilityFunctions
        {
            get { return null; }
        }

        /// <summary>
        /// No configured events here (the AFDX filter block's host, Part006, has its own).
        /// </summary>
        public IConfiguredEventFactory ConfiguredEventFactory
        {
            get { return null; }
        }

        public IMeasurement Measurement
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
