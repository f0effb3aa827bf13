using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using HostStart.StartValues020;
using JaldaNex.StartValues;

namespace JaldaNex.StartValues.Tests
{
    /// <summary>
    /// The start values window as HostStart 020 opens it: the host application over the test database and variables,
    /// the controller, its control in a form.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public static readonly string DataFolder = Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "Data");

        public Harness(StartValuesController controller = null)
        {
            if (controller == null)
            {
                Settings = Path.Combine(Path.GetTempPath(), "sv020-" + Guid.NewGuid().ToString("N"));
                App = new StartValuesApplication(Path.Combine(DataFolder, "Engine.dbc"), Settings);
                App.LoadSystemVariables(Path.Combine(DataFolder, "Variables.xml"));
                App.DefineSystemVariable("Test", "Curve", new int[] { 1, 2, 3 });
                Controller = new StartValuesController(App);
            }
            else
            {
                App = StartValuesApplication.Current;
                Controller = controller;
            }
            App.StartValuesManager.Adapter = Controller;
            Form = new Form();
            Control = Controller.Control;
            Control.Dock = DockStyle.Fill;
            Form.Controls.Add(Control);
            Form.Show();
        }

        public string Settings { get; private set; }

        public StartValuesApplication App { get; private set; }

        public StartValuesController Controller { get; private set; }

        public Control Control { get; private set; }

        public Form Form { get; private set; }

        public TreeList Tree
        {
            get { return (TreeList)Field("mTreeList"); }
        }

        public object Field(string name)
        {
            return Control.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Control);
        }

        /// <summary>
        /// Calls a handler or method of the control the way its event does.
        /// </summary>
        public object Call(string name, params object[] args)
        {
            MethodInfo method = Control.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(Control, args);
        }

        public void Click(string handler)
        {
            Call(handler, Control, EventArgs.Empty);
        }

        /// <summary>
        /// The display texts of the nodes in tree order, indented by level.
        /// </summary>
        public string[] Rows(string field = "Name")
        {
            var rows = new System.Collections.Generic.List<string>();
            Tree.NodesIterator.DoOperation(n => rows.Add(new string(' ', n.Level * 2) + n.GetDisplayText(field)));
            return rows.ToArray();
        }

        /// <summary>
        /// Inserts the symbols of the host's symbol dialog with the given full names at the focused node (the dialog's
        /// OK or Apply).
        /// </summary>
        public void InsertSymbols(params string[] fullNames)
        {
            var dialog = (Vector.SymbolSelection.Controls.SymbolSelectionDialog)App.GetSymbolSelectionDialog();
            dialog.Dispose();
            var all = (System.Collections.Generic.List<SymbolSelectionItem>)typeof(Vector.SymbolSelection.Controls.SymbolSelectionDialog)
                .GetField("mItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            var picked = fullNames.Select(n => all.First(i => i.FullName == n)).ToList();
            Call("SymbSelDlg_OnApply", picked);
        }

        /// <summary>
        /// The node whose row shows the name.
        /// </summary>
        public TreeListNode Node(string name)
        {
            TreeListNode found = null;
            Tree.NodesIterator.DoOperation(n => { if (found == null && n.GetDisplayText("Name") == name) found = n; });
            return found;
        }

        /// <summary>
        /// Focuses and selects the node alone.
        /// </summary>
        public void Select(TreeListNode node)
        {
            Tree.FocusedNode = node;
            Tree.Selection.Clear();
            Tree.Selection.Add(node);
        }

        /// <summary>
        /// The application turns idle: the window validates its changes.
        /// </summary>
        public void Idle()
        {
            Application.DoEvents();
            Application.RaiseIdle(EventArgs.Empty);
        }

        public void Dispose()
        {
            Form.Dispose();
            Controller.Dispose();
        }
    }
}
