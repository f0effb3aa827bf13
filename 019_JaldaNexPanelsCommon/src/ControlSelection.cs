/*
 * Holds a panel's control selection as a view model: a primary control, an ordered list of
 * selected controls and an optional symbol-assignment display. Every change the BindingList
 * reports, whether an add, a removal or an item change, becomes a property-change notification for
 * Selection, so bindings see list edits as well as property sets. Equality compares contents
 * rather than identity, which lets MainViewModel skip redundant assignments.
 */
using System.Collections.Generic;

using Vector.WinFormsMvvm;
using System.Collections;
using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
    public class ControlSelection : ViewModelBase
    {
        ControlViewModel mPrimarySelection;
        public ControlViewModel PrimarySelection
        {
            get { return mPrimarySelection; }
            set
            {
                // Assigning the same reference again returns without raising a notification.
                if (mPrimarySelection == value)
                {
                    return;
                }

                mPrimarySelection = value;
                NotifyPropertyChanged(() => PrimarySelection);
            }
        }

        BindingList<ControlViewModel> mSelection;
        public IList<ControlViewModel> Selection
        {
            get { return mSelection; }
            private set
            {
                mSelection = (BindingList<ControlViewModel>)value;
                NotifyPropertyChanged(() => Selection);
            }
        }
        ISymbolAssignmentDisplay mSymbolAssignment;
        public ISymbolAssignmentDisplay SymbolAssignment
        {
            get { return mSymbolAssignment; }
            set
            {
                mSymbolAssignment = value;
                NotifyPropertyChanged(() => SymbolAssignment);
            } 
        }

        public ControlSelection(ControlViewModel primarySelection, ISymbolAssignmentDisplay symbolAssignment = null)
        {
            mSelection = new BindingList<ControlViewModel>();
            // Subscribing before any item is added makes every later list edit raise a Selection
            // notification.
            mSelection.ListChanged += new ListChangedEventHandler(mSelection_ListChanged);
            PrimarySelection = primarySelection;
            SymbolAssignment = symbolAssignment;
        }

        void mSelection_ListChanged(object sender, ListChangedEventArgs e)
        {
            NotifyPropertyChanged(() => Selection);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ControlSelection;
            // Two selections are equal when the primary control and symbol display match under the
            // != operator and both lists hold the same controls in the same order; for example [A,
            // B] and [B, A] are not equal.
            if (other == null
                || other.PrimarySelection != PrimarySelection
                || other.SymbolAssignment != SymbolAssignment
                || other.Selection.Count != Selection.Count
                )
            {
                return false;
            }

            for (int i = 0; i < other.Selection.Count; i++)
            {
                if (other.Selection[i] != Selection[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
