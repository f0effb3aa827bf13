/*
 * Represents one node of a software-component tree. SetParent keeps the parent and child links
 * consistent: it removes the node from the old parent's Children and appends it to the new
 * parent's Children, creating that list if it is missing. Setting EnabledForImport passes the
 * value to each child, and SWCInfo children pass it further down. GetDepth and GetSwcPath both
 * walk up the parent chain. A computed path starts with the root's EcuName unless a path was
 * stored explicitly with SetSwcPath.
 */
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
  /// <summary>
  /// Describes the properties of a software component and its place in the component hierarchy.
  /// </summary>
  class SWCInfo : ISWCInfo
  {
    #region SWCInfo implementation

    #region ISWCInfo properties
    private bool mEnabledForImport = false;
    public bool EnabledForImport
    {
      get
      {
        return mEnabledForImport;
      }
      set
      {
        mEnabledForImport = value;

        if (this.Children != null)
        {
          // Transfer change to children
          foreach (var child in Children)
          {
            child.EnabledForImport = value;
          }
        }
      }
    }

    public string ShortName
    {
      get;
      set;
    }

    public string EcuName
    {
      get;
      set;
    }

    public string PrototypeName
    {
      get;
      set;
    }

    public SWCType Type
    {
      get;
      set;
    }

    public List<ISWCInfo> Children
    {
      get;
      set;
    }

    private ISWCInfo mParent = null;
    public ISWCInfo Parent
    {
      get
      {
        return mParent;
      }
    }
    #endregion

    #region ISWCInfo methods

    public SWCInfo()
    {
      Children = new List<ISWCInfo>();
    }

    public ISWCInfo GetParent()
    {
      return this.mParent;
    }

    public void SetParent(ISWCInfo value)
    {
      //if "old parent" exists, remove from "old parents child list"
      if ((mParent != null) && (mParent.Children != null) && (mParent.Children.Contains((ISWCInfo)this)))
      {
        mParent.Children.Remove(this);
      }

      // set new Parent
      if (value != null)
      {
        if (value.Children == null)
        {
          value.Children = new List<ISWCInfo>();
        }
        value.Children.Add(this);
      }

      this.mParent = value;
    }

    public ushort GetDepth()
    {
      if (this.GetParent() == null)
      {
        return 0;
      }
      else
      {
        // Example: a root with no parent gives 0, its child gives 1, and a grandchild gives 2.
        return (ushort)(1 + this.GetParent().GetDepth());
      }
    }

    public static string PathDelimiter = "/";

    private string mSwcPath = null;
    public string GetSwcPath()
    {
      // A path stored through SetSwcPath wins, and a null or empty stored path means it is
      // computed each time. Example: EcuName "Ecu1", root "A" and child "B" give "Ecu1/A/B" for B;
      // only the root's EcuName is used.
      if (string.IsNullOrEmpty(mSwcPath))
      {
        if (this.GetParent() == null)
        {
          return this.EcuName + PathDelimiter + this.ShortName;
        }
        else
        {
          return this.GetParent().GetSwcPath() + PathDelimiter + this.ShortName;
        }
      }
      return mSwcPath;
    }

    public void SetSwcPath(string value)
    {
      this.mSwcPath = value;
    }
    #endregion

    #endregion
  }
}
