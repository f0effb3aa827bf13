using System;
using System.Collections.Generic;

namespace ZenraRo.TestTrace
{
  /// <summary>
  /// Holds a predefined filter group. ID, Name and Expanded are fixed at construction; only the
  /// filter list can change.
  /// </summary>
  public class PredefFilterGroupData
  {
    private int mID;
    private string mName;
    private bool mExpanded;
    /// <summary>
    /// Held as an IList but created as a List in the constructor, and handed out directly by
    /// Filters.
    /// </summary>
    private IList<PredefFilterData> mFilters;

    public PredefFilterGroupData( int id, string name, bool expanded )
    {
      mID = id;
      mName = name;
      mExpanded = expanded;
      // Created empty so Filters never returns null for a group that has no filters yet.
      mFilters = new List<PredefFilterData>();
    }
    
    #region public members

    /// <summary>
    /// ID specifying this group. Group IDs are rising numbers, beginning with 1. That means, changing the order of the groups
    /// in the Configuration dialog will not change the IDs. Only adding and deleting groups will change the IDs.
    /// </summary>
    public int ID
    {
      get { return mID; }
    }
    
    /// <summary>
    /// Name of this predefined filter group.
    /// </summary>
    public string Name
    {
      get { return mName; }
    }
    
    /// <summary>
    /// Flag, indicating, if this group should be shown expanded.
    /// </summary>
    public bool Expanded
    {
      get { return mExpanded; }
    }

    /// <summary>
    /// Predefined filters attached to this group.
    /// </summary>
    public IList<PredefFilterData> Filters
    {
      // Returns the backing list, so adding or removing through this property changes the group
      // itself.
      get { return mFilters; }
    }

    #endregion public members
  }

  /// <summary>
  /// One predefined filter. ID and Name are fixed at construction; ShowEvents is the only value
  /// with a setter.
  /// </summary>
  public class PredefFilterData
  {
    int mID;
    bool mShowEvents;
    string mName;

    /// <summary>
    /// The argument order is id, name, showEvents, which differs from the order of the fields.
    /// </summary>
    public PredefFilterData( int id, string name, bool showEvents )
    {
      mID = id;
      mName = name;
      // Whether this filter handles events or CAPL output, as its property description explains;
      // it can still be changed after construction.
      mShowEvents = showEvents;
    }

    #region public members

    /// <summary>
    /// ID specifying this predefined filter. Filter IDs are rising numbers, beginning with 1. That means, changing the order of the filters
    /// in the Configuration dialog will not change the IDs. Only adding and deleting filters will change the IDs. However, the ID, generally, is important for 
    /// referencing the filter, e.g. for attaching analysis filters, which are implicitly enabled when 
    /// selecting the filter, or for 'greying out' certain filters for specific measurement runs.
    /// 
    /// The first 14 filters, pre-initialized upon constructing the control, have the same IDs as their predecessors beginning with  
    /// version 9.3, i. e. 
    /// 
    /// ID = 1  => Command
    /// ID = 2  => Information
    /// ID = 3  => Wait
    /// ID = 4  => Function result
    /// ID = 5  => Function call
    /// ID = 6  => Event
    /// ID = 7  => Environment variable update
    /// ID = 8  => System variable update
    /// ID = 9  => Error
    /// ID = 10 => Test configuration
    /// ID = 11 => Test step information
    /// ID = 12 => Test step evaluation
    /// ID = 13 => Log-PD (Basic CAPL)
    /// ID = 14 => Log-PD (C#, VB)
    /// 
    /// If you wish to adjust predefined filters by adding new ones or by deleting useless filters, or if you plan changing 
    /// their attached filters, it's recommended to fill the data in a file. Use this file each time the application starts or your control is about to be
    /// configured the first time.
    /// </summary>
    public int ID
    {
      get { return mID; }
    }
    
    /// <summary>
    /// Flag, indicating if this is a filter for events. Mainly, this is of internal use, as both types of
    /// filters require different handling. CAPL filters are directly passed to the Trace Writer. Events
    /// have to be copied from the simulation thread to the Trace control thread, to guarantee thread safety.
    /// </summary>
    public bool ShowEvents
    {
      // Can be changed after construction. Per its description, this decides whether entries are
      // copied across threads or passed on directly.
      get { return mShowEvents; }
      set { mShowEvents = value; }
    }

    /// <summary>
    /// Name of this predefined filter.
    /// </summary>
    public string Name
    {
      get { return mName; }
    }

    #endregion public members
  }
}
