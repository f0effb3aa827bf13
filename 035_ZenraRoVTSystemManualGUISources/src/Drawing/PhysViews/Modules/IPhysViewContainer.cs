/*
 * Declares a view container that rebuilds its children and switches to a new ViewType.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    public interface IPhysViewContainer
    {
        void RecreateChildren();

        void SetViewType(ViewType newViewType);
    }
}
