using System;
using System.Collections.Generic;

namespace JaldaNex.Trace
{
  /// <summary>
  /// SearchCondition for Search view. This class provides the interface 
  /// to the Search View and encaptulates the concrete search conditation implementation.
  /// </summary>
  public class SearchCondition
  {
    // Private members
    private SearchConditionType  mCondType;
    /// <summary>
    /// The name is stored as given; null is not checked here.
    /// </summary>
    private String               mCondName;
    private List<SearchCondition> mSubConditions;
    private Boolean              mCondEnabled;

    /// <summary>
    /// Constructor of SearchCondition.
    /// </summary>
    /// <param name="name">Name of SearchCondition</param>
    public SearchCondition(String name, SearchConditionType condType, Boolean condEnabled)
    {
      mCondName       = name;
      mCondType       = condType;
      mCondEnabled    = condEnabled;
      // The list is created here, so SubConditions is never null, even for a condition without
      // children.
      mSubConditions  = new List<SearchCondition>();
    }

    /// <summary>
    /// Add sub search condition
    /// </summary>
    /// <param name="subCondition">sub condition</param>
    public void AddSubCondition(SearchCondition subCondition)
    {
      // Children keep the order they were added in; null and duplicate entries are not rejected.
      mSubConditions.Add(subCondition);
    }

    /// <summary>
    /// Gets the condition type
    /// </summary>
    internal SearchConditionType CondType
    {
      get
      {
        return mCondType;
      }
    }

    /// <summary>
    /// Gets all sub conditions
    /// </summary>
    internal List<SearchCondition> SubConditions
    {
      get
      {
        // The live list is returned, so callers that change it change this condition's children.
        return mSubConditions;
      }
    }

    /// <summary>
    /// Gets the name of the condition
    /// </summary>
    internal String CondName
    {
      get
      {
        return mCondName;
      }
    }

    /// <summary>
    /// Gets if the condition is enabled
    /// </summary>
    internal Boolean CondEnabled
    {
      get
      {
        return mCondEnabled;
      }
    }
  }
}
