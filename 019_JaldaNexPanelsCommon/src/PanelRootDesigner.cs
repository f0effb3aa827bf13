using System.Windows.Forms.Design;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// The root designer of a panel on the design surface.
    /// </summary>
    public class PanelRootDesigner : DocumentDesigner
    {
    }
}
