// Stand-in for DevExpress.XtraTab.XtraTabPageCollection (third-party DevExpress): the pages of an XtraTabControl, visible or not.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTab
{
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        public XtraTabPageCollection(XtraTabControl owner)
        {
            mOwner = owner;
        }

        public int Count
        {
            get { return mPages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return mPages[index]; }
        }

        public XtraTabPage Add(string text)
        {
            var page = new XtraTabPage(text);
            Add(page);
            return page;
        }

        public void Add(XtraTabPage page)
        {
            page.Owner = mOwner;
            mPages.Add(page);
            UpdateVisiblePages();
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                Add(page);
            }
        }

        public void Clear()
        {
            mPages.Clear();
            mOwner.BaseTabPages.Clear();
        }

        public int IndexOf(XtraTabPage page)
        {
            return mPages.IndexOf(page);
        }

        /// <summary>
        /// A WinForms TabControl cannot hide a tab, so hidden pages are removed from BaseTabPages
        /// and reinserted at their rank among visible pages; DevExpress keeps them and hides the
        /// tab.
        /// </summary>
        internal void UpdateVisiblePages()
        {
            int index = 0;
            foreach (XtraTabPage page in mPages)
            {
                bool shown = mOwner.BaseTabPages.Contains(page);
                if (page.PageVisible && !shown)
                {
                    mOwner.BaseTabPages.Insert(index, page);
                }
                else if (!page.PageVisible && shown)
                {
                    mOwner.BaseTabPages.Remove(page);
                }

                if (page.PageVisible)
                {
                    index++;
                }
            }
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            return mPages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private readonly XtraTabControl mOwner;
        private readonly List<XtraTabPage> mPages = new List<XtraTabPage>();
    }
}
