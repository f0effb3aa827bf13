// Stand-in for DevExpress.XtraVerticalGrid.Events.RowChangeTypeEnum (third-party DevExpress): what changed on a row.
namespace DevExpress.XtraVerticalGrid.Events
{
    public enum RowChangeTypeEnum
    {
        Add,
        Delete,
        Expanded,
        Visible,
        Value,
        PropertiesChanged,
    }
}
