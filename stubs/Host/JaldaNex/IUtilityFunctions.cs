// Stand-in for the host's user interface helpers (namespace JaldaNex): the colours of the host's grids.
using System.Drawing;

namespace JaldaNex
{
    /// <summary>
    /// Helpers that give a part's grids the host's look.
    /// </summary>
    public interface IUtilityFunctions
    {
        /// <summary>
        /// The colour of grid lines.
        /// </summary>
        Color GUIGridGetColorForGridLines();

        /// <summary>
        /// The background colour of even grid rows.
        /// </summary>
        Color GUIGridGetBackgroundColorForEvenRows();
    }
}
