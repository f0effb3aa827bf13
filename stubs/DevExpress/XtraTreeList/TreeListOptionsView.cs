// Stand-in for DevExpress.XtraTreeList.TreeListOptionsView (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsView
    {
        private readonly TreeList mTreeList;

        public TreeListOptionsView(TreeList treeList)
        {
            mTreeList = treeList;
        }

        /// <summary>
        /// This stub passes ShowRoot and ShowCheckBoxes to its TreeView; DevExpress's TreeList is
        /// not a TreeView and stores them itself.
        /// </summary>
        public bool ShowRoot
        {
            get { return mTreeList.ShowRootLines; }
            set { mTreeList.ShowRootLines = value; }
        }

        public bool ShowCheckBoxes
        {
            get { return mTreeList.CheckBoxes; }
            set { mTreeList.CheckBoxes = value; }
        }

        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowVertLines { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public TreeListAnimationType AnimationType { get; set; }

        public bool AutoWidth { get; set; } = true;

        public bool EnableAppearanceOddRow { get; set; }

        public bool ShowButtons { get; set; } = true;

        public bool ShowIndentAsRowStyle { get; set; }
    }
}
