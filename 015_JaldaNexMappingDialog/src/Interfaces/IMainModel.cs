/*
 * Holds the observable IRtGroupModel list and exposes the default group read-only.
 */
using System.Collections.ObjectModel;

namespace JaldaNex.MappingDialog.Interfaces
{
    public interface IMainModel
    {
        ObservableCollection<IRtGroupModel> Groups { get; set; }
        IRtGroupModel DefaultRtGroup { get; }
    }
}
