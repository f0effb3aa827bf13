using System.Collections.Generic;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Defines how to store and restore a configuration. This function typically interacts
    /// with the Column class to store column order and visibility.
    /// </summary>
    internal interface IConfigurableColumnView
    {
        /// <summary>
        /// Returns a list of column configuration items.
        /// </summary>
        /// <returns>A list containing IConfiguredColumn items.</returns>
        List<IConfiguredColumn> GetColumns();

        /// <summary>
        /// Returns the column info map of the view.
        /// </summary>
        /// <returns>The column info map.</returns>
        ColumnInfoMap GetColumnInfoMap();
    }
}
