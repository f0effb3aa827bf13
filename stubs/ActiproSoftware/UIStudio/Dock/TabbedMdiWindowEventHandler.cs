// Stand-in for ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler (third-party ActiproSoftware library).
namespace ActiproSoftware.UIStudio.Dock
{
    public delegate void TabbedMdiWindowEventHandler(object sender, TabbedMdiWindowEventArgs e);
}
