/*
 * Lets the user pick FlexRay PDUs or frames in the host's symbol selection dialog and reports one
 * PDU identity per callback call. A chosen PDU is reported under its own ID. A chosen frame is
 * expanded through Helper.GetMappedPDUs against the application database into the PDUs mapped to
 * it, and each of these is reported separately with the frame's database and network names.
 * Execute shows the dialog modally and forwards Apply presses through the event handler. It also
 * hands the selection over when the dialog closes with OK, then unsubscribes.
 */
using System;
using System.Collections.Generic;
using Vector.SymbolSelection;
using Vector.SymbolSelection.Controls;
using System.Collections;
using System.Windows.Forms;
using JaldaNex.FlexRay.FilterBlock.Utils;

namespace JaldaNex.FlexRay.FilterBlock
{
    using IFlexRayPDU = Vector.COMdbLib.IFlexRayPDU;
    class CmdAddPDUFilter : CmdMenuBase
    {
        #region private members
        private Action<object> ActionDelegate;
        private FilterBlockComponent mComponent;
        #endregion
        #region public methods
     
        public CmdAddPDUFilter(FilterBlockComponent component, Action<object> actionDelegate)
        {
            mEnabled = true;
            ActionDelegate = actionDelegate;
            mComponent = component;
        }

        public override string Name
        {
            get 
            {
                return TextResources.CMD_ADD_FROM_DATABASE;
            }
        }

        public override IMenuItemBuilder CreateMenuItemBuilder()
        {
            return new MenuItemBuilder(this);
        }
    

        /// <summary>
        /// Ignores events whose sender is not a SymbolSelectionDialog.
        /// </summary>
        private void SymbolSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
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
        /// Passed boxed as object; pduId is the symbol's own ID for a selected PDU, or the mapped
        /// PDU's ID cast to int for a selected frame.
        /// </summary>
        internal struct ActionParams
        {
            public Int32 pduId;
            public string dbName;
            public string nwName;
        }

        private void OnSelectionApplied(IEnumerable items)
        {
            // With no callback nothing could be reported, so the loop and the database lookups for
            // frames are skipped entirely.
            if (ActionDelegate == null)
            {
                return;
            }
            foreach (SymbolSelectionItem currentSymbol in items)
            {
                // Items on other buses are dropped; the two item-type checks below are
                // independent, so an item matching neither produces no call.
                if (currentSymbol.BusType == JaldaNex.BusType.FlexRay)
                {
                    //select pdu
                    if (currentSymbol.ItemType == JaldaNex.SymbolItemType.DatabasePdu)
                    {
                       
                        ActionParams data = new ActionParams();
                        data.pduId = currentSymbol.ID;
                        data.dbName = currentSymbol.DatabaseName;
                        data.nwName = currentSymbol.NetworkName;
                        ActionDelegate(data);
                    }
                    //select frames mapped pdu
                    if (currentSymbol.ItemType == JaldaNex.SymbolItemType.DatabaseMessage)
                    {
                        // A frame mapped to two PDUs yields two callbacks with different pduId
                        // values but the same dbName and nwName; the lookup uses the symbol's
                        // database name and ID.
                        List<IFlexRayPDU> pdus = Utils.Helper.GetMappedPDUs(mComponent.ApplicationInterface.Application.Database, currentSymbol.DatabaseName, currentSymbol.ID);
                        foreach (IFlexRayPDU currentPdu in pdus)
                        {
                            ActionParams data = new ActionParams();
                            data.pduId = (int)currentPdu.ID;
                            data.dbName = currentSymbol.DatabaseName;
                            data.nwName = currentSymbol.NetworkName;
                            ActionDelegate(data);
                        }

                    }

                }
            }
          

        }

        public override void Execute(object sender, EventArgs e)
        {
            SymbolSelectionDialog dialog = mComponent.ApplicationInterface.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
            if (dialog == null)
            {
                return;
            }
            //Use the default configuration for the SymbolSelectionDialog and modify only this properties, that are
            //important for us.
            dialog.SelectableSymbolTypes = SymbolTypes.DatabaseMessages | SymbolTypes.DatabasePdus;
            // Multi-selection together with both symbol types lets one dialog session mix PDUs and
            // frames.
            dialog.Options.MultiSelect = true;							//Selection of multiple items should be possible.
            dialog.Options.VisibleBusTypes = BusTypes.FlexRay;
            // The handler is attached before ShowDialog so that Apply presses during the modal
            // session are handled.
            dialog.DialogApplied += new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
            //With ShowDialog we show the dialog as modal form.
            DialogResult result = dialog.ShowDialog();
            //Test, if we should apply the selection to the filter (after the dialog is closed).
            if (result == DialogResult.OK)
            {
                // Runs after the dialog has closed with OK, in addition to any earlier Apply
                // presses.
                OnSelectionApplied(dialog.SelectedItems);
            }
            // Detaching stops later uses of the dialog object from calling back into this command.
            dialog.DialogApplied -= new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
        }
        #endregion
    }
}
