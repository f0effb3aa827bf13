// Stand-in for ActiproSoftware.UIStudio.Dock.DockManager (third-party ActiproSoftware library): docks tool windows in its host control; the stand-in keeps them as tabs of one area along the bottom edge, and writes and reads their layout as XML.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace ActiproSoftware.UIStudio.Dock
{
    public class DockManager : Component, ISupportInitialize
    {
        private readonly List<ToolWindow> mToolWindows = new List<ToolWindow>();
        private TabControl mToolArea;
        private Splitter mSplitter;

        public DockManager()
        {
        }

        public DockManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public Control HostContainerControl { get; set; }

        public bool ToolWindowsCanFloat { get; set; }

        public bool ToolWindowsCanBecomeDocuments { get; set; }

        public bool AutoHideShowOnMouseHover { get; set; }

        public bool HideUnfocusedAutoHideToolWindowsOnMouseLeave { get; set; }

        public IList<ToolWindow> ToolWindows
        {
            get { return mToolWindows; }
        }

        /// <summary>
        /// The layout: each tool window with its key, whether it is open and its tab position.
        /// </summary>
        public XmlDocument ToolWindowLayoutData
        {
            get
            {
                var document = new XmlDocument();
                XmlElement root = document.CreateElement("ToolWindowLayout");
                document.AppendChild(root);
                foreach (ToolWindow window in mToolWindows)
                {
                    XmlElement element = document.CreateElement("ToolWindow");
                    element.SetAttribute("Key", window.Key);
                    element.SetAttribute("Open", window.Active ? "true" : "false");
                    element.SetAttribute("Index", (window.Active ? mToolArea.TabPages.IndexOf(window) : -1).ToString());
                    root.AppendChild(element);
                }
                return document;
            }
            set
            {
                if (value == null || value.DocumentElement == null)
                    return;
                var open = new SortedList<int, ToolWindow>();
                foreach (XmlElement element in value.DocumentElement.GetElementsByTagName("ToolWindow"))
                {
                    ToolWindow window = mToolWindows.Find(w => w.Key == element.GetAttribute("Key"));
                    if (window == null)
                        continue;
                    EnsureToolArea();
                    mToolArea.TabPages.Remove(window);
                    int index;
                    if (element.GetAttribute("Open") == "true" && int.TryParse(element.GetAttribute("Index"), out index) && !open.ContainsKey(index))
                        open.Add(index, window);
                }
                foreach (ToolWindow window in open.Values)
                    mToolArea.TabPages.Add(window);
                UpdateToolAreaVisibility();
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        internal void Register(ToolWindow window)
        {
            mToolWindows.Add(window);
            Dock(window, null);
        }

        internal void Dock(ToolWindow window, ToolWindow after)
        {
            EnsureToolArea();
            if (window.Parent != null)
                return;
            int index = after != null ? mToolArea.TabPages.IndexOf(after) : -1;
            if (index >= 0)
                mToolArea.TabPages.Insert(index + 1, window);
            else
                mToolArea.TabPages.Add(window);
            UpdateToolAreaVisibility();
        }

        internal void Undock(ToolWindow window)
        {
            mToolArea.TabPages.Remove(window);
            UpdateToolAreaVisibility();
        }

        internal void Select(ToolWindow window)
        {
            if (window.Parent == mToolArea)
                mToolArea.SelectedTab = window;
        }

        private void EnsureToolArea()
        {
            if (mToolArea != null)
                return;
            mToolArea = new TabControl();
            mToolArea.Name = "ToolArea";
            mToolArea.Dock = DockStyle.Bottom;
            mToolArea.Height = 220;
            mSplitter = new Splitter();
            mSplitter.Dock = DockStyle.Bottom;
            if (HostContainerControl != null)
            {
                // Docked first (back of the z-order), so the tool area takes the bottom edge and the
                // host's fill control the rest.
                HostContainerControl.Controls.Add(mSplitter);
                mSplitter.SendToBack();
                HostContainerControl.Controls.Add(mToolArea);
                mToolArea.SendToBack();
            }
        }

        private void UpdateToolAreaVisibility()
        {
            bool visible = mToolArea.TabCount > 0;
            mToolArea.Visible = visible;
            mSplitter.Visible = visible;
        }
    }
}
