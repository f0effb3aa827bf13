using JaldaNex.BasicTypes;
using JaldaNex.StateMonitor.Graphics;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor.Interfaces
{
    /// <summary>
    /// allows for registration of IGlobalMarkerInfo items so that the Canvas
    /// gets invalidated when a marker is changed or a new marker is registered.
    /// </summary>
    /// <remarks>
    /// Only one instance per Canvas.
    /// </remarks>
    internal interface IMarkerRegistration
    {
        /// <summary>
        /// Pair with EndUpdate so that several registrations lead to one Canvas invalidation
        /// instead of one per change.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();
        void RegisterItem(GlobalMarkerInfo item);
        void UnregisterItem(GlobalMarkerInfo item);
        /// <summary>
        /// Refreshes only the tooltip of an already registered item.
        /// </summary>
        void UpdateMarkerTooltip(GlobalMarkerInfo item);
    }
}
