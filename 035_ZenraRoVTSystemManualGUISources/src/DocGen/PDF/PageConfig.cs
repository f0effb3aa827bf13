using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    /// <summary>
    /// One page of the PDF documentation (or a group of pages) with the pages below it; the tree
    /// of page configurations is the outline of the report.
    /// </summary>
    public abstract class PageConfig
    {
        private static int sNextBookmarkId;
        private readonly int mBookmarkId;

        protected PageConfig(string pageTitle, string bookmarkTitle, bool hasHeader)
        {
            PageTitle = pageTitle;
            BookmarkTitle = bookmarkTitle;
            HasHeader = hasHeader;
            mBookmarkId = ++sNextBookmarkId;
        }

        public string PageTitle { get; private set; }

        public string BookmarkTitle { get; private set; }

        /// <summary>
        /// Whether the page shows a header line with its title and the page number.
        /// </summary>
        public bool HasHeader { get; private set; }

        public List<PageConfig> SubPages { get; } = new List<PageConfig>();

        /// <summary>
        /// Whether the configuration makes a page of its own (a virtual one only groups pages).
        /// </summary>
        public virtual bool IsPage
        {
            get { return true; }
        }

        /// <summary>
        /// The id the outline links to.
        /// </summary>
        public string GetBookmarkId()
        {
            return "bookmark" + mBookmarkId;
        }

        /// <summary>
        /// The number of pages below this one.
        /// </summary>
        public int GetNumberOfChildPages()
        {
            return SubPages.Sum(p => (p.IsPage ? 1 : 0) + p.GetNumberOfChildPages());
        }
    }
}
