// Stand-in for DevExpress.XtraVerticalGrid.VGridOptionsBehavior (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid
{
    public class VGridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ShowEditorOnMouseUp { get; set; }
    }
}
