using System;
using System.Drawing;

namespace JaldaNex.Graphic.GroupingHelper
{
    /// <summary>
    /// This class is responsible for the presentation of bus or odx signals or groups of them.
    /// Objects of this class are contained in a CellSet. 
    /// </summary>
    public class GroupingPresenter
    {
        /// <summary>
        /// Raised with null event arguments.
        /// </summary>
        internal event EventHandler MovedToSingleAxis;
        
        /// <summary>
        /// This method calls, if this group is moved to a single axis.
        /// </summary>
        internal void RaiseMovedToSingleAxis()
        {
            // Copying the delegate to a local would avoid a race between the null check and the
            // call if handlers are removed on another thread.
            if (MovedToSingleAxis != null)
            {
                MovedToSingleAxis(this, null);
            }
        }

        /// <summary>
        /// Return axisGroup of signal presenter.
        /// </summary>
        public AxisGroup AxisGroup { get; set; }

        /// <summary>
        /// Color of the signal.
        /// </summary>
        public virtual Color SignalColor { get; set; }

        /// <summary>
        /// Order of this group on the axis.
        /// </summary>
        public int RowOrder { get; set; }

        /// <summary>
        /// Group order, needed to display the signal-group cells.
        /// </summary>
        public int GroupOrder { get; set; }

        /// <summary>
        /// If this group contains a X-Signal
        /// </summary>
        public bool IsXSignal { get; set; }
    }
}
