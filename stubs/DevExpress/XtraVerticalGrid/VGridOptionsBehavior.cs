// Stand-in for DevExpress.XtraVerticalGrid.VGridOptionsBehavior (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid
{
    /// <summary>
    /// Setters only store; DevExpress options also notify their grid.
    /// </summary>
    public class VGridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ShowEditorOnMouseUp { get; set; }
    
        public PropertySort PropertySort { get; set; }
        public bool ResizeHeaderPanel { get; set; } = true;
        public bool ResizeRowHeaders { get; set; } = true;
        public bool ResizeRowValues { get; set; } = true;
        public bool UseTabKey { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
    }
}
