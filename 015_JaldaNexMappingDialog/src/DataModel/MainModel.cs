/*
 * Root model holding the observable runtime groups; DefaultRtGroup scans them on each read for the
 * first flagged default and returns null when none is flagged.
 */
using System.Collections.ObjectModel;
using JaldaNex.MappingDialog.Interfaces;
using System.Linq;

namespace JaldaNex.MappingDialog.DataModel
{
  public class MainModel:ModelBase, IMainModel
  {
    public ObservableCollection<IRtGroupModel> Groups 
    {
      get
      {
        return mGroups;
      }
      set
      {
        mGroups = value;
        NotifyPropertyChanged(() => Groups);
      }
    }
    public IRtGroupModel DefaultRtGroup
    {
      get
      {
        return mGroups.Where(x => x.IsDefaultRtGroup).FirstOrDefault();
      }
    }
    private ObservableCollection<IRtGroupModel> mGroups = new ObservableCollection<IRtGroupModel>();

  }
}
