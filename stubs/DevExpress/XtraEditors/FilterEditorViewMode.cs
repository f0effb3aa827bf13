// Stand-in for DevExpress.XtraEditors.FilterEditorViewMode (third-party DevExpress): how the filter editor shows a filter.
namespace DevExpress.XtraEditors
{
    public enum FilterEditorViewMode
    {
        Visual,
        Text,
        VisualAndText,
        TextAndVisual
    }
}
