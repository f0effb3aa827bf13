/*
 * The saved placement of the configuration dialog; position and size are nullable, while the
 * active tab index is not.
 */
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IConfigDialogState
    {
        int? Left { get; set; }

        int? Top { get; set; }

        int? Width { get; set; }

        int? Height { get; set; }

        int ActiveTabPageIndex { get; set; }
    }
}
