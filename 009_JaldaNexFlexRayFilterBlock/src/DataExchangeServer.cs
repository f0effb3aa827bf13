/*
 * Builds symbolic drag-and-drop items from selected filter rows and starts a drag with them. There
 * is one method each for FlexRay frames, PDUs and ECUs. Each method keeps only rows of its filter
 * type whose configured event has the matching FlexRay type. It fills a SymbolSelectionItem per
 * row, resolving the network name from the filter's channel through the application configuration.
 * It then wraps the items in an exchange data list and passes it to DragAndDrop.DragDataList.
 * DragInProgress is true only during that call, and ECUDataExchangeClient reads it to ignore
 * symbolic data arriving meanwhile.
 */
using System.Collections.Generic;
using JaldaNex.FlexRay.FilterBlock.Utils;
using JaldaNex.DataExchange;
using JaldaNex.DatabaseUtils;

namespace JaldaNex.FlexRay.FilterBlock
{
  class DataExchangeServer
  {
    /// <summary>
    /// Set just before and cleared just after each DragDataList call in this class; it is false at
    /// all other times.
    /// </summary>
    private bool mDragInProgress;

    internal bool DragInProgress
    {
      get { return mDragInProgress; }
    }

    /// <summary>
    /// Rows that are not frame filters, or whose ConfigEvent is not an IConfiguredFlexRayFrame, are
    /// skipped without notice.
    /// </summary>
    internal void DragFrameData(List<IConfiguredFilter> dataRows, FilterBlockComponent component)
    {
      // Null or empty input returns before any item or data list is built, so no drag starts.
      if (dataRows == null || dataRows.Count == 0)
      {
        return;
      }

      List<SymbolSelectionItem> exchangeItems = new List<SymbolSelectionItem>();

      foreach (IConfiguredFilter item in dataRows)
      {
        IConfiguredFrameFilter configFilter = item as IConfiguredFrameFilter;
        if (configFilter != null)
        {
          IConfiguredFlexRayFrame frame = configFilter.ConfigEvent as  IConfiguredFlexRayFrame;
          if (frame != null)
          {
            SymbolSelectionItem exchangeItem = new SymbolSelectionItem();

		        exchangeItem.BusType = JaldaNex.BusType.FlexRay;
		        exchangeItem.ItemType = SymbolItemType.Message;
		        // The ID is computed from slot, base cycle, cycle repetition and channel mask
		        // through Helper.CreateFrameIdentifier, not taken from the database.
		        exchangeItem.ID = Helper.CreateFrameIdentifier(configFilter.SlotID1, configFilter.BaseCycle, configFilter.CycleRepetition, (int)configFilter.ChannelMask);
		        exchangeItem.MessageName = frame.Name;
            // Frame items carry an empty node name rather than null.
            exchangeItem.NodeName = "";
		        exchangeItem.DatabaseName = frame.DatabaseName;
		        ApplicationChannel ac = new ApplicationChannel((uint)configFilter.Channel, BusType.FlexRay);
		        // The network name resolved for the filter's channel also fills EnvVarName, so
		        // both fields always hold the same string.
		        exchangeItem.NetworkName = exchangeItem.EnvVarName = component.ApplicationInterface.Application.Configuration.GetNetworkName(ac);
            exchangeItems.Add(exchangeItem);
          }
        }
      }

      // When no row qualified, no data list is created and the flag is never touched.
      if (exchangeItems.Count > 0)
      {
        IExchangeDataList dataList = DataExchangeFactory.CreateExchangeDataList();

        foreach (SymbolSelectionItem item in exchangeItems)
        {
          dataList.AddSymbolicData(item, null);
        }

        // While DragDataList runs, the drop client on this component discards incoming symbolic
        // items.
        mDragInProgress = true;
        DragAndDrop.DragDataList(dataList);
        mDragInProgress = false;
      }
    }

