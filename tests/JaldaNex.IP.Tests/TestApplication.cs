/*
 * Stands in for the host application that the dialog and filter code need, and builds the
 * configuration the dialog tests start from. Almost every member returns null or false, or does
 * nothing. Only help requests, address text conversion, the settings folder and
 * CreateConfiguration do real work. The assembly setting makes xUnit run tests one at a time,
 * since they share one forms message loop and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.IP;
using JaldaNex.IP.NetworkStack;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the host hands the dialog: its application object (help topics asked for are kept) and
/// the configuration of the built-in stack over two Ethernet channels.
/// </summary>
public class TestApplication : IIPApplication, IApplication
{
    /// <summary>
    /// ShowHelp appends each topic id in call order, so a test can compare the whole list.
    /// </summary>
    public List<uint> HelpTopics = new List<uint>();

    public IIPFilterBlockHook CreateIPFilterBlockHook(IRuntimeComponent client) { return null; }
    public string InetAddrToString(Address address) { return address.ToString(); }
    /// <summary>
    /// The requested AddressType is not passed on; only the text goes to Address.Parse, with fixed
    /// extra arguments.
    /// </summary>
    public Address InetStringToAddr(string address, AddressType type) { return Address.Parse(address, false, 0u); }
    public ITokenManager GetTokenManager(ApplicationChannel appChannel) { return null; }
    public void ShowHelp(uint helpId) { HelpTopics.Add(helpId); }
    public JaldaNex.Database.IDatabase Database { get { return null; } }
    public IOptions Options { get { return null; } }
    public IConfiguration Configuration { get { return null; } }
    public IWriteWindow WriteWindow { get { return null; } }
    public void KeyDown(object sender, KeyEventArgs e) { }
    public void KeyUp(object sender, KeyEventArgs e) { }
    public object GetSymbolSelectionDialog() { return null; }

    public static NetworkStackConfiguration CreateConfiguration()
    {
        var configuration = new NetworkStackConfiguration(StackType.CANwinNetworkStack);
        configuration.Name = "<Host> Network Stack";
        configuration.StackSelection = StackSelection.CANwinNetworkStack;
        configuration.TcpDelayedAckEnabled = true;
        for (uint i = 1; i <= 2; i++)
        {
            var channel = configuration.CreateChannelConfigration(new ApplicationChannel(i, BusType.Ethernet));
            // The first byte 0x02 sets the locally administered bit, so the MAC does not claim a
            // vendor prefix.
            channel.MacAddress = new MacAddress(0x02, 0, 0, 0, 0, (byte)i);
            channel.IPv4Enabled = true;
            channel.IPv6Enabled = true;
            // 1500 is the highest value the channel page accepts, which the MTU test depends on.
            channel.Mtu.Value = 1500;
            channel.IPv4Addresses.Add(new NetworkStackAddress(new IPv4Address(192, 168, (byte)i, 1, 24), configuration, channel));
        }
        return configuration;
    }

    public ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager() { return null; }

    public IUtilityFunctions UtilityFunctions { get { return null; } }
    public IConfiguredEventFactory ConfiguredEventFactory { get { return null; } }
    public IMeasurement Measurement { get { return null; } }
    public bool IsMeasurementRunning { get { return false; } }
    /// <summary>
    /// The temp folder gives any code that writes settings a writable place.
    /// </summary>
    public string CANoeSettingsFolder { get { return System.IO.Path.GetTempPath(); } }

    public JaldaNex.StateMonitorServices.IStateMonitorHook CreateStateMonitorHook(JaldaNex.StateMonitorServices.IStateMonitorComponent component) { return null; }

    public JaldaNex.GlobalMarkers.IGlobalMarkersService GetGlobalMarkersService() { return null; }

    public ITimer CreateAnlyzTimer() { return null; }

    public ITimer CreateGUITimer() { return null; }

    public void ShowSymbolMonitor(IntPtr parentWindow, IList<SymbolSelectionItem> symbols) { }

    public void StopMeasurement() { }

    public void WriteToTrcWin(string text) { }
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

    /// <summary>
    /// Also yields null, through GetSystemVariablesManager.
    /// </summary>
    public object SystemVariableManagerWritable { get { return GetSystemVariablesManager(); } }

    public JaldaNex.ISerializationTargetChooser CreateSerializationTargetChooser(JaldaNex.SerializationTarget target) { return null; }

    public bool IsCANwinInteractiveMode { get { return false; } }

    public JaldaNex.IUsedFiles UsedFiles { get { return null; } }
}
