/*
 * Opens the host's symbol selection dialog for FlexRay database frames and turns each chosen frame
 * into a timing record for a caller-supplied callback. Execute sets the dialog up for
 * multi-selection of frames, subscribes to its apply event and shows it modally. Each Apply press
 * hands the current selection over, and so does closing with OK. OnSelectionApplied keeps only
 * FlexRay database messages and splits each symbol's ID through Helper.ParseFrameTiming into slot,
 * base cycle, repetition and channel mask. It then passes an ActionParams value to the delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.SymbolSelection;
using Vector.SymbolSelection.Controls;
using System.Collections;
using JaldaNex.BusMasks;
using System.Windows.Forms;
using JaldaNex.FlexRay.FilterBlock.Utils;


namespace JaldaNex.FlexRay.FilterBlock
{
    class CmdAddDatabaseFrameFilter : CmdMenuBase
    {
        #region protected members
        private FilterBlockComponent mComponent;
        private Action<object> ActionDelegate;
        #endregion

        #region public methods
        public CmdAddDatabaseFrameFilter(FilterBlockComponent component, Action<object> actionDelegate)
        {
            mEnabled = true;
            mComponent = component;
            ActionDelegate = actionDelegate;
        }

        public override string Name
        {
            get { return TextResources.CMD_ADD_FROM_DATABASE; }
        }

        public override IMenuItemBuilder CreateMenuItemBuilder()
        {
            return new MenuItemBuilder(this);
        }
        /// <summary>
        /// Reaches the callback boxed as object, so the receiver must cast back to this nested
        /// type; the numbers come from ParseFrameTiming and the names from the selected symbol.
        /// </summary>
        internal struct ActionParams
        {
            public Int32 slotId;
            public Int32 baseCycle;
            public Int32 cycleRep;
            public Int32 channelMask;
            public string dbName;
            public string nwName;
        }
        #endregion
        #region SymbolSelectionDialog utils
        private void SymbolSelectionDialog_DialogApplied(object sender, EventArgs e)
        {

            // Returns quietly when the event is raised by something other than a
            // SymbolSelectionDialog.
            SymbolSelectionDialog dialog = sender as SymbolSelectionDialog;
            if (dialog == null)
            {
                return;

            }
            //Test, if the DialogResult proberty is set and the selected items should be retrieved there.
            OnSelectionApplied(dialog.SelectedItems);
        }

        private void OnSelectionApplied(IEnumerable items)
        {
    
            // Items of other bus types or item kinds are skipped without notice, and each matching
            // frame produces exactly one callback call.
            foreach (SymbolSelectionItem currentSymbol in items)
            {
                //filter symbol database frames from FlexRay bus
                if (currentSymbol.BusType == JaldaNex.BusType.FlexRay
                    && currentSymbol.ItemType == JaldaNex.SymbolItemType.DatabaseMessage)
                {
                    Int32 slotId;
                    Int32 baseCycle;
                    Int32 cycleRep;
                    Int32 channelMask;
                    Utils.Helper.ParseFrameTiming(currentSymbol.ID, out slotId, out baseCycle, out cycleRep, out channelMask);
                    ActionParams data = new ActionParams();
                    data.slotId = slotId;
                    data.baseCycle = baseCycle;
                    data.cycleRep = cycleRep;
                    data.channelMask = channelMask;
                    data.dbName = currentSymbol.DatabaseName;
                    data.nwName = currentSymbol.NetworkName;
                    // The null check sits inside the loop, so without a delegate every frame ID is
                    // still parsed but nothing is reported.
                    if (ActionDelegate != null)
                    {
                        ActionDelegate(data);
                    }
                }
            }

        }

        public override void Execute(object sender, EventArgs e)
        {
            // If the host supplies no dialog, or one of another type, the command ends without
            // showing anything.
            SymbolSelectionDialog dialog = mComponent.ApplicationInterface.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
            if (dialog == null)
            {
                return;
            }
            //Use the default configuration for the SymbolSelectionDialog and modify only this properties, that are
            //important for us.
            dialog.SelectableSymbolTypes = SymbolTypes.DatabaseMessages;				//We only want frame names.
            dialog.Options.MultiSelect = true;							//Selection of multiple items should be possible.
            dialog.Options.VisibleBusTypes = BusTypes.FlexRay;
            // The handler is attached before the modal ShowDialog call so that Apply presses made
            // while the dialog is open reach OnSelectionApplied.
            dialog.DialogApplied += new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
            //With ShowDialog we show the dialog as modal form.
            DialogResult result = dialog.ShowDialog();
            //Test, if we should apply the selection to the filter (after the dialog is closed).
            if (result == DialogResult.OK)
            {
                OnSelectionApplied(dialog.SelectedItems);
            }
            // A freshly created delegate removes the earlier subscription because delegates with
            // the same target and method compare equal, so later uses of the dialog object no
            // longer call into this command.
            dialog.DialogApplied -= new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);

        }
        #endregion
    }
}
