// Stand-in for DevExpress.XtraTreeList.TreeListOptionsBehavior (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ShowEditorOnMouseUp { get; set; }
        public bool AllowRecursiveNodeChecking { get; set; }
        public TreeListEditorShowMode EditorShowMode { get; set; }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool PopulateServiceColumns { get; set; }
        public bool CloseEditorOnLostFocus { get; set; } = true;
        public bool ImmediateEditor { get; set; } = true;

        public bool AutoChangeParent { get; set; } = true;

        public bool AllowExpandOnDblClick { get; set; } = true;

        public bool ReadOnly { get; set; }
        public bool ResizeNodes { get; set; } = true;
    }
}
