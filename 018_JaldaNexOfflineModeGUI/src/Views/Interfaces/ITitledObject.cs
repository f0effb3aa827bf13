/*
 * Any object that exposes a read-only title string.
 */
namespace JaldaNex.OfflineMode.GUI.Views.Interfaces
{
    interface ITitledObject
    {
        string Title { get; }
    }
}
