/*
 * A shared flag that switches a view model between editable and read-only.
 */
namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IEditableViewModel
    {
        bool IsEditable { get; set; }
    }
}
