// Stand-in for the host's data exchange list (namespace JaldaNex.DataExchange): keeps the symbols in memory.
using System;
using System.Collections.Generic;
using JaldaNex;

namespace JaldaNex.DataExchange
{
    /// <summary>
    /// The symbols of a drag, in the order they were added.
    /// </summary>
    public class ExchangeDataList : IExchangeDataList, IDisposable
    {
        private readonly List<SymbolSelectionItem> mItems = new List<SymbolSelectionItem>();

        public IList<SymbolSelectionItem> Items
        {
            get { return mItems; }
        }

        public void AddSymbolicData(SymbolSelectionItem symbolicData, object controlData)
        {
            mItems.Add(symbolicData);
        }

        public void Dispose()
        {
        }
    }
}
