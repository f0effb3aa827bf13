// Stand-in for ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs (third-party ActiproSoftware library): names the window an event is about.
using System;

namespace ActiproSoftware.UIStudio.Dock
{
    public class TabbedMdiWindowEventArgs : EventArgs
    {
        public TabbedMdiWindowEventArgs(ToolWindow window)
        {
            TabbedMdiWindow = window;
        }

        public ToolWindow TabbedMdiWindow { get; private set; }
    }
}
