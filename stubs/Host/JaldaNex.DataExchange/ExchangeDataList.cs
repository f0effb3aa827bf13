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
            mEntries.Add(new KeyValuePair<SymbolSelectionItem, object>(symbolicData, controlData));
        }

        public void Dispose()
        {
        }

        private readonly List<KeyValuePair<SymbolSelectionItem, object>> mEntries = new List<KeyValuePair<SymbolSelectionItem, object>>();

        /// <summary>
        /// The entries in the order they were added: a symbol with its control data, or control data alone (no symbol).
        /// </summary>
        public IList<KeyValuePair<SymbolSelectionItem, object>> Entries
        {
            get { return mEntries; }
        }

        /// <summary>
        /// Adds data of the sending window that carries no symbol (e.g. a group).
        /// </summary>
        public void AddControlData(object controlData)
        {
            mEntries.Add(new KeyValuePair<SymbolSelectionItem, object>(null, controlData));
        }
    }
}
