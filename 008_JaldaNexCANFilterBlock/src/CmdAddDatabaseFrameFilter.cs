using System;
using System.Collections;
using System.Collections.Generic;
using Vector.SymbolSelection.Controls;
using JaldaNex.CAN.FilterBlock.Misc;

namespace JaldaNex.CAN.FilterBlock
{
  /// <summary>
  /// Implements the <see cref="IMenuCommand" /> interface which provides a general action
  /// that invokes a method to a frame filter into the <see cref="FilterModel" />.
  /// 
  /// Adding is opening a DBDlg and create a new configured databaseframe filter for every CANFrame.
  /// The CmdAddDatabaseFrameFilter class supports adding frame filters from CAN databases.
  /// 
  /// </summary>
  class CmdAddDatabaseFrameFilter : IMenuCommand
  {
    public CmdAddDatabaseFrameFilter(FilterBlockComponent component, Action<object> actionDelegate)
    {
      mComponent = component;
      ActionDelegate = actionDelegate;
    }
    #region IMenuCommand Members

    public string Name
    {
      get { return TextResources.CMD_ADD_FROM_DATABASE; }
    }

    public IMenuItemBuilder CreateMenuItemBuilder()
    {
      return new MenuItemBuilder(this);
    }

    internal struct ActionParams
    {
      public SymbolSelectionItem item;
    }

    /// <summary>
    /// Handles the Apply action while the dialog is still open. Confirming with OK is handled in
    /// Execute.
    /// </summary>
    private void SymbolSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
    {
      // eval sender
      SymbolSelectionDialog ssDlg = sender as SymbolSelectionDialog;
      if (ssDlg == null)
      {
        return;
      }   

      OnSelectionApplied(ssDlg.SelectedItems);
    }

    void OnSelectionApplied(IEnumerable items)
    {
      // add all items to the model (no checking for the right bus type or general support)
      foreach (SymbolSelectionItem item in items)
      {
        // Only CAN message frames are used. Each one is passed in an ActionParams struct, which is
        // boxed as an object for the delegate.
        if ((item.BusType == BusType.CAN) && (item.ItemType == SymbolItemType.MessageFrame))
        {
          ActionParams actParams = new ActionParams();
          actParams.item = item;

          // invoke callback  
          if (this.ActionDelegate != null)
          {
            this.ActionDelegate(actParams);
          }
        }
      }
    }

    public void Execute(object sender, System.EventArgs e)
    {
      //
      // get dialog from CANalyzer
      //
      SymbolSelectionDialog ssDlg = mComponent.ApplicationInterface.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
      if (ssDlg == null)
      {
        return;
      }


      // Limits the dialog to multi-selection of CAN frames on CAN networks.
      ssDlg.SelectableSymbolTypes = SymbolTypes.CANFrame;
      ssDlg.Options.MultiSelect = true;
      ssDlg.Options.VisibleBusTypes = BusTypes.CAN;

      // register for selection event
      ssDlg.DialogApplied += new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);


      if (ssDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // Items accepted with OK are delivered here. Items applied earlier in the same session are
        // delivered again.
        OnSelectionApplied(ssDlg.SelectedItems);
      }

      // The handler is removed after the dialog closes, because the dialog is shared.
      ssDlg.DialogApplied -= new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
    }


    public bool Enabled
    {
      get { return true; }
    }
    #endregion

    FilterBlockComponent mComponent = null;
    System.Action<object> ActionDelegate = null;
  }
}
