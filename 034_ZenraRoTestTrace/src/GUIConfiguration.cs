namespace ZenraRo.TestTrace
{
  /// <summary>
  /// Provides the data to be stored for restoring the GUI.
  /// </summary>
  public class GUIConfiguration
  {
    #region private members
    /// <summary>
    /// Holds the layout and search settings that are saved so the view can be restored.
    /// </summary>
    private int mVerticalSplitterPos;
    private bool mVerticalSplitterExpanded;

    private int mHorizontalSplitterPos;
    private bool mHorizontalSplitterExpanded;

    private TraceExplorerContent mActiveExplorerView;
    private SearchType mActiveSearchType;
    /// <summary>
    /// The initializer sets the search direction to downward; the constructor does not change it.
    /// </summary>
    private bool mSearchDown = true;
    /// <summary>
    /// The match-case, whole-word, marker and keep-selection flags default to false, since the
    /// constructor leaves them untouched.
    /// </summary>
    private bool mSearchTextMatchCase;
    private bool mSearchTextWholeWord;
    private bool mSearchTextConsiderMarker;
    private bool mKeepSelection;
    #endregion private members

    /// <summary>
    /// Constructor. Default values are used for all settings.
    /// </summary>
    public GUIConfiguration()
    {
      // Default splitter positions: 150 for the vertical splitter and 290 for the horizontal one,
      // with both views collapsed.
      mVerticalSplitterPos = 150;
      mVerticalSplitterExpanded = false;
      mHorizontalSplitterPos = 290;
      mHorizontalSplitterExpanded = false;
      // A fresh configuration opens the explorer on the predefined filter view and the search on
      // text search.
      mActiveExplorerView = TraceExplorerContent.PredefinedFilterView;
      mActiveSearchType = SearchType.TextSearch;
    }

    #region public members

    /// <summary>
    /// Position of the vertical splitter.
    /// </summary>
    public int VerticalSplitterPos
    {
      // Stored exactly as given; no range check is made against the actual window size.
      get { return mVerticalSplitterPos; }
      set { mVerticalSplitterPos = value; }
    }
    
    /// <summary>
    /// Flag, specifying that the vertical splitter view is expanded or collapsed.
    /// </summary>
    public bool VerticalSplitterExpanded
    {
      get { return mVerticalSplitterExpanded; }
      set { mVerticalSplitterExpanded = value; }
    }

    /// <summary>
    /// Position of the horizontal splitter.
    /// </summary>
    public int HorizontalSplitterPos
    {
      // Stored exactly as given, with no check against the window size, just like the vertical
      // position.
      get { return mHorizontalSplitterPos; }
      set { mHorizontalSplitterPos = value; }
    }

    /// <summary>
    /// Flag, specifying that the horizontal splitter view is expanded or collapsed.
    /// </summary>
    public bool HorizontalSplitterExpanded
    {
      get { return mHorizontalSplitterExpanded; }
      set { mHorizontalSplitterExpanded = value; }
    }

    /// <summary>
    /// Determines, which view is currently shown/active in the explorer.
    /// </summary>
    public TraceExplorerContent ActiveExplorerView
    {
      // The setter is written before the getter here, which has no effect on behavior.
      set { mActiveExplorerView = value; }
      get { return mActiveExplorerView; }
    }

    /// <summary>
    /// Determines the active search type.
    /// </summary>
    public SearchType ActiveSearchType
    {
      get { return mActiveSearchType; }
      set { mActiveSearchType = value; }
    }

    /// <summary>
    /// Flag, specifying the search direction.
    /// </summary>
    public bool SearchDown
    {
      get { return mSearchDown; }
      set { mSearchDown = value; }
    }

    /// <summary>
    /// Flag, specifying, whether the text search should consider lower and upper cases.
    /// </summary>
    public bool SearchTextMatchCase
    {
      get { return mSearchTextMatchCase; }
      set { mSearchTextMatchCase = value; }
    }

    /// <summary>
    /// Flag, specifying, whether the text search should search for the text only as a whole word.
    /// </summary>
    public bool SearchTextWholeWord
    {
      get { return mSearchTextWholeWord; }
      set { mSearchTextWholeWord = value; }
    }

    /// <summary>
    /// Flag, specifying, whether the text search should consider marked items only.
    /// </summary>
    public bool SearchTextConsiderMarker
    {
      get { return mSearchTextConsiderMarker; }
      set { mSearchTextConsiderMarker = value; }
    }

    /// <summary>
    /// Flag, specifying, whether the current selection should be kept during the search.
    /// </summary>
    public bool SearchKeepSelection
    {
      get { return mKeepSelection; }
      set { mKeepSelection = value; }
    }
    
    #endregion public members
  }
}
