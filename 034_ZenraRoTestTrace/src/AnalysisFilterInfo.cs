using System.Collections.Generic;

namespace ZenraRo.TestTrace
{
  /// <summary>
  /// Holds one analysis filter group with its filters. ID and Enabled are fixed at construction;
  /// only Name can be changed later.
  /// </summary>
  public class AnalysisFilterGroupData
  {
    private int mID;
    private string mName;
    private bool mEnabled;
    /// <summary>
    /// The filter list is created empty in the constructor and handed out directly by Filters, so
    /// callers add and remove filters on this very list.
    /// </summary>
    private List<AnalysisFilterData> mFilters;

    public AnalysisFilterGroupData( int id, string name, bool enabled )
    {
      // The list is created before anything else, so Filters never returns null, even for a group
      // that has no filters.
      mFilters = new List<AnalysisFilterData>();
      mID = id;
      mName = name;
      mEnabled = enabled;
    }

    #region public members

    /// <summary>
    /// ID specifying this analysis filter group. FilterGroup IDs are rising numbers, beginning with 1. That means, changing the order of the filter groups
    /// in the Configuration dialog will not change the IDs. Only adding and deleting groups will change the IDs.
    /// </summary>
    public int ID
    {
      get { return mID; }
    }
    
    /// <summary>
    /// Name of this group.
    /// </summary>
    public string Name
    {
      get { return mName; }
      set { mName = value; }
    }
    
    /// <summary>
    /// Enable/disable this group.
    /// </summary>
    public bool Enabled
    {
      get { return mEnabled; }
    }

    /// <summary>
    /// Filters attached to this group.
    /// </summary>
    public IList<AnalysisFilterData> Filters
    {
      // Returns the backing list itself rather than a copy, so changes made through this property
      // change the group.
      get { return mFilters; }
    }

    #endregion public members
  }


  /// <summary>
  /// Every analysis filter is represented by this class.
  /// </summary>
  public class AnalysisFilterData
  {
    /// <summary>
    /// ID, stop-filter flag and enabled state are only set by the constructor; the conditions list
    /// is the only part that can change.
    /// </summary>
    int mID;
    bool mIsStopFilter;
    bool mEnabled;
    List<AnalysisFilterConditionData> mConditions;

    public AnalysisFilterData( int id, bool isStopFilter, bool enabled )
    {
      // An empty list, never null, so a filter without conditions can be walked without a null
      // check.
      mConditions = new List<AnalysisFilterConditionData>();

      mID = id;
      mIsStopFilter = isStopFilter;
      mEnabled = enabled;
    }

    #region public members

    /// <summary>
    /// ID specifying this analysis filter. Filter IDs are rising numbers, beginning with 1. That means, changing the order of the filters
    /// in the Configuration dialog will not change the IDs. Only adding and deleting filters will change the IDs.
    /// </summary>
    public int ID
    {
      get { return mID; }
    }
    
    /// <summary>
    /// Flag indicating, that this is the stop filter (for the particular analysis session) if true.
    /// </summary>
    public bool IsStopFilter
    {
      get { return mIsStopFilter; }
    }
    
    /// <summary>
    /// Enable/disable this analysis filter.
    /// </summary>
    public bool Enabled
    {
      get { return mEnabled; }
    }

    /// <summary>
    /// Filter conditions attached to this analysis filter.
    /// </summary>
    public IList<AnalysisFilterConditionData> Conditions
    {
      // The live backing list: conditions added or removed here belong to this filter.
      get { return mConditions; }
    }

    #endregion public members
  }


  /// <summary>
  /// Every condition for analysis filters is represented by this class. You can not add or remove filter conditions, but you can 
  /// change the description.
  /// </summary>
  public class AnalysisFilterConditionData
  {
    /// <summary>
    /// ID and Name are read-only after construction; Description is the only field with a setter.
    /// </summary>
    int mID;
    string mName;
    string mDescription;

    public AnalysisFilterConditionData( int id, string name, string description )
    {
      mID = id;
      mName = name;
      mDescription = description;
    }

    #region public members

    /// <summary>
    /// ID specifying this filter condition.
    /// </summary>
    public int ID
    {
      get { return mID; }
    }
    
    /// <summary>
    /// Name of this filter condition.
    /// </summary>
    public string Name
    {
      get { return mName; }
    }
    
    /// <summary>
    /// Description of this filter condition.
    /// </summary>
    public string Description
    {
      get { return mDescription; }
      set { mDescription = value; }
    }

    #endregion public members
  }
}
