// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (third-party DevExpress): an editor's layout and state.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; }
        public BaseEdit OwnerEdit { get; set; }
        public object EditValue { get; set; }
        public string DisplayText => OwnerEdit != null ? OwnerEdit.Text : Item.GetDisplayText(EditValue);
        public AppearanceObject Appearance => Item.Appearance;
        public AppearanceObject PaintAppearance => Item.Appearance;
        public Rectangle Bounds { get; set; }
        public Rectangle ContentRect { get; protected set; }
        public ObjectState State { get; set; }
        public bool AllowOverridedState { get; set; }
        public ObjectState OverridedState { get; set; }

        /// <summary>Lays the editor out inside Bounds.</summary>
        public virtual void CalcViewInfo(Graphics g)
        {
            // Always shrinks Bounds by one pixel on each side, whereas DevExpress derives the
            // content area from the border style and the painter.
            ContentRect = Rectangle.Inflate(Bounds, -1, -1);
        }

        public virtual EditHitInfo CalcHitInfo(Point p)
        {
            return new EditHitInfo(p, EditHitTest.None, null);
        }

        public System.Drawing.Image ErrorIcon { get; set; }
        public bool ShowErrorIcon { get; set; }
        public string ErrorIconText { get; set; }
    }
}
