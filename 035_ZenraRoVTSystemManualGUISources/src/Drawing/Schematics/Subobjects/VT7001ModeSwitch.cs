/*
 * Draws a rectangular mode-switch block for a schematic and, inside it, the line routing between
 * its terminal rows for an integer interconnection mode. The block is centred on its own origin:
 * left-side terminals sit at x = -width/2, right-side ones at x = width/2 + 1, and the rows use
 * fixed Y offsets set in the constructor. UpdateChannelState stores the mode taken from an
 * incoming IVT7001ModuleState. The next Draw call paints the box and passes that mode to
 * DrawConnections, which picks one of eleven hard-coded line layouts. All lines, dots and hops go
 * through the shared SchematicDrawingToolbox singleton, whose pen selection Draw switches and then
 * restores.
 */
using System.Drawing;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Acts both as a drawable schematic part and as a receiver of channel updates; the two roles
    /// meet only in InterconMode.
    /// </summary>
    public class VT7001ModeSwitch : SchematicComponent, IChannelUpdateReceiver
    {
        /// <summary>
        /// When false, Draw selects the toolbox's inactive pens for this whole component. The value
        /// is fixed at construction.
        /// </summary>
        private readonly bool mDrawActive;
        /// <summary>
        /// The four left-edge terminal points. The Out1 rows lie above centre (-120, -42) and the
        /// Out2 rows below it (323, 401), 78 units apart within each pair.
        /// </summary>
        private Point mOut1A;
        private Point mOut1B;
        private Point mOut2A;
        private Point mOut2B;
        /// <summary>
        /// Right-edge terminal points, one unit right of the box edge. Only the Sup1 rows have
        /// their own Y values; Sup2 reuses the Out1 rows and the Int pair reuses the Out2 rows, so
        /// a straight horizontal line joins a left terminal to the right terminal on the same row.
        /// </summary>
        private Point mSup1A;
        private Point mSup1B;
        private Point mSup2A;
        private Point mSup2B;
        private Point mSupInta;
        private Point mSupIntb;
        protected IOnlineStateProvider OnlineStateProvider;
        /// <summary>
        /// Mode shown by Draw. At -1, Draw prints a label instead of routing. Any value outside 0
        /// to 10 gives an empty box, because the switch in DrawConnections has no default.
        /// </summary>
        protected int InterconMode = -1;

        /// <summary>
        /// Width and height set the box size used by Draw and DrawConnections. The terminal Y
        /// offsets do not scale with height, so only the X positions follow the given width.
        /// initialState may be -1 to start with the text label.
        /// </summary>
        public VT7001ModeSwitch(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, int initialState, bool drawActive = true)
            : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            OnlineStateProvider = onlineStateProvider;
            mDrawActive = drawActive;
            InterconMode = initialState;

            // With width 100, the left terminals sit at x = -50 and the right terminals at x = 51.
            mOut1A = new Point(-width / 2, -120);
            mOut1B = new Point(-width / 2, -42);
            mOut2A = new Point(-width / 2, 323);
            mOut2B = new Point(-width / 2, 401);
            mSup1A = new Point(width / 2 + 1, -388);
            mSup1B = new Point(width / 2 + 1, -310);
            mSup2A = new Point(width / 2 + 1, mOut1A.Y);
            mSup2B = new Point(width / 2 + 1, mOut1B.Y);
            mSupInta = new Point(width / 2 + 1, mOut2A.Y);
            mSupIntb = new Point(width / 2 + 1, mOut2B.Y);
        }

        /// <summary>
        /// Fills and outlines the box centred on the origin, then either routes the current mode or
        /// writes the placeholder label.
        /// </summary>
        public override void Draw(IGraphics g)
        {
            // The pen choice lives in the shared toolbox, so it is switched here before anything
            // is painted and switched back at the end. Dropping the restore would leave every
            // later component drawn with inactive pens.
            if (!mDrawActive)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            }

            // The fill comes before the outline and the connections so the white background does
            // not cover them.
            g.FillRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            g.DrawRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            if (InterconMode != -1)
            {
                DrawConnections(g, InterconMode);
            }
            else
            {
                // Shown while InterconMode is -1.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "mode\r\nswitches", 0, 0, true);
            }

            if (!mDrawActive)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();
            }
        }

        /// <summary>
        /// Draws one of eleven fixed routings. Horizontal segments run from a terminal row to an
        /// internal column, and vertical segments link rows within a column. Dots are drawn where a
        /// row joins a column, and line hops where a column passes over a row without a dot. Each
        /// case returns right after drawing, so only one layout is painted.
        /// </summary>
        private void DrawConnections(IGraphics g, int mode)
        {
            // Two internal columns at one fifth of the width either side of centre; with width
            // 100, i1 = -20 and o1 = 20. Unary minus applies before the division, and integer
            // division truncates toward zero, so the columns stay symmetric: width 102 gives -20
            // and 20. Several cases also use a centre column at x = 0.
            var i1 = -BaseDimensions.Width / 5;
            var o1 = BaseDimensions.Width / 5;
            switch (mode)
            {
                // Column o1 carries Out1A down to the Out2A row, and column i1 carries Out1B down
                // to the Out2B row. Both Out2 rows run to the right edge, so each Out1 terminal
                // ends up on a row that reaches the right side.
                case 0:
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, o1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, i1, mOut1B.Y);
                    // Ends at the box edge, width/2, one unit short of the right terminal x of
                    // width/2 + 1.
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, BaseDimensions.Width / 2, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, BaseDimensions.Width / 2, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, i1, mOut1B.Y, i1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, o1, mOut1A.Y, o1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, i1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, i1, mOut2A.Y);
                    return;

                // The Sup1 rows, above the Out1 rows, are brought down. Sup1A goes via column i1
                // to Out1A and Out2A, and Sup1B via column o1 to Out1B and Out2B; Out2B also
                // continues to the right edge. Column i1 crosses the Out1B row with a hop and no
                // dot.
                case 1:
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, o1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, BaseDimensions.Width / 2, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1A.X, mSup1A.Y, i1, mSup1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1B.X, mSup1B.Y, o1, mSup1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, i1, mSup1A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, o1, mSup1B.Y, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, i1, mOut1B.Y);
                    return;

                // Same columns, dots and hop as mode 1, but the columns start at the Out1 rows
                // instead of the Sup1 rows, and both Out1 rows run through to the right edge.
                // Out1A reaches Out2A through i1, and Out1B reaches Out2B through o1.
                case 2:
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, BaseDimensions.Width / 2, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, BaseDimensions.Width / 2, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, BaseDimensions.Width / 2, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, i1, mOut1A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, o1, mOut1B.Y, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, i1, mOut1B.Y);
                    return;

                // Uses three columns: i1, centre 0 and o1. Sup1A drops through i1 to Out2A, Sup1B
                // drops through the centre column to Out1B and Out2B, and Out1A goes through o1 to
                // the SupInta row. Hops mark the three crossings on the Out1 rows that carry no
                // dot.
                case 3:
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1A.X, mSup1A.Y, i1, mSup1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1B.X, mSup1B.Y, 0, mSup1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSupInta.X, mSupInta.Y, o1, mSupInta.Y);
                    // Ends at mOut2B.X, the left edge, so this single segment spans both terminals
                    // of the lower row.
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSupIntb.X, mSupIntb.Y, mOut2B.X, mSupIntb.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, o1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, 0, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, i1, mSup1A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 0, mSup1B.Y, 0, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, o1, mOut1A.Y, o1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 0, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, i1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut2B.Y);
                    return;

                // Crossover layout on four columns that split the width into fifths. Out1A goes
                // down column mInt3 to the SupInta row. Sup2A goes down column mInt4 to a middle
                // row, left along it to mInt1, then down to Out2A. Out1B and Out2B both cross the
                // box and are tied together by column mInt2. The Out1A and Sup2A segments share a
                // row but stop at mInt3 and mInt4, leaving a gap between them.
                case 4:
                    // Width 100 gives columns at -30, -10, 10 and 30.
                    var mInt1 = -BaseDimensions.Width / 2 + BaseDimensions.Width / 5;
                    var mInt2 = mInt1 + BaseDimensions.Width / 5;
                    var mInt3 = mInt2 + BaseDimensions.Width / 5;
                    var mInt4 = mInt3 + BaseDimensions.Width / 5;
                    // The middle row lies halfway between the Out1B and Out2A rows: (323 - (-42))
                    // / 2 + (-42) = 182 - 42 = 140, with the integer division dropping the half.
                    var mIntUpDown = (mOut2A.Y - mOut1B.Y) / 2 + mOut1B.Y;
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, mInt3, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, mSup2B.X, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup2A.X, mSup2A.Y, mInt4, mSup2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, mInt1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, mSupIntb.X, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSupInta.X, mSupInta.Y, mInt3, mSupInta.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mInt2, mOut1B.Y, mInt2, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mInt3, mOut1A.Y, mInt3, mSupInta.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mInt1, mIntUpDown, mInt4, mIntUpDown);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mInt1, mOut2A.Y, mInt1, mIntUpDown);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mInt4, mOut1A.Y, mInt4, mIntUpDown);
                    // Hops at the four points where a column crosses a row without a dot: mInt3
                    // and mInt4 on the Out1B row, and mInt2 and mInt3 on the middle row.
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, mInt3, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, mInt4, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, mInt2, mIntUpDown);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, mInt3, mIntUpDown);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, mInt2, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, mInt2, mOut2B.Y);
                    return;

                // Sup1A reaches only Out1A, through i1. Sup1B drops through o1 and joins Out1B and
                // Out2B with dots, passing the Out2A row with a hop. Both Out2 rows run straight
                // across, so Out2A meets SupInta and Out2B meets SupIntb.
                case 5:
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1A.X, mSup1A.Y, i1, mSup1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1B.X, mSup1B.Y, o1, mSup1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, o1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, mSupInta.X, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, mSupIntb.X, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, i1, mSup1A.Y, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, o1, mSup1B.Y, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, o1, mOut2A.Y);
                    return;

                // Sup1A reaches Out1A through i1. Sup1B drops through the centre column to join
                // Out1B, which runs straight across to Sup2B, and Out2B, which runs to the right
                // edge. Sup2A comes in from the right and goes down o1 to Out2A. Hops mark o1
                // crossing the Out1B row and the centre column crossing the Out2A row.
                case 6:
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1A.X, mSup1A.Y, i1, mSup1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1B.X, mSup1B.Y, 0, mSup1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, mSup2B.X, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, o1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, BaseDimensions.Width / 2, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup2A.X, mSup2A.Y, o1, mSup2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, i1, mSup1A.Y, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 0, mSup1B.Y, 0, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, o1, mSup2A.Y, o1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, o1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 0, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut2B.Y);
                    return;

                // Each left terminal is joined straight across to the right terminal on its row. A
                // centre column also ties the Out1B and Out2B rows together, hopping over Out2A.
                case 7:
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, mSup1A.X, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, mSup1B.X, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, mSup2A.X, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, mSup2B.X, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 0, mOut1B.Y, 0, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 0, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut2B.Y);
                    return;

                // Both Out1 rows pass straight across. Sup1A drops through i1 to Out2A, and Sup1B
                // through o1 to Out1B and Out2B, with Out2B also running to the right edge. Column
                // i1 hops both Out1 rows and o1 hops the Out1A row, so unlike mode 1, Sup1A is not
                // joined to Out1A.
                case 8:
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, mSup1A.X, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, mSup1B.X, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, BaseDimensions.Width / 2, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1A.X, mSup1A.Y, i1, mSup1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1B.X, mSup1B.Y, o1, mSup1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, i1, mSup1A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, o1, mSup1B.Y, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, i1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, o1, mOut1A.Y);
                    return;

                // Column i1 joins Sup1A, Out1A and Out2A. The centre column joins Sup1B, Sup2A
                // (which shares the Out1A row) and Out1B, and through a jog it reaches the right
                // end of the Out2B row. Column o1 joins Sup2B to the left part of the Out2B row.
                case 9:
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1A.X, mSup1A.Y, i1, mSup1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1B.X, mSup1B.Y, 0, mSup1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, 0, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup2A.X, mSup2A.Y, 0, mSup2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup2B.X, mSup2B.Y, o1, mSup2B.Y);
                    // Jog column for the centre path, placed right of o1 so its run to the right
                    // edge stays apart from the Out2B segment that stops at o1. Width 100 gives 40
                    // against o1 = 20. The division happens first, so width 95 gives 9 * 4 = 36.
                    var midttemp = BaseDimensions.Width / 10 * 4;
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 0, mOut2A.Y, midttemp, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, midttemp, mOut2A.Y, midttemp, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, midttemp, mOut2B.Y, BaseDimensions.Width / 2, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, o1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, i1, mSup1A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 0, mSup1B.Y, 0, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, o1, mSup2B.Y, o1, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, i1, mOut1B.Y);
                    return;

                // Both Out1 rows pass straight across. Sup1A comes down the centre column to
                // Out1A, which column i1 also joins to Out2A. Sup1B comes down o1 to Out1B, which
                // a lower centre segment also joins to Out2B, and Out2B runs on to the right edge.
                // Hops mark i1 crossing Out1B and o1 crossing Out1A.
                case 10:
                    //  modeuser to modebus
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1A.X, mSup1A.Y, 0, mSup1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mSup1B.X, mSup1B.Y, o1, mSup1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2A.X, mOut2A.Y, i1, mOut2A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut2B.X, mOut2B.Y, BaseDimensions.Width / 2, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1A.X, mOut1A.Y, mSup2A.X, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, mOut1B.X, mOut1B.Y, mSup2B.X, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, i1, mOut2A.Y, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 0, mOut2B.Y, 0, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 0, mSup1A.Y, 0, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, o1, mSup1B.Y, o1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, i1, mOut1A.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, o1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 0, mOut2B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, i1, mOut1B.Y);
                    SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, o1, mOut1A.Y);
                    return;
            }
        }

        /// <summary>
        /// Only IVT7001ModuleState instances change the mode; other state types are ignored, and
        /// null fails the is test. Nothing is redrawn here, so the new mode shows on the next Draw,
        /// and an out-of-range value is stored as it is.
        /// </summary>
        public void UpdateChannelState(IChannelState channelState)
        {
            if (channelState is IVT7001ModuleState)
            {
                InterconMode = (channelState as IVT7001ModuleState).InterconnectionMode;
            }
        }
    }
}
