using System;
using System.Collections.Generic;
using System.Collections;
using Vector.SymbolSelection.Controls;
using JaldaNex.CAN.FilterBlock.Misc;

namespace JaldaNex.CAN.FilterBlock
{
  /// <summary>
  /// Implements the <see cref="IMenuCommand" /> interface which provides a general action
  /// that invokes a method to add a ECU filter to the <see cref="FilterModel" />.
  /// 
  /// Adding is opening a DBDlg and create a new configured ECU filter for every ECU SymbolSelectionItem.
  /// The CmdAddECUFilter class supports adding ECUFilters from CAN databases.
  /// </summary>
  class CmdAddECUFilter : IMenuCommand
  {
    /// <summary>
    /// Constructs an instance of <see cref="CmdAddECUFilter" /> class and sets the name of the command.
    /// </summary>
    public CmdAddECUFilter(Action<ActionParams> actionDelegate, FilterBlockComponent component)
    {
      ActionDelegate = actionDelegate;
      mComponent = component;
    }

    #region IMenuCommand Members

    public string Name
    {
      get { return TextResources.CMD_ADD_ECU_FROM_DATABASE; }
    }

    public IMenuItemBuilder CreateMenuItemBuilder()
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
    /// Handles the Apply action while the dialog is still open. Confirming with OK is handled
    /// separately in Execute.
    /// </summary>
    private void SymbolSelectionDialog_DialogApplied(object sender, EventArgs e)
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
      // If there is no callback, the whole selection is ignored.
      if (this.ActionDelegate == null)
      {
        return;
      }

      // add all ECU's to the model (no checking for the right bus type or general support)
      foreach (SymbolSelectionItem item in items)
      {
        // Only CAN ECU items are used. All other selected items are skipped without notice.
        if ((item.BusType == BusType.CAN) && (item.ItemType == SymbolItemType.ECU))
        {
          ActionParams actParams = new ActionParams();
          actParams.ecuName = item.NodeName;
          actParams.dbName = item.DatabaseName;
          actParams.nwName = item.NetworkName;

          // invoke callback  
          this.ActionDelegate(actParams);          
        }
      }
    }

    /// <summary>
    /// The dialog is supplied by the application and may be shared, so the handler is attached only
    /// while this dialog is shown.
    /// </summary>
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

      // Limits the dialog to multi-selection of ECUs on CAN networks.
      ssDlg.SelectableSymbolTypes = SymbolTypes.AllECU;
      ssDlg.Options.MultiSelect = true;
      ssDlg.Options.VisibleBusTypes = BusTypes.CAN;

      // register for selection event
      ssDlg.DialogApplied += new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);

      // show dialog symbol selection
      if (ssDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // Items accepted with OK are delivered here. If they were already applied earlier, the
        // callback runs a second time for the same items.
        OnSelectionApplied(ssDlg.SelectedItems);
      }

      // deregister event
      ssDlg.DialogApplied -= new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
      
    }

    public bool Enabled
    {
      get { return true; }
    }
    #endregion

    FilterBlockComponent mComponent = null;
    Action<ActionParams> ActionDelegate = null;
  }
}
