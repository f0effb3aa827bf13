using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Lin;
using ZenraRo.LIN.StressIG;

/// <summary>
/// The block as the host stand-in starts it, on Data/body.ldf, with its window's controls at hand.
/// </summary>
internal sealed class Harness : IDisposable
{
    public static readonly string Ldf = Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "Data", "body.ldf");

    public HostApplication App;
    public StressIG Block;
    public StressIGForm Form;

    public Harness(bool configurationAllowed = true)
    {
        App = new HostApplication(Ldf);
        App.IsCANoePro = configurationAllowed;
        Block = new StressIG(App);
        Form = (StressIGForm)Block.Control;
        mWindow = new Form { Width = 900, Height = 640 };
        Form.Dock = DockStyle.Fill;
        mWindow.Controls.Add(Form);
        mWindow.Show();
        Pump();
    }

    private readonly Form mWindow;

    /// <summary>
    /// Lets the window handle what is queued (refreshes after edits).
    /// </summary>
    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
            Application.DoEvents();
    }

    /// <summary>
    /// Types the value into the cell of the grid as the user does.
    /// </summary>
    public static void Type(DataGridView grid, int column, int row, object value)
    {
        grid.Rows[row].Cells[column].Value = value;
        Pump();
    }

    public T Find<T>(string name) where T : Control
    {
        return (T)Form.Controls.Find(name, true).Single();
    }

    public EntriesGrid Entries { get { return Find<EntriesGrid>("entriesGridCtrl"); } }

    public HostLinRtTransmitter Transmitter { get { return (HostLinRtTransmitter)App.LinRtTransmitter; } }

    public ToolStripItem ToolItem(string name)
    {
        ToolStrip bar = Find<ToolStrip>("toolStrip1");
        ToolStripItem item = bar.Items[name];
        if (item != null)
            return item;
        return ((ToolStripDropDownButton)bar.Items["toolStripDropDownButtonNew"]).DropDownItems[name];
    }

    /// <summary>
    /// Adds a raw entry through New > Raw frame and gives it the frame id, as typed in the ID column.
    /// </summary>
    public StressEntryData AddRawEntry(string frameId)
    {
        ToolItem("rawFrameToolStripMenuItem").PerformClick();
        Pump();
        DataGridViewRow row = Entries.Rows[Entries.Rows.Count - 1];
        Type(Entries, (int)ColumnsEntries.FrameId, row.Index, frameId);
        return (StressEntryData)row.Tag;
    }

    public void SelectView(EntryViews view)
    {
        Find<TabControl>("tabControlViews").SelectedIndex = (int)view;
        Pump();
    }

    /// <summary>
    /// Runs the action on the next modal window that opens (dialog or message box).
    /// </summary>
    public static void OnNextModal(Action<Form> action)
    {
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
            if (modal != null)
            {
                timer.Stop();
                timer.Dispose();
                action(modal);
            }
        };
        timer.Start();
    }

    /// <summary>
    /// Clicks the cell as the user does (the grid's content click).
    /// </summary>
    public static void ClickCell(DataGridView grid, int column, int row)
    {
        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        Pump();
    }

    public void Dispose()
    {
        Block.Dispose();
        mWindow.Dispose();
    }
}
