namespace JaldaNex.Trace
{
    /// <summary>
    /// Saved layout and search settings of the trace window. A new instance holds the defaults used
    /// when nothing was restored.
    /// </summary>
    public class GUIConfiguration
    {
        // initialize default values:
        public GUIConfiguration()
        {
            // Splitter positions are plain pixel values with no range check; a restored value is
            // applied as it stands.
            mVerticalSplitterPos = 150;
            mVerticalSplitterExpanded = false;
            mHorizontalSplitterPos = 290;
            mHorizontalSplitterExpanded = false;
            // The explorer opens on the predefined filter view and text search unless restored
            // settings say otherwise.
            mActiveExplorerView = TraceExplorerContent.PredefinedFilterView;
            mActiveSearchType = SearchType.TextSearch;
        }

        public int VerticalSplitterPos { get { return mVerticalSplitterPos; } set { mVerticalSplitterPos = value; } }
        public bool VerticalSplitterExpanded { get { return mVerticalSplitterExpanded; } set { mVerticalSplitterExpanded = value; } }
        public int HorizontalSplitterPos { get { return mHorizontalSplitterPos; } set { mHorizontalSplitterPos = value; } }
        public bool HorizontalSplitterExpanded { get { return mHorizontalSplitterExpanded; } set { mHorizontalSplitterExpanded = value; } }
        public TraceExplorerContent ActiveExplorerView { get { return mActiveExplorerView; } set { mActiveExplorerView = value; } }
        public SearchType ActiveSearchType { get { return mActiveSearchType; } set { mActiveSearchType = value; } }
        /// <summary>
        /// Search direction and the sublines option default to true through their field
        /// initializers, not in the constructor.
        /// </summary>
        public bool SearchDown { get { return mSearchDown; } set { mSearchDown = value; } }
        public bool SearchTextMatchCase { get { return mSearchTextMatchCase; } set { mSearchTextMatchCase = value; } }
        public bool SearchTextWholeWord { get { return mSearchTextWholeWord; } set { mSearchTextWholeWord = value; } }
        public bool SearchTextInSublines { get { return mSearchTextInSublines; } set { mSearchTextInSublines = value; } }
        public bool SearchTextConsiderMarker { get { return mSearchTextConsiderMarker; } set { mSearchTextConsiderMarker = value; } }
        public bool SearchKeepSelection { get { return mKeepSelection; } set { mKeepSelection = value; } }
        public bool MSPanelExpanded { get { return mMSPanelExpanded; } set { mMSPanelExpanded = value; } }
        /// <summary>
        /// Defaults to true through its field initializer, so the search tab page starts visible.
        /// </summary>
        public bool OtherPanelExpanded { get { return mOtherPanelExpanded; } set { mOtherPanelExpanded = value; } }

        // search direction (up / down)
        bool mSearchDown = true;

        // pos of 'search sublines' checkbox
        bool mSearchTextInSublines = true;

        // position of vertical splitter
        int mVerticalSplitterPos;

        // view mode of 1st part: hidden?
        bool mVerticalSplitterExpanded;

        // position of horizontal splitter
        int mHorizontalSplitterPos;

        // view mode of 2nd part: hidden?
        bool mHorizontalSplitterExpanded;

        // current view in trace exlorer: based on gui elements or predefinedFilters
        TraceExplorerContent mActiveExplorerView;

        // current search type: text based on options or message attributes
        SearchType mActiveSearchType;

        // pos of 'mach case' checkbox
        bool mSearchTextMatchCase;

        // pos of 'whole word' checkbox
        bool mSearchTextWholeWord;

        // pos of 'consider marker' checkbox
        bool mSearchTextConsiderMarker;

        // keep selection after new search
        bool mKeepSelection;

        // panel with measurement selection contents shown or hidden
        bool mMSPanelExpanded;

        // show or hide other panel (search tabbed page)
        bool mOtherPanelExpanded = true;
    }
}
