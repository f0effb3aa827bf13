using System.Windows;
using System.Drawing;
using JaldaNex.BasicTypes;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor.Interfaces
{
    /// <summary>
    /// Representation of a single event coming in. This is the
    /// low level object that manages state and location and
    /// exposes properties that can be used by a graphics widget
    /// to display CAN State data in a timing diagram.
    /// </summary>
    public interface IHistoryItem
        : IStateTiming
    {
        #region Accessors

        /// <summary>
        /// Get or set the translated value of the state
        /// this would be a Text or Value
        /// </summary>
        Value StateValue
        { get; set;  }

        /// <summary>
        /// Query whether the user wants the state value
        /// displayed on screen
        /// </summary>
        bool ValueVisible
        { get; }

        /// <summary>
        /// Whether to present a visual indication
        /// of the state value at the right end
        /// of the item or at the left.
        /// </summary>
        bool ShowLabel
        { set; }

        /// <summary>
        /// Set the item's draw color
        /// </summary>
        System.Drawing.Color Color
        { set; }

        /// <summary>
        /// Whether the underlying data for this
        /// item is CAN Burst type or not
        /// </summary>
        bool IsCANBurst
        { get; }

        /// <summary>
        /// Whether this item represents the last
        /// signal received on the bus (or to be received)
        /// for this item's data source channel
        /// </summary>
        bool IsNewestItem
        { set; }

        /// <summary>
        /// Get or set the item's end-of-frame timestamp.
        /// </summary>
        long EOFTimeNs
        { get; set; }

        #endregion

        #region New Public Methods

        /// <summary>Redraw this item based on the Alarm, marker and Selection states, and reposition it if necessary.</summary>
        void Refresh();

        #endregion
    }
}
