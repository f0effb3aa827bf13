using System.ComponentModel;

namespace JaldaNex.MappingDialog.Interfaces
{
  /// <summary>
  /// Interface of the group (use for the runtime group and the logical group).
  /// </summary>
  public interface IGroupModel : INotifyPropertyChanged
  {
    /// <summary>
    /// Gets or sets the bool variable is mapping is activated (true) or not.
    /// </summary>
    bool Active { get; set; }
    
    /// <summary>
    /// Gets or sets the name of the group.
    /// </summary>
    string Name { get; set; }
  }
}
