// Stand-in for the maker's curve editor toolbar (namespace JaldaNex.GraphicalEditor.ControlPanels).
using System.Windows.Forms;

namespace JaldaNex.GraphicalEditor.ControlPanels
{
    /// <summary>
    /// The toolbar of an editor.
    /// </summary>
    public class ToolbarPanel : Panel
    {
        public GraphicalEditor Editor { get; set; }
    }
}
