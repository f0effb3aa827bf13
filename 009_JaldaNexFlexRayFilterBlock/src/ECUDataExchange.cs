/*
 * Collects the FlexRay ECUs dropped onto the filter block through the data exchange interface.
 * DataProcessingStarting empties the list. Each ProcessSymbolicInfo call then appends name,
 * network and database for a FlexRay node item, so DropedSymbols holds only the ECUs of the latest
 * drop. The other callbacks do nothing. Items arriving while this component's own
 * DataExchangeServer is dragging are ignored.
 */
using System;
using System.Collections.Generic;
using JaldaNex.DataExchange;

namespace JaldaNex.FlexRay.FilterBlock
{
  /// <summary>
  /// Read-only record of one dropped ECU, filled once in the constructor.
  /// </summary>
  class ECUDataExchangeInfo
  {
    private string mNetworkName;
    public string NetworkName
    {
      get { return mNetworkName; }
    }

    private string mDatabaseName;
    public string DatabaseName
    {
      get { return mDatabaseName; }
    }

    private string mECUName;
    public string ECUName
    {
      get { return mECUName; }
    }

    public ECUDataExchangeInfo(string ecuName, string networkName, string databaseName)
    {
      mECUName = ecuName;
      mNetworkName = networkName;
      mDatabaseName = databaseName;
    }
  }
  
  class ECUDataExchangeClient: IDataExchangeClient
	{
    private FilterBlockComponent mComponent;

    /// <summary>
    /// Refilled for each drop; entries keep the order in which the items were processed.
    /// </summary>
    private List<ECUDataExchangeInfo> mDropedSymbols = new List<ECUDataExchangeInfo>();
    internal IList<ECUDataExchangeInfo> DropedSymbols
    {
      get { return mDropedSymbols; }
    }

    public ECUDataExchangeClient(FilterBlockComponent component)
    {
      this.mComponent = component;
    }
		#region Implementation of IDataExchangeClient

		public void DataProcessingEnded()
		{
		}

		public void DataProcessingStarting()
		{
      // Clearing here keeps ECUs from an earlier drop out of the current result.
      mDropedSymbols.Clear();
		}

		public void ProcessControlData(object controlData)
		{
		}

		public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData)
		{
		}

		public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, IntPtr dataValues)
		{
		}

		public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, IntPtr dataValues)
		{
			// Skips null items and anything that arrives during this component's own drag.
			if (symbolicData == null || this.mComponent.DataExchangeServer.DragInProgress)
			{
				return;
			}

      // Only FlexRay node items are kept; frames, PDUs and items of other buses are ignored.
      if (symbolicData.BusType == BusType.FlexRay && symbolicData.ItemType == SymbolItemType.Node)
      {
        mDropedSymbols.Add(new ECUDataExchangeInfo(symbolicData.Name, symbolicData.NetworkName, symbolicData.DatabaseName));
      }
		}

		#endregion
	}
}
