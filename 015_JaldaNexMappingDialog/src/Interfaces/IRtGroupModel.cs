/*
 * Describes a group holding an observable list of logical groups, a default-group flag, and a
 * source for the next logical-group name.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace JaldaNex.MappingDialog.Interfaces
{
    public interface IRtGroupModel : IGroupModel, INotifyPropertyChanged, IDisposable
    {
        bool IsDefaultRtGroup { get; set; }
        ObservableCollection<ILogicalGroupModel> LogicalGroupModelList { get; }
        string GetNextLogicalGroupName();
    }
}
