/*
 * Orders IHistoryItem entries by StartTimeNs, so sorting with this comparer places items that
 * start earlier ahead of later ones.
 */
using System;
using System.Collections.Generic;
using JaldaNex.StateMonitor.Interfaces;

namespace JaldaNex.StateMonitor.Utils
{
    /// <summary>
    /// Comparer class for HistoryItem
    /// </summary>
    class HistoryItemComparer : IComparer<IHistoryItem>
    {
        public int Compare(IHistoryItem x, IHistoryItem y)
        {
            return x.StartTimeNs.CompareTo(y.StartTimeNs);
        }
    }
}
