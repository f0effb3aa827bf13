/*
 * Menu command that opens the symbol selection dialog limited to J1587 nodes with multi-select and
 * passes each chosen node's node, database and network names to the action delegate. Selections
 * arrive both from DialogApplied while the dialog is open and from an OK close.
 */
using System;
using System.Windows.Forms;
using JaldaNex;
using Vector.CommonUtilities;
using Vector.SymbolSelection.Controls;
using System.Collections;

namespace JaldaNex.J1587.FilterBlock
{
	internal class CmdAddNodeFilter : IMenuCommand
	{
		private FilterBlockComponent mComponent;

		private Action<object> ActionDelegate;

		/// <summary>
		/// Argument order differs from CmdAddDatabasePGFilter: the delegate comes first, then the
		/// component.
		/// </summary>
		public CmdAddNodeFilter(Action<object> actionDelegate, FilterBlockComponent component)
		{
			ActionDelegate = actionDelegate;
			mComponent = component;
		}

		#region IMenuCommand Members

		public string Name
		{
			get
			{
				return TextResources.CMD_ADD_FROM_DATABASE;
			}
		}

		public IMenuItemBuilder CreateMenuItemBuilder()
		{
			return new MenuItemBuilder(this);
		}

		/// <summary>
		/// Handles Apply presses; senders that are not a SymbolSelectionDialog are ignored.
		/// </summary>
		private void SymbolSelectionDialog_FormApplied(object sender, DialogAppliedEventArgs e)
		{
			SymbolSelectionDialog dialog = sender as SymbolSelectionDialog;
			if (dialog == null)
			{
				return;
			}

			OnSelectionApplied(dialog.SelectedItems);
		}

		private void OnSelectionApplied(IEnumerable items)
		{
			// Without a delegate there is nothing to report, so the items are not even enumerated.
			if (ActionDelegate == null)
			{
				return;
			}

			foreach (SymbolSelectionItem symbolSelectionItem in items)
			{
				// Only J1587 node items are forwarded; each one produces a separate delegate call.
				if (BusType.J1587 == symbolSelectionItem.BusType && SymbolItemType.Node == symbolSelectionItem.ItemType)
				{
					ActionParams actionParams = default(ActionParams);
					actionParams.nodeName = symbolSelectionItem.NodeName;
					actionParams.dbName = symbolSelectionItem.DatabaseName;
					actionParams.nwName = symbolSelectionItem.NetworkName;
					ActionDelegate(actionParams);
				}
			}
		}

		public void Execute(object sender, EventArgs e)
		{
			// If the application does not return a SymbolSelectionDialog, the command does
			// nothing.
			SymbolSelectionDialog dlg = mComponent.ApplicationInterface.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
			if (dlg == null)
			{
				return;
			}

			dlg.Options.VisibleBusTypes = BusTypes.J1587;
			dlg.SelectableSymbolTypes = SymbolTypes.Nodes;
			dlg.Options.MultiSelect = true;

			dlg.DialogApplied += new DialogAppliedEventHandler(SymbolSelectionDialog_FormApplied);

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				OnSelectionApplied(dlg.SelectedItems);
			}

			// Detached once the dialog closes so the handler does not remain on the dialog
			// instance.
			dlg.DialogApplied -= new DialogAppliedEventHandler(SymbolSelectionDialog_FormApplied);
		}

		public Boolean Enabled
		{
			get
			{
				return true;
			}
		}
		#endregion
		/// <summary>
		/// Passed to the delegate boxed as object; the receiver unboxes it to this nested type.
		/// </summary>
		internal struct ActionParams
		{
			public string nodeName;
			public string dbName;
			public string nwName;
		}

	}
}
