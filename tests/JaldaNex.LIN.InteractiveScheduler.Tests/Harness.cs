/*
 * Builds the scheduler gateway on the test database, gives it a fresh native configuration and
 * command interface, and docks its control in a shown form so that layout, focus and message
 * handling really run. Tests reach the controller's command manager and network data by reflection
 * on private fields, and read what went to the runtime from two places: the commands the command
 * interface received and the transmitter's records. Checks that need runtime state or traffic must
 * call StartMeasurement first; Dispose only closes and disposes the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Lin;
using JaldaNex.LIN.InteractiveScheduler.Controller;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;

/// <summary>
/// The scheduler as the host stand-in starts it (Part014), on Data/scheduler.ldf, in a shown window; the
/// configuration is writable (the test clears the read-only edition flag) unless asked otherwise.
/// </summary>
internal sealed class Harness : IDisposable
{
    /// <summary>
    /// Resolved next to the test assembly, so Data/scheduler.ldf must be copied to the output
    /// folder for any test to start.
    /// </summary>
    public static readonly string Ldf = Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "Data", "scheduler.ldf");

    public HostApplication App;
    public CANwinGateway Gateway;
    public HostSchedulerConfiguration Native = new HostSchedulerConfiguration();
    public HostCommandInterface Commands = new HostCommandInterface();
    private readonly Form mWindow;

    public Harness(bool readOnlyEdition = false, CANwinGateway gateway = null)
    {
        App = new HostApplication(Ldf);
        // Set before the gateway is created here, so the gateway is built on an application that
        // already carries the flag.
        App.IsCANoePex = readOnlyEdition;
        Gateway = gateway ?? new CANwinGateway(App);
        Gateway.SetInteractiveSchedulerNativeConfiguration(Native);
        // The simulation network goes on the first bus of the setup; a setup without buses throws
        // here.
        Native.AssignSimulationNetwork(App.SimulationSetup.GetAllBuses()[0].Name, Ldf);
        Gateway.SetCommandInterface(Commands);
        mWindow = new Form { Width = 1000, Height = 700 };
        Gateway.Control.Dock = DockStyle.Fill;
        mWindow.Controls.Add(Gateway.Control);
        // Showing the form and then pumping creates the window handles and runs the queued layout
        // and focus messages before tests look up controls.
        mWindow.Show();
        Pump();
    }

    public static void Pump()
    {
        // A fixed five rounds of DoEvents, which also drain messages posted while earlier ones
        // were handled; it does not wait until the queue is empty.
        for (int i = 0; i < 5; i++)
            Application.DoEvents();
    }

    private object Controller
    {
        // Read through reflection on each access, so a rename of the private field surfaces only
        // at run time, as a null reference.
        get { return typeof(CANwinGateway).GetField("mController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Gateway); }
    }

    public IInteractiveCommandManager Manager
    {
        get { return (IInteractiveCommandManager)Controller.GetType().GetField("mCommandManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Controller); }
    }

    public INetwork Network
    {
        get
        {
            object data = Controller.GetType().GetProperty("Data").GetValue(Controller, null);
            // Only the first network of the data is returned.
            return ((INetworkList)data.GetType().GetProperty("Networks").GetValue(data, null)).ElementAt(0);
        }
    }

    public HostLinRtTransmitter Transmitter
    {
        get { return (HostLinRtTransmitter)App.LinRtTransmitter; }
    }

    public bool Sent(string action)
    {
        // Substring match on each record's text, so "ChangeScheduleTable 1" would also match a
        // record reading "ChangeScheduleTable 12".
        return Transmitter.Records.Any(r => r.ToString().Contains(action));
    }

    /// <summary>
    /// The host's measurement start: init, the initial configuration commands to the block, start.
    /// </summary>
    public void StartMeasurement()
    {
        Gateway.InitMeasurement();
        foreach (var command in Gateway.GetInitialConfigurationCommands())
            Commands.ExecuteCommand(command);
        Gateway.StartMeasurement();
        Pump();
    }

    public T Find<T>(string name) where T : Control
    {
        // Searches all nested controls by Name; First throws when nothing matches.
        return (T)Gateway.Control.Controls.Find(name, true).First();
    }

    public ToolStripButton ToolButton(string name)
    {
        return Find<ToolStrip>("mToolStrip").Items.OfType<ToolStripButton>().First(b => b.Name == name);
    }

    /// <summary>
    /// Shows the item in the upper property grid and opens the editor of its field there, as a click on the value does.
    /// </summary>
    public ExtendedPropertyGridControl OpenEditor(IPropertyList item, string field)
    {
        Find<CustomPropertyGridControl>("mUpperPropertyGrid").PropertyObject = item;
        // The custom grid control wraps the editable grid, which is fetched by name after the item
        // is set.
        var grid = (ExtendedPropertyGridControl)Find<CustomPropertyGridControl>("mUpperPropertyGrid").Controls.Find("mPropertyGridControl", true).First();
        // Looks one level down only, at the child rows of the top rows, and picks the row bound to
        // the field; First throws if the field is not shown.
        grid.FocusedRow = grid.Rows.SelectMany(r => r.ChildRows).First(r => r.Properties.FieldName == field);
        grid.ShowEditor();
        return grid;
    }

    public void Dispose()
    {
        // The gateway itself is left alone, so a saved-and-loaded gateway can outlive the window.
        mWindow.Close();
        mWindow.Dispose();
    }
}
