// Stand-in for ActiproSoftware.UIStudio.Dock.ToolWindow (third-party ActiproSoftware library): a dockable window; the stand-in shows it as a tab of its DockManager's bottom tool area.
using System;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.ComponentModel;

namespace ActiproSoftware.UIStudio.Dock
{
    public class ToolWindow : TabPage
    {
        private readonly DockManager mDockManager;

        public ToolWindow(DockManager dockManager, string key, string text, Image image, Control control)
        {
            mDockManager = dockManager;
            Key = key;
            Text = text;
            Name = key;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
            dockManager.Register(this);
        }

        public event TabbedMdiWindowEventHandler StateChanged;

        public event TabbedMdiWindowEventHandler Closed;

        public string Key { get; private set; }

        public DefaultableBoolean CanBecomeDocument { get; set; }

        public DefaultableBoolean CanFloat { get; set; }

        /// <summary>True while the window is open in the tool area.</summary>
        public bool Active
        {
            get { return Parent != null; }
        }

        public void Close()
        {
            if (Parent == null)
                return;
            mDockManager.Undock(this);
            OnStateChanged();
            Closed?.Invoke(this, new TabbedMdiWindowEventArgs(this));
        }

        /// <summary>
        /// The operation is ignored and the window always goes back to the bottom tool area; the
        /// library docks it at the side or place that the operation names.
        /// </summary>
        public void DockTo(DockManager dockManager, DockOperationType operation)
        {
            dockManager.Dock(this, null);
            OnStateChanged();
        }

        public void DockTo(ToolWindow window, DockOperationType operation)
        {
            mDockManager.Dock(this, operation == DockOperationType.InsideAfter || operation == DockOperationType.InsideBefore ? window : null);
            OnStateChanged();
        }

        public new void Activate()
        {
            mDockManager.Select(this);
        }

        private void OnStateChanged()
        {
            StateChanged?.Invoke(this, new TabbedMdiWindowEventArgs(this));
        }
    }
}
