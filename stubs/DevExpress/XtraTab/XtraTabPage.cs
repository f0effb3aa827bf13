// Stand-in for DevExpress.XtraTab.XtraTabPage (third-party DevExpress): a page of an XtraTabControl.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public XtraTabPage()
        {
        }

        public XtraTabPage(string text)
            : base(text)
        {
        }

        internal XtraTabControl Owner { get; set; }

        public bool FireScrollEventOnMouseWheel { get; set; }

        /// <summary>
        /// Whether the page shows as a tab; a hidden page stays in TabPages.
        /// </summary>
        public bool PageVisible
        {
            get { return mPageVisible; }
            set
            {
                mPageVisible = value;
                if (Owner != null)
                {
                    Owner.TabPages.UpdateVisiblePages();
                }
            }
        }

        private bool mPageVisible = true;
    }
}
