using System;
using Vector.Common.DevExpress;

namespace JaldaNex.Trace
{
    /// <summary>
    /// Describes one column of a trace layout by its name, user-defined flag, position and width.
    /// </summary>
    public class Column
    {
        public Column(String name, Boolean userName, int pos, int width)
        {
            ColumnName = name;
            UserName = userName;
            ColumnPosition = pos;
            ColumnWidth = width;
        }

        /// <summary>
        /// Returns an independent copy so that editing a cloned layout leaves this column
        /// unchanged.
        /// </summary>
        public Column Clone()
        {
            return new Column(ColumnName, UserName, ColumnPosition, ColumnWidth);
        }

        /// <summary>
        /// Returns or sets the displayed column name.
        /// </summary>
        public String ColumnName { get; internal set; }

        /// <summary>
        /// Returns true if the column is user defined.
        /// </summary>
        public Boolean UserName { get; private set; }

        /// <summary>
        /// Returns or sets the position of the column.
        /// </summary>
        public int ColumnPosition { get; internal set; }

        /// <summary>
        /// Returns or sets the width of the column.
        /// </summary>
        public int ColumnWidth { get; internal set; }

    }

}
