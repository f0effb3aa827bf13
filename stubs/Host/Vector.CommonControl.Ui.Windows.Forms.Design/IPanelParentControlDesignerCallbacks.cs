// Stand-in for the host's panel designer library (namespace Vector.CommonControl.Ui.Windows.Forms.Design): the callbacks
// of a parent control designer that places toolbox items.
using System.Drawing;
using System.Drawing.Design;

namespace Vector.CommonControl.Ui.Windows.Forms.Design
{
    public interface IPanelParentControlDesignerCallbacks
    {
        void CreateTool(ToolboxItem tool, Point location);
    }
}
