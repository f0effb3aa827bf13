/*
 * Draws a box holding two mirrored symbols with arrowheads, one above and one below a common lead
 * entering from the left. Either half is switched to the toolbox's inactive pens depending on an
 * output mode. UpdateChannelState stores that mode from channel updates, and Draw reads it on each
 * call, so a new mode appears at the next redraw.
 */
using System;
using System.Drawing;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class TransistorBlock : SchematicComponent, IChannelUpdateReceiver
    {
        /// <summary>
        /// Defaults to 0, which draws both halves with inactive pens.
        /// </summary>
        int mOutputMode;

        public TransistorBlock(string name, int x, int y, int width, int height)
            : base(name, x, y)
        {
            BaseDimensions.Width = width; BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            g.DrawString(mOutputMode.ToString(System.Globalization.CultureInfo.InvariantCulture), SingletonBase<SchematicDrawingToolbox>.Instance.Fonts.LargeFont, SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.FontBrushActive, 0, 0);
            g.FillRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            g.DrawRectangle(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            // With width and height 64 these give x2 = -32, x1 = -16, y1 = -32, y2 = -24, y3 =
            // -16, y4 = -8; the lower half reuses them negated.
            int x2 = -BaseDimensions.Width / 4 * 2;
            int x1 = -BaseDimensions.Width / 4;
            int y1 = -BaseDimensions.Height / 8 * 4;
            int y2 = -BaseDimensions.Height / 8 * 3;
            int y3 = -BaseDimensions.Height / 8 * 2;
            int y4 = -BaseDimensions.Height / 8;
            // dx and dy are the run and rise of the slanted line from (x1, y2) to (-x1, y3). In
            // the example dx = 32, dy = 8 and r ≈ 33, so the angle rounds to 14 degrees.
            double dx = -x1 * 2;
            double dy = -y4;
            double r = Math.Sqrt(dx * dx + dy * dy);
            int angle = (int)Math.Round(Math.Asin(dy / r) * 180 / Math.PI);

            // Modes 0 and 2 draw the upper half inactive, and modes 0 and 1 the lower half. Mode 1
            // therefore leaves only the upper half active, mode 2 only the lower half, and any
            // other value leaves both active.
            if (mOutputMode == 0 || mOutputMode == 2)
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, x1, y4, x1, 0);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, x1, y1, x1, y2);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -x1, y2, -x1, y4);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, x1, y2, -x1, y3);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -x1, y3, x1, y4);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -x1, y3, -x2, y3);
            // The arrowhead sits at the midpoint of the slanted line, y = -20 in the example.
            DrawTriangle(g, 0, y3 + (y2 - y3) / 2, angle);
            SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();

            if (mOutputMode == 0 || mOutputMode == 1)
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, x1, 0, x1, -y4);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, x1, -y1, x1, -y2);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -x1, -y2, -x1, -y4);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, x1, -y2, -x1, -y3);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -x1, -y3, x1, -y4);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, -x1, -y3, -x2, -y3);
            // Negated coordinates mirror the upper half about y = 0, and 180 - angle turns the
            // arrowhead to match the mirrored slope.
            DrawTriangle(g, 0, -y3 - (y2 - y3) / 2, 180 - angle);
            SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, x2, 0, x1, 0);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, x1, 0);
        }

        /// <summary>
        /// Moves the origin to (x, y), rotates by angle degrees and fills a small triangle whose
        /// tip points along the rotated x axis. It then undoes the rotation before the translation,
        /// so later drawing uses the transform it had before.
        /// </summary>
        private static void DrawTriangle(IGraphics g, int x, int y, int angle)
        {
            g.TranslateTransform(x, y);
            g.RotateTransform(angle);
            Point[] points = { new Point(3, 0), new Point(-3, 5), new Point(-3, -5) };
            g.FillPolygon(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.FontBrush, points);
            g.RotateTransform(-angle);
            g.TranslateTransform(-x, -y);
        }

        public void UpdateChannelState(IChannelState channelState)
        {
            // Other channel state types leave the stored mode unchanged.
            if (channelState is IVT2848ChannelState)
            {
                mOutputMode = (channelState as IVT2848ChannelState).OutputMode;
            }
        }
    }
}
