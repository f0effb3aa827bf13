/*
 * Builds one empty node-filter property for each column in NodeColumnInfoMap, in the map's order,
 * so every column has a placeholder value.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.J1587.FilterBlock
{
  internal class NodePropertyDescriptorList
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
    /// The list holds as many entries as the column map yields, each typed by its column's
    /// info.Type.
    /// </summary>
    internal NodePropertyDescriptorList() 
    {
      mPropertyList = new List<IFilterProperty>();
      
      foreach (ColumnInfo info in NodeColumnInfoMap.Instance())
      {
        mPropertyList.Add(new NodeFilterPropertyEmpty(info.Type));
      }
    }

    #endregion
  }
}
