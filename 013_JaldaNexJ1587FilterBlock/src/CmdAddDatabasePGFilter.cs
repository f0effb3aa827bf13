/*
 * Menu command that opens the application's symbol selection dialog limited to J1587 messages with
 * multi-select, then hands each chosen J1587 message to the action delegate. Selections are
 * delivered both when the dialog raises DialogApplied and when it closes with OK.
 */
using System;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.J1587;
using Vector.CommonUtilities;
using Vector.SymbolSelection.Controls;
using System.Collections;
using Vector.SymbolSelection;
using System.Collections.Generic;

namespace JaldaNex.J1587.FilterBlock
{
	internal class CmdAddDatabasePGFilter : IMenuCommand
	{
		private FilterBlockComponent mComponent;

		/// <summary>
		/// Receives a boxed ActionParams, so the receiver has to unbox to this class's nested
		/// struct.
		/// </summary>
		private Action<object> ActionDelegate;

		public CmdAddDatabasePGFilter(FilterBlockComponent component, Action<object> actionDelegate)
		{
			mComponent = component;
			ActionDelegate = actionDelegate;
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
		/// Handles Apply presses while the dialog stays open; senders that are not a
		/// SymbolSelectionDialog are ignored.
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
			foreach (SymbolSelectionItem symbolSelectionItem in items)
			{
				// Items of other bus types or item types are skipped even if the dialog returns
				// them.
				if (BusType.J1587 == symbolSelectionItem.BusType && SymbolItemType.Message == symbolSelectionItem.ItemType)
				{
					ActionParams actionParams = default(ActionParams);
					actionParams.item = symbolSelectionItem;
					if (ActionDelegate != null)
					{
						ActionDelegate(actionParams);
					}
				}
			}
		}

		public void Execute(object sender, EventArgs e)
		{
			// When the application returns no SymbolSelectionDialog, the command does nothing.
			SymbolSelectionDialog dlg = mComponent.ApplicationInterface.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
			if (dlg == null)
			{
				return;
			}

			dlg.Options.VisibleBusTypes = BusTypes.J1587;
			dlg.SelectableSymbolTypes = SymbolTypes.Messages;
			dlg.Options.MultiSelect = true;

			dlg.DialogApplied += new DialogAppliedEventHandler(SymbolSelectionDialog_FormApplied);

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				OnSelectionApplied(dlg.SelectedItems);
			}

			// Detached after the dialog closes so this command's handler does not remain on the
			// dialog instance.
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
		/// Wraps the selected item; passed as object, so it is boxed on each call.
		/// </summary>
		internal struct ActionParams
		{
			public SymbolSelectionItem item;
		}

	}
}
