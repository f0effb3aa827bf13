// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsView (third-party DevExpress).
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowColumnHeaderDropDownButton { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;

        private NewItemRowPosition mNewItemRowPosition;

        /// <summary>Raised when the new-item row moves: the view shows or hides it at once.</summary>
        internal event System.EventHandler NewItemRowPositionChanged;

        public NewItemRowPosition NewItemRowPosition
        {
            get { return mNewItemRowPosition; }
            set
            {
                if (mNewItemRowPosition != value)
                {
                    mNewItemRowPosition = value;
                    NewItemRowPositionChanged?.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        public DevExpress.Utils.DefaultBoolean ShowHorizontalLines { get; set; }

        public DevExpress.XtraGrid.Views.Base.GridAnimationType AnimationType { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowPreviewRowLines { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowVerticalLines { get; set; }


        public bool AllowCellMerge { get; set; }
        public bool ShowGroupedColumns { get; set; }
    }
}
