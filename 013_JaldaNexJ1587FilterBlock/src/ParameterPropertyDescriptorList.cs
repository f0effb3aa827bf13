/*
 * Builds one empty parameter-filter property for each column in ParameterColumnInfoMap, in the
 * map's order, giving every column a placeholder.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.J1587.FilterBlock
{
  internal class ParameterPropertyDescriptorList
  {
    #region Data Fields

    private List<IFilterProperty> mPropertyList;

    public List<IFilterProperty> Properties
    {
      get { return mPropertyList; }
      set { mPropertyList = value; }
    }

    #endregion

    #region Construction

    /// <summary>
    /// Properties can later be swapped out through its setter, but it starts with one empty entry
    /// for each column's info.Type.
    /// </summary>
    internal ParameterPropertyDescriptorList() 
    {
      mPropertyList = new List<IFilterProperty>();
      
      foreach (ColumnInfo info in ParameterColumnInfoMap.Instance())
      {
        mPropertyList.Add(new ParameterFilterPropertyEmpty(info.Type));
      }
    }

    #endregion
  }
}