    /// <summary>
    /// Unlike frames, the PDU ID and sender node come from the database. A DBLibManager is opened
    /// and disposed for each qualifying row. A row is dropped if its database is not a FlexRay
    /// cluster or the PDU name is not found there.
    /// </summary>
    internal void DragPDUData(List<IConfiguredFilter> dataRows, FilterBlockComponent component)
    {
      if (dataRows == null || dataRows.Count == 0)
      {
        return;
      }

      List<SymbolSelectionItem> exchangeItems = new List<SymbolSelectionItem>();

      foreach (IConfiguredFilter item in dataRows)
      {
        IConfiguredPDUFilter configFilter = item as IConfiguredPDUFilter;
        if (configFilter != null)
        {
          IConfiguredFlexRayPDU pdu = configFilter.ConfigEvent as IConfiguredFlexRayPDU;
          if (pdu != null)
          {
            SymbolSelectionItem exchangeItem = new SymbolSelectionItem();

            using (DBLibManager mgr = new DBLibManager(component.ApplicationInterface.Application.Database))
            {
              // The cast yields null for any network that is not a FlexRay cluster, which skips
              // the row.
              Vector.COMdbLib.IFlexRayCluster fr = mgr.GetNetwork(pdu.DatabaseName) as Vector.COMdbLib.IFlexRayCluster;
              if (fr != null)
              {
                Vector.COMdbLib.IFlexRayPDU pduDB = fr.FlexRayPDUs.GetFlexRayPDUByName(pdu.Name);
                if (pduDB != null)
                {
	                exchangeItem.BusType = JaldaNex.BusType.FlexRay;
	                exchangeItem.ItemType = SymbolItemType.PDU;
                  exchangeItem.ID = (int)pduDB.ID;
	                exchangeItem.MessageName = pdu.Name;
                  // Only the first transmitting node is used. For example, TxNodes [A, B] gives
                  // NodeName "A", and no TxNodes gives an empty string.
                  exchangeItem.NodeName = pduDB.TxNodes.Count > 0 ? pduDB.TxNodes[0u].Name : "";
	                exchangeItem.DatabaseName = pdu.DatabaseName;
	                ApplicationChannel ac = new ApplicationChannel((uint)configFilter.Channel, BusType.FlexRay);
	                exchangeItem.NetworkName = exchangeItem.EnvVarName = component.ApplicationInterface.Application.Configuration.GetNetworkName(ac);
                  exchangeItems.Add(exchangeItem);
                }
              }
            }
          }
        }
      }

      if (exchangeItems.Count > 0)
      {
        IExchangeDataList dataList = DataExchangeFactory.CreateExchangeDataList();

        foreach (SymbolSelectionItem item in exchangeItems)
        {
          dataList.AddSymbolicData(item, null);
        }

        mDragInProgress = true;
        DragAndDrop.DragDataList(dataList);
        mDragInProgress = false;
      }
    }

    /// <summary>
    /// ECU items are of type Node. They set Name instead of MessageName and get no ID.
    /// </summary>
    internal void DragECUData(List<IConfiguredFilter> dataRows, FilterBlockComponent component)
    {
      if (dataRows == null || dataRows.Count == 0)
      {
        return;
      }

      List<SymbolSelectionItem> exchangeItems = new List<SymbolSelectionItem>();

      foreach (IConfiguredFilter item in dataRows)
      {
        IConfiguredECUFilter configFilter = item as IConfiguredECUFilter;
        if (configFilter != null)
        {
          IConfiguredFlexRayECU ecu = configFilter.ConfigEvent as IConfiguredFlexRayECU;
          if (ecu != null)
          {
            SymbolSelectionItem exchangeItem = new SymbolSelectionItem();

		        exchangeItem.BusType = JaldaNex.BusType.FlexRay;
		        exchangeItem.ItemType = SymbolItemType.Node;
		        exchangeItem.Name = ecu.Name;
		        exchangeItem.DatabaseName = ecu.DatabaseName;
		        ApplicationChannel ac = new ApplicationChannel((uint)configFilter.Channel, BusType.FlexRay);
		        exchangeItem.NetworkName = exchangeItem.EnvVarName = component.ApplicationInterface.Application.Configuration.GetNetworkName(ac);
            exchangeItems.Add(exchangeItem);
          }
        }
      }

      if (exchangeItems.Count > 0)
      {
        IExchangeDataList dataList = DataExchangeFactory.CreateExchangeDataList();

        foreach (SymbolSelectionItem item in exchangeItems)
        {
          dataList.AddSymbolicData(item, null);
        }

        mDragInProgress = true;
        DragAndDrop.DragDataList(dataList);
        mDragInProgress = false;
      }
    }
  }
}
