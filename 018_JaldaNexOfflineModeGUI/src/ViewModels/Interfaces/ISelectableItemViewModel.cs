/*
 * Wraps an item of type T with its display text and a selected flag that can be set.
 */
using System.ComponentModel;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    public interface ISelectableItemViewModel<T> : INotifyPropertyChanged
    {
        T Item { get; }

        string ItemText { get; }

        bool Selected { get; set; }
    }
}
