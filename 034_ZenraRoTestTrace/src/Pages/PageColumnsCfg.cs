/*
 * Connects the columns page view to the dialog's layout settings. The first read of
 * ConfigurationPageView builds the view and fills it from the default and own layouts.
 * SavePageData later reads the checked names back and rebuilds the own layout from them. Both
 * steps reach the settings through the dialog at call time, so they see whatever Settings holds
 * then. Dispose releases the view, and after that a save returns false until the view is built
 * again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Columns page of the test trace configuration dialog: which columns of the default layout the
    /// own layout shows.
    /// </summary>
    public class PageColumnsCfg : IConfigurationPageController
    {
        /// <summary>
        /// Stays null until ConfigurationPageView is first read; SavePageData treats null as
        /// nothing to save.
        /// </summary>
        private PageColumnsCfgView mView;
        private TestTraceConfigurationDialog mMainDialog;

        internal PageColumnsCfg(TestTraceConfigurationDialog dlg)
        {
            mMainDialog = dlg;
        }

        public uint PageID
        {
            get { return HelpID; }
        }

        public uint HelpID
        {
            get { return (uint)ConfigurationPageHelpID.ColumnsPage; }
        }

        /// <summary>
        /// Null when the dialog has no settings; both readers below check for that before use.
        /// </summary>
        private TestTraceLayoutSettings LayoutSettings
        {
            get { return (mMainDialog.Settings != null) ? mMainDialog.Settings.LayoutSettings : null; }
        }

        /// <summary>
        /// Builds the own layout from the default layout's columns that are checked, in their order,
        /// keeping the widths the own layout had; true when the set of columns changed.
        /// </summary>
        public bool SavePageData()
        {
            TestTraceLayoutSettings layouts = LayoutSettings;
            if (mView == null || layouts == null || layouts.DefaultLayout == null)
            {
                return false;
            }
            IList<string> shown = mView.CheckedColumns;
            List<string> before = new List<string>();
            if (layouts.OwnLayout != null)
            {
                foreach (Column column in layouts.OwnLayout.Columns)
                {
                    before.Add(column.ColumnName);
                }
            }
            // The same names in any order count as no change: own layout A,B with B,A checked
            // gives equal counts and every name found, so the method returns false. With no own
            // layout, before is empty, so checking any column creates an own layout, while
            // checking none leaves it absent.
            if (before.Count == shown.Count && before.TrueForAll(shown.Contains))
            {
                return false;
            }
            // Starting from the default layout's clone makes the kept columns follow the default
            // order.
            ColumnLayout own = layouts.DefaultLayout.Clone();
            own.Columns.RemoveAll(delegate(Column column) { return !shown.Contains(column.ColumnName); });
            // Positions are renumbered 0..n-1 after the removal: keeping the first and third
            // default columns gives them positions 0 and 1. A width from the old own layout
            // replaces the default width, and a newly shown column keeps the default width.
            for (int i = 0; i < own.Columns.Count; i++)
            {
                own.Columns[i].ColumnPosition = i;
                if (layouts.OwnLayout != null)
                {
                    Column old = layouts.OwnLayout.Columns.Find(delegate(Column column) { return column.ColumnName == own.Columns[i].ColumnName; });
                    if (old != null)
                    {
                        own.Columns[i].ColumnWidth = old.ColumnWidth;
                    }
                }
            }
            layouts.OwnLayout = own;
            return true;
        }

        public void CancelPageData()
        { }

        public Control ConfigurationPageView
        {
            get
            {
                if (mView == null)
                {
                    mView = new PageColumnsCfgView();
                    TestTraceLayoutSettings layouts = LayoutSettings;
                    if (layouts != null && layouts.DefaultLayout != null)
                    {
                        mView.SetColumns(layouts.DefaultLayout, layouts.OwnLayout);
                    }
                }
                return mView;
            }
        }

        public void OnViewOpening()
        { }

        public void OnViewOpened()
        { }

        public bool OnViewClosing(DialogResult closingReason)
        {
            return true;
        }

        public void OnViewClosed()
        { }

        public void Dispose()
        {
            if (mView != null)
            {
                mView.Dispose();
                mView = null;
            }
        }
    }
}
