/*
 * List view whose constructor turns on double buffering, so redraws flicker less.
 */
using System.Windows.Forms;

namespace JaldaNex.MOST.SystemViewer.GUI
{
    internal class StatisticListView : ListView
    {
        public StatisticListView()
        {
            DoubleBuffered = true;
        }
    }
}
