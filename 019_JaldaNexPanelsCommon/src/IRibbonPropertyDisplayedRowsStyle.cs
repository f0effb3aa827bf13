/*
 * Pairs a displayed-rows style and a maximum drop-down item count, each with its own settable
 * enabled flag, under one shared hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDisplayedRowsStyle
    {
        bool DisplayedRowsEnabled { get; set; }
        DisplayedRowsStyle DisplayedRows { get; set; }
        bool MaxDropDownItemsEnabled { get; set; }
        int MaxDropDownItems { get; set; }
        string DisplayedRowsHint { get; }
    }

}
