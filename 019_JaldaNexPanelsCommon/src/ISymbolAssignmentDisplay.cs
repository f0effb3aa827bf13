/*
 * Describes one entry of a symbol assignment view. The entry holds self and parent references of
 * its own interface type, control type and property names, and editability and display flags. It
 * also carries the symbol configuration, a popup-list edit value, a bindable list of detail view
 * models and a change command, and it raises property change notifications through
 * INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Vector.PopupList.Editors;
using Vector.WinFormsMvvm;

namespace JaldaNex.Panels.Common
{
    public interface ISymbolAssignmentDisplay : INotifyPropertyChanged
    {
        /// <summary>
        /// ID and ParentID hold ISymbolAssignmentDisplay references rather than numbers, and only
        /// ParentID is settable, so an entry's parent can be replaced while its own ID cannot.
        /// </summary>
        ISymbolAssignmentDisplay ID { get; }

        ISymbolAssignmentDisplay ParentID { get; set; }

        string Name { get; set; }

        Type ControlType { get; }

        string ControlTypeName { get; }

        string ControlTypeWithPropertyName { get; }

        string PropertyName { get; }

        bool IsSymbolEditable { get; }

        bool IsNameEditable { get; }

        bool ShallBeShownOnSymbolFilter { get; }

        bool ShowControlImage { get; }

        SymbolConfiguration SymbolConfiguration { get; set; }

        PopupListEditValue SymbolNameEditValue { get; set; }

        BindingList<SymbolDetailsViewModel> DetailsViewModels { get; }

        ICommand ChangeSymbolCommand { get; }

        int SymbolImageIndex { get; }
    }
}
