// Stand-in for the maker's curve editor chart control panel (namespace JaldaNex.GraphicalEditor.ControlPanels).
using System.Windows.Forms;

namespace JaldaNex.GraphicalEditor.ControlPanels
{
    /// <summary>
    /// The panel with the chart settings of an editor.
    /// </summary>
    public class ChartControler : Panel
    {
        public GraphicalEditor Editor { get; set; }
    }
}
