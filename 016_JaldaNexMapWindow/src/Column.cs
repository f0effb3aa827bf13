/*
 * Names three columns, Show, Color and Name, whose values follow their declaration order: 0, 1 and
 * 2.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using JaldaNex.BasicTypes;

namespace JaldaNex.MapWindow
{
    public enum Column
    {
        Show,
        Color,
        Name
    };
}
