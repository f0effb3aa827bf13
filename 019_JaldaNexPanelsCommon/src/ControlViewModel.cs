/*
 * Represents a whole panel control, holding its separate symbol assignments in a BindingList whose
 * ItemAdded events point each new assignment's ParentID at this view model; both display flags are
 * fixed to true.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Vector.PopupList.Editors;
using JaldaNex.Panels.Design;
using JaldaNex.Panels.Design.Properties;
using Vector.WinFormsMvvm;
using Vector.PopupList.Data;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace JaldaNex.Panels.Common
{
    public class ControlViewModel : SymbolAssignmentBaseViewModel
    {
        private BindingList<SymbolAssignmentViewModel> mSymbolAssignments = new BindingList<SymbolAssignmentViewModel>();

        public ControlViewModel(IPanelControl control) 
            : base(control)
        {
            mSymbolAssignments.ListChanged += new ListChangedEventHandler(mSymbolAssignments_ListChanged);
        }

        public override bool ShowControlImage
        {
            get { return true; }
        }

        public override bool IsNameEditable
        {
            get
            {
                return true;
            }
        }

        public IList<SymbolAssignmentViewModel> SymbolAssignments
        {
            get
            {
                return mSymbolAssignments;
            }
        }

        /// <summary>
        /// Only additions are handled, so an item inserted at any index gets its ParentID, while a
        /// removed item keeps the one it had.
        /// </summary>
        private void mSymbolAssignments_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                mSymbolAssignments[e.NewIndex].ParentID = ID;
            }
        }
    }
}
