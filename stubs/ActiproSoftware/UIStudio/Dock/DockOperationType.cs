// Stand-in for ActiproSoftware.UIStudio.Dock.DockOperationType (third-party ActiproSoftware library): where a tool window docks.
namespace ActiproSoftware.UIStudio.Dock
{
    public enum DockOperationType
    {
        LeftOuter,
        TopOuter,
        RightOuter,
        BottomOuter,
        InsideBefore,
        InsideAfter
    }
}
