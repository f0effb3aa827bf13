// Stand-in for the host's data exchange list (namespace JaldaNex.DataExchange): the symbols of a drag.
using System;
using JaldaNex;

namespace JaldaNex.DataExchange
{
    /// <summary>
    /// The items a drag or copy hands over.
    /// </summary>
    public interface IExchangeDataList : IDisposable
    {
        void AddSymbolicData(SymbolSelectionItem symbolicData, object controlData);

        void Dispose();

        void AddControlData(object controlData);
    }
}
