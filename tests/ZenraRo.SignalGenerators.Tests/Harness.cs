using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Lin;
using HostStart.SignalGenerators;
using ZenraRo.SignalGenerators;
using ZenraRo.SignalGenerators.GUI;
using ZenraRo.SignalGenerators.Model;

/// <summary>
/// The signal generators window as the host stand-in starts it, on Data/body.ldf, with the window's members at hand.
/// </summary>
internal sealed class Harness : IDisposable
{
    public static readonly string DataDir = Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "Data");

    public HostApplication App;
    public ComponentWrapper Component;
    public HostSignalGeneratorManager Manager;
    public GlobalView View;
    private readonly Form mWindow;

    public Harness(LicenseVariants? variant)
    {
        App = new HostApplication(Path.Combine(DataDir, "body.ldf"));
        App.SystemVariables.Define("Test", "Speed", 0L, "");
        Component = new ComponentWrapper(App);
        Manager = new HostSignalGeneratorManager(App.Database);
        if (variant.HasValue)
            Manager.LicenseVariant = variant.Value;
        Manager.Component = Component;
        Component.SignalGeneratorManager = Manager;
        Component.IsNetworkNameNeeded = false;
        Component.InitializeGeneratorData(new SignalGeneratorList());
        View = (GlobalView)Component.Control;
        mWindow = new Form { Width = 1000, Height = 600 };
        View.Dock = DockStyle.Fill;
        mWindow.Controls.Add(View);
        mWindow.Show();
        Pump();
    }

    public SignalGeneratorData.GeneratorDataTable Table
    {
        get { return (SignalGeneratorData.GeneratorDataTable)typeof(SignalGeneratorData).Assembly.GetType("ZenraRo.SignalGenerators.Model.SignalGeneratorModel")
            .GetProperty("ModelData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Static("ZenraRo.SignalGenerators.Model.SignalGeneratorModel", "Instance")); }
    }

    public List<SignalGeneratorData.GeneratorRow> Rows
    {
        get { return Table.Rows.Cast<SignalGeneratorData.GeneratorRow>().ToList(); }
    }

    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
            Application.DoEvents();
    }

    public static object Static(string type, string property)
    {
        return typeof(SignalGeneratorData).Assembly.GetType(type).GetProperty(property, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(null);
    }

    /// <summary>
    /// Runs a handler or method of the window as the control or menu that is wired to it does.
    /// </summary>
    public static object Call(object target, string method, params object[] args)
    {
        object result = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        Pump();
        return result;
    }

    /// <summary>
    /// Selects the rows of the generators grid with the given handles, the first one focused.
    /// </summary>
    public void Select(params int[] rowHandles)
    {
        var view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(View, "mGridViewSignalGenerators");
        view.RefreshData();
        view.ClearSelection();
        view.FocusedRowHandle = rowHandles[0];
        foreach (int handle in rowHandles)
            view.SelectRow(handle);
        Pump();
    }

    /// <summary>
    /// Clicks the item of the generators context menu.
    /// </summary>
    public void Menu(string item)
    {
        var menu = Reflect.Get<ContextMenuStrip>(View, "mSigContextMenuStrip");
        Call(View, "mSigContextMenuStrip_ItemClicked", menu, new ToolStripItemClickedEventArgs(Reflect.Get<ToolStripItem>(View, item)));
    }

    /// <summary>
    /// Acts on the next modal form of type T once it shows.
    /// </summary>
    public static void WhenShown<T>(Action<T> act) where T : Form
    {
        WhenShown<T>(typeof(T).Name, act);
    }

    /// <summary>
    /// Acts on the next modal form of the named type once it shows.
    /// </summary>
    public static void WhenShown<T>(string typeName, Action<T> act) where T : Form
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.GetType().Name == typeName);
            if (form == null)
                return;
            timer.Stop();
            timer.Dispose();
            act(form);
        };
        timer.Start();
    }

    public void Dispose()
    {
        Component.StopMeasurement();
        Component.EndMeasurement();
        mWindow.Close();
        mWindow.Dispose();
        Pump();
    }
}
