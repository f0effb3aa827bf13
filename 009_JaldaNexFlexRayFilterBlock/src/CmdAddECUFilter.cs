using System;
using System.Collections.Generic;
using System.Linq;
using Vector.SymbolSelection;
using Vector.SymbolSelection.Controls;
using System.Collections;
using JaldaNex.FlexRay.FilterBlock.Utils;
using System.Windows.Forms;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// Opens the symbol selection dialog for FlexRay database nodes and passes one ActionParams to
    /// the delegate per selected node.
    /// </summary>
    class CmdAddECUFilter : CmdMenuBase
    {

        #region private members
        private FilterBlockComponent mComponent;
        private Action<object> ActionDelegate;
        #endregion
        #region public methods

        public CmdAddECUFilter(Action<object> actionDelegate, FilterBlockComponent component)
        {
            mEnabled = true;
            this.ActionDelegate = actionDelegate;
            mComponent = component;
        }

        public override string Name
        {
            get { return TextResources.CMD_ADD_FROM_DATABASE; }
        }

        public override IMenuItemBuilder CreateMenuItemBuilder()
        {
            return new MenuItemBuilder(this);
        }

        internal struct ActionParams
        {
            public string ecuName;
            public string dbName;
            public string nwName;
        }

        /// <summary>
        /// Handles the dialog's Apply path, so a selection can reach the delegate before the dialog
        /// is closed.
        /// </summary>
        private void SymbolSelectionDialog_DialogApplied(object sender, EventArgs e)
        {

            SymbolSelectionDialog dialog = sender as SymbolSelectionDialog;
            if (dialog == null)
            {
                return;

            }
            //Test, if the DialogResult proberty is set and the selected items should be retrieved there.
            OnSelectionApplied(dialog.SelectedItems);
        }

        /// <summary>
        /// Selected items of other bus types or item types are skipped without notice; an empty
        /// selection calls nothing.
        /// </summary>
        private void OnSelectionApplied(IEnumerable items)
        {
            if (ActionDelegate == null)
            {
                return;
            }
            // The cast in foreach throws if the dialog returns an item that is not a
            // SymbolSelectionItem.
            foreach (SymbolSelectionItem currentSymbol in items)
            {
                //filter symbol database nodes from FlexRay bus
                if (currentSymbol.BusType == JaldaNex.BusType.FlexRay && currentSymbol.ItemType == JaldaNex.SymbolItemType.DatabaseNode)
                {
                    ActionParams data = new ActionParams();
                    data.ecuName = currentSymbol.NodeName;
                    data.dbName = currentSymbol.DatabaseName;
                    data.nwName = currentSymbol.NetworkName;
                    // The struct is boxed into object, so the receiving delegate must unbox it as
                    // CmdAddECUFilter.ActionParams.
                    ActionDelegate(data);
                }
            }
          
        }

        /// <summary>
        /// Both Apply and OK deliver the current selection, so one node can be passed to the
        /// delegate more than once.
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            SymbolSelectionDialog dialog = mComponent.ApplicationInterface.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
            if (dialog == null)
            {
                return;
            }
            //Use the default configuration for the SymbolSelectionDialog and modify only this properties, that are
            //important for us.
            dialog.SelectableSymbolTypes = SymbolTypes.DatabaseNodes;				//We only want node names.
            dialog.Options.MultiSelect = true;							//Selection of multiple items should be possible.
            dialog.Options.VisibleBusTypes = BusTypes.FlexRay;
            // The handler is attached for the duration of the modal dialog and removed afterwards,
            // because the application hands out the dialog and a stale handler would fire later.
            dialog.DialogApplied += new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
            //With ShowDialog we show the dialog as modal form.
            DialogResult result = dialog.ShowDialog();
            //Test, if we should apply the selection to the filter (after the dialog is closed).
            if (result == DialogResult.OK)
            {
                OnSelectionApplied(dialog.SelectedItems);
            }
            // Removing with a new delegate instance works because delegate equality compares
            // target and method.
            dialog.DialogApplied -= new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
        }



        #endregion
    }
}
