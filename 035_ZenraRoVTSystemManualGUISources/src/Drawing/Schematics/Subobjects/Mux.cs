/*
 * Draws a multiplexer as a trapezoid with an output line running right from the centre and a
 * selector line running from the centre to one of several input positions on the left edge. The
 * selected position comes from a measurement mode, given first to the constructor and later by
 * VT1004 channel state updates, and always passes through MapModeToDrawing. Draw only reads the
 * stored position, so a new mode shows up on the next repaint.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class Mux : SchematicComponent, IChannelUpdateReceiver
    {
        /// <summary>
        /// Holds the mapped drawing position, not the raw measurement mode.
        /// </summary>
        private int mMeasMode;
        protected IOnlineStateProvider OnlineStateProvider;

        public Mux(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, int initialMode) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            OnlineStateProvider = onlineStateProvider;
            mMeasMode = MapModeToDrawing(initialMode);
        }

        public override void Draw(IGraphics g)
        {
            // The left edge spans the full height and the right edge only half of it, so the shape
            // narrows toward the output side.
            Point[] trianglePoints =
            {
                new Point(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2),
                new Point(-BaseDimensions.Width / 2, BaseDimensions.Height / 2),
                new Point(BaseDimensions.Width / 2, BaseDimensions.Height / 4),
                new Point(BaseDimensions.Width / 2, -BaseDimensions.Height / 4)
            };

            g.FillPolygon(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, trianglePoints);
            g.DrawPolygon(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, trianglePoints);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, 0, 0, BaseDimensions.Width / 2, 0);
            // The left edge is divided into fifths, and position p ends at y = -Height/2 +
            // (p+1)*Height/5; for height 100, positions 0, 1 and 2 end at -30, -10 and 10.
            int resistaceY = -BaseDimensions.Height / 2 + (mMeasMode+1)*(BaseDimensions.Height / 5);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, 0, 0, -BaseDimensions.Width / 2, resistaceY);
            DrawChildren(g);
        }

        public void UpdateChannelState(IChannelState channelState)
        {
            // Channel states of any other type are ignored, and the current position is kept.
            if (channelState is IVT1004ChannelState)
            {
                int measurementMode = (channelState as IVT1004ChannelState).MeasurementMode;
                mMeasMode = MapModeToDrawing(measurementMode);
            }
        }
        /// <summary>
        /// Maps the VT1004 measurement mode to the input position that is drawn.
        /// </summary>
        private static int MapModeToDrawing(int mode)
        {
            // Modes 0, 1 and 2 become positions 1, 2 and 0; any other value passes through
            // unchanged, so mode 3 would be drawn at position 3.
            if (mode == 1)
                return 2;
            if (mode == 0)
                return 1;
            if (mode == 2)
                return 0;

            return mode;
        }
    }
}
