/*
 * Creates a single WinForms ToolStripItem, the element used in menus and toolbars.
 */
using System.Windows.Forms;

namespace JaldaNex.CAN.FilterBlock
{
    internal interface IMenuItemBuilder
    {
        ToolStripItem CreateMenuItem();
    }
}
