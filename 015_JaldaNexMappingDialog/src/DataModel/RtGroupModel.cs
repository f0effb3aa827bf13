/*
 * Holds a runtime group's name, active flag and logical groups, and raises change notifications
 * for binding. A default group cannot be switched off, and becoming the default forces it active.
 * Dispose releases each contained logical group.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.Properties;
using Vector.WinFormsMvvm;

namespace JaldaNex.MappingDialog.DataModel
{
  public class RtGroupModel : ModelBase, IRtGroupModel, IGroupModel
  {
    private ObservableCollection<ILogicalGroupModel> mLogicalGroupModelList = new ObservableCollection<ILogicalGroupModel>();
    private string mName;
    private bool mActive;
    private bool mIsDefaultRtGroup;

    /// <summary>
    /// Active is set before IsDefaultRtGroup, so ("G", false, true) first stores false and then the
    /// default flag forces the field to true.
    /// </summary>
    public RtGroupModel(string name, bool active, bool isDefaultRtGroup)
    {
      this.Name = name;
      this.Active = active;
      this.IsDefaultRtGroup = isDefaultRtGroup;
    }

    public string Name
    {
      get
      {
        return this.mName;
      }
      set
      {
        this.mName = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.Name));
      }
    }

    public bool Active
    {
      get
      {
        return this.mActive;
      }
      set
      {
        // A default group ignores any attempt to deactivate it.
        if (this.IsDefaultRtGroup && !value)
          return;
        if (this.mActive == value)
          return;
        this.mActive = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.Active));
      }
    }

    public bool IsDefaultRtGroup
    {
      get
      {
        return this.mIsDefaultRtGroup;
      }
      set
      {
        if (this.mIsDefaultRtGroup == value)
          return;
        this.mIsDefaultRtGroup = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.IsDefaultRtGroup));
        if (!this.mIsDefaultRtGroup)
          return;
        // Written to the field directly, so no Active notification is raised.
        this.mActive = true;
      }
    }

    public ObservableCollection<ILogicalGroupModel> LogicalGroupModelList
    {
      get
      {
        return this.mLogicalGroupModelList;
      }
      set
      {
        this.mLogicalGroupModelList = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.LogicalGroupModelList));
      }
    }

    public string GetNextLogicalGroupName()
    {
      // Joins the resource text and the next index from MappingHelper with one space.
      return string.Format("{0} {1}", Resources.GenericLogicalGroupName, MappingHelper.GetNextLogicalGroupIndex());
    }

    public void Dispose()
    {
      // Each entry must be a LogicalGroupModel for the cast; the list itself is not cleared.
      foreach (LogicalGroupModel logicalGroupModel in (Collection<ILogicalGroupModel>) this.mLogicalGroupModelList)
        logicalGroupModel.Dispose();
    }
  }
}
