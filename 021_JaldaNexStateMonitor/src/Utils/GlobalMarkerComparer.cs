/*
 * Orders GlobalMarkerInfo items by the Time of the marker each one returns from GetMarker, so
 * sorting with this comparer puts earlier markers first.
 */
using System;
using System.Collections.Generic;
using JaldaNex.GlobalMarkers;
using JaldaNex.StateMonitor;
using JaldaNex.StateMonitor.Graphics;

namespace JaldaNex.StateMonitor.Utils
{
    /// <summary>
    /// Comparer class for GlobalMarker
    /// </summary>
    class GlobalMarkerComparer : IComparer<GlobalMarkerInfo>
    {
        public int Compare(GlobalMarkerInfo x, GlobalMarkerInfo y)
        {
            return x.GetMarker().Time.CompareTo(y.GetMarker().Time);
        }
    }
}
