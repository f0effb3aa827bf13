using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace JaldaNex.StartValues.GUI
{
    /// <summary>A slightly modified TreeList that supports dragging and dropping of items</summary>
    public class DragDropTreeList : TreeList
    {
        #region Members

        /// <summary>
        /// Setting this through the DragTargetNode property repaints the control; assigning the
        /// field directly does not.
        /// </summary>
        private TreeListNode mDragTargetNode;   // The node on which the dragged item is hovering.
        /// <summary>
        /// The pen and brush use the system text color, so the marker follows the current color
        /// scheme.
        /// </summary>
        private Pen mPenLine = new Pen(SystemColors.WindowText, 2.0f);  // The pen that is used to paint the line.
        private Brush mBrushTriangle = new SolidBrush(SystemColors.WindowText); // The brush that is used to paint the triangle.

        #endregion

        #region Constructor

        /// <summary>Constructor.</summary>
        public DragDropTreeList()
            : base()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the number of rows in the control.</summary>
        /// <returns>The number of rows in the tree list control.</returns>
        internal int RowCount { get { return base.RowCount; } }

        /// <summary>Gets the index of the focused row.</summary>
        /// <returns>The index of the focused row.</returns>
        internal int FocusedRowIndex { get { return base.FocusedRowIndex; } set { base.FocusedRowIndex = value; } }

        /// <summary>Gets or sets the node where the dragged items are over.</summary>
        /// <returns>The node where the dragged items are over.</returns>
        public TreeListNode DragTargetNode
        {
            get
            {
                return mDragTargetNode;
            }
            set
            {
                // Check if the node has changed
                if (mDragTargetNode != value)
                {
                    // Set the node, then invalidate to force a reprain of the tree control.
                    mDragTargetNode = value;
                    // Invalidating only on change avoids repainting on every drag-over event while
                    // the target stays the same.
                    Invalidate();
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether the dragged items are inputted after the node that is specified by <see cref="DragTargetNode"/>.</summary>
        /// <returns><b>True</b> if the items are dropped after the node that is specified by <see cref="DragTargetNode"/>, <b>false</b> otherwise.</returns>
        public bool DragAtEnd { get; set; }

        #endregion

        #region Overridden Properties

        /// <summary>Raises the Paint event.</summary>
        /// <param name="e">PaintEventArgs that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Call the base class.
            base.OnPaint(e);

            // The node may have been removed since it was set; any failure clears the target so
            // later paints skip the marker.
            try
            {
                // Check if the target node and corresponding row info exist.
                if (DragTargetNode != null && ViewInfo.RowsInfo[DragTargetNode] != null)
                {
                    // Get the bounds to draw the line for the corresponding row.
                    Rectangle bounds = ViewInfo.RowsInfo[DragTargetNode].Bounds;

                    // Calculate the y-pos of the line, use the bottom if the node must be draggen at the end, the top otherwise.
                    int y = DragAtEnd ? bounds.Bottom : bounds.Top;

                    // Desecribe all points for the line and the triangles that are drawn.
                    Point[] triangleLeft = new Point[] { new Point(bounds.X, y - 5), new Point(bounds.X + 4, y), new Point(bounds.X, y + 4) };
                    // The line stops 3 to 4 pixels short of each edge, where the triangle tips
                    // lie: for a row at X=0 with width 200 it runs from 4 to 197.
                    Point[] line = new Point[] { new Point(bounds.X + 4, y), new Point(bounds.X + bounds.Width - 3, y) };
                    Point[] triangleRight = new Point[] { new Point(bounds.X + bounds.Width, y - 5), new Point(bounds.X + bounds.Width - 4, y), new Point(bounds.X + bounds.Width, y + 4) };

                    // Draw the line and both triangles.
                    e.Graphics.DrawLine(mPenLine, line[0], line[1]);
                    // Triangles are drawn after the line so they sit on top of it at both ends.
                    e.Graphics.FillPolygon(mBrushTriangle, triangleLeft);
                    e.Graphics.FillPolygon(mBrushTriangle, triangleRight);
                }
            }
            catch (Exception)
            {
                // The drag node has probably been deleted, remove it.
                mDragTargetNode = null;
            }
        }

        #endregion
    }
}
