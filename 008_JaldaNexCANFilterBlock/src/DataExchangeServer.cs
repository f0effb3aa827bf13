/*
 * Starts a drag-and-drop of filter rows as CAN message symbols, building an exchange list from the
 * frame filters among the rows, and reports whether such a drag is running.
 */
using System.Collections.Generic;
using JaldaNex.DataExchange;

namespace JaldaNex.CAN.FilterBlock
{
  static class DataExchangeServer
  {
    static bool mDragInProgress = false;
    internal static bool DragInProgress
    {
      get{return mDragInProgress;}
    }

    internal static void DragFrameData(System.Collections.Generic.List<IConfiguredFilter> dataRows, FilterBlockComponent component)
    {
      // A null or empty row list returns here; a list with no CAN frame filters also starts no
      // drag, because items stays empty.
      if ((dataRows == null) || (dataRows.Count == 0))
      {
        return;
      }

      System.Collections.Generic.List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();

      // Each frame filter of a CAN frame goes out as a message symbol; other rows are skipped.
      foreach (IConfiguredFilter filter in dataRows)
      {
        IConfiguredFrameFilter frameFilter = filter as IConfiguredFrameFilter;

        if (frameFilter != null)
        {
          IConfiguredCANFrame cEvent = frameFilter.ConfigEvent as IConfiguredCANFrame;
          if (cEvent != null)
          {
            // The frame's name fills both Name and MessageName, and its ID is cast to int.
            items.Add(new SymbolSelectionItem { BusType = BusType.CAN, ItemType = SymbolItemType.Message, ID = (int)cEvent.ID, Name = cEvent.Name, MessageName = cEvent.Name, NodeName = cEvent.SendNode, DatabaseName = cEvent.DatabaseName });
          }
        }
      }

      if (items.Count > 0)
      {
        IExchangeDataList dragList = DataExchangeFactory.CreateExchangeDataList();

        foreach (SymbolSelectionItem item in items)
        {
          dragList.AddSymbolicData(item, null);
        }

        // DragInProgress is true while DragDataList runs and false again once it returns.
        mDragInProgress = true;
        DragAndDrop.DragDataList(dragList);
        mDragInProgress = false;
      }
    }
  }
}
