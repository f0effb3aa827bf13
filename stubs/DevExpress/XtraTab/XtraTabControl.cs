// Stand-in for DevExpress.XtraTab.XtraTabControl (third-party DevExpress): a tab control over Windows Forms' TabControl; a page whose PageVisible is
// false is taken off the tabs.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            Selecting += (sender, e) =>
            {
                var args = new TabPageChangingEventArgs(SelectedTabPage, e.TabPage as XtraTabPage);
                SelectedPageChanging?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            SelectedIndexChanged += (sender, e) =>
            {
                XtraTabPage previous = mPreviousPage;
                mPreviousPage = SelectedTabPage;
                OnSelectedPageChanged(this, new ViewInfoTabPageChangedEventArgs(previous, SelectedTabPage));
            };
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public event TabPageChangingEventHandler SelectedPageChanging;

        public event EventHandler SelectedTabPageIndexChanged;

        public new XtraTabPageCollection TabPages { get; private set; }

        internal TabControl.TabPageCollection BaseTabPages
        {
            get { return base.TabPages; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedIndex >= 0 && SelectedIndex < BaseTabPages.Count ? BaseTabPages[SelectedIndex] as XtraTabPage : null; }
            set { SelectedTab = value; }
        }

        /// <summary>
        /// The index of the selected page among all pages (visible or not); -1 when none.
        /// </summary>
        public int SelectedTabPageIndex
        {
            get { return SelectedTabPage != null ? TabPages.IndexOf(SelectedTabPage) : -1; }
            set
            {
                if (value >= 0 && value < TabPages.Count && TabPages[value].PageVisible)
                {
                    SelectedTabPage = TabPages[value];
                }
            }
        }

        protected virtual void OnSelectedPageChanged(object sender, ViewInfoTabPageChangedEventArgs e)
        {
            SelectedPageChanged?.Invoke(sender, e);
            SelectedTabPageIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// BeginInit and EndInit have empty bodies in this stub, so nothing is held back between
        /// the two calls, unlike the DevExpress XtraTabControl, which defers its layout updates
        /// until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private XtraTabPage mPreviousPage;
    }
}
