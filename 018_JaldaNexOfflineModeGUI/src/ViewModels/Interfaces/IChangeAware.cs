/*
 * Reports whether an object has pending changes.
 */
namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IChangeAware
    {
        bool HasChanges { get; }
    }
}
