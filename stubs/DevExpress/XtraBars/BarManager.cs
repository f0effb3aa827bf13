// Stand-in for DevExpress.XtraBars.BarManager (third-party DevExpress): the menu manager of the controls of a form.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager()
        {
        }

        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        public BarMdiMenuMergeStyle MdiMenuMergeStyle { get; set; }

        public bool AllowCustomization { get; set; }

        public bool AllowItemAnimatedHighlighting { get; set; }

        public bool AllowMoveBarOnToolbar { get; set; }

        public bool AllowQuickCustomization { get; set; }

        public bool AllowShowToolbarsPopup { get; set; }

        public bool CloseButtonAffectAllTabs { get; set; }

        public bool DockingEnabled { get; set; }

        /// <summary>
        /// Only stored in this stub, whereas assigning Form to the real BarManager attaches its
        /// bars and docking to that form.
        /// </summary>
        public System.Windows.Forms.Control Form { get; set; }

        public int MaxItemId { get; set; }

        public bool ShowScreenTipsInToolbars { get; set; }

        public bool ShowShortcutInScreenTips { get; set; }

        public bool UseAltKeyForMenu { get; set; }

        public bool UseF10KeyForMenu { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
