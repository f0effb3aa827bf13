/*
 * Shows a pair of linked changeover contacts whose position follows incoming channel state and
 * cannot be set from the GUI. UpdateChannelState maps the measurement mode to a single flag. Draw
 * uses that flag to decide which terminals the two blades reach, then draws rings on the two
 * common terminals.
 */
using System.Drawing;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class VT2816TwinRelayViewOnly : SchematicComponent, IChannelUpdateReceiver
    {
        /// <summary>
        /// Starts true, so before any update the blades are drawn in the first position.
        /// </summary>
        private bool mState = true;

        public VT2816TwinRelayViewOnly(string name, int x, int y, int width, int height)
            : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            g.FillRectangle(
                Brushes.White,
                new Rectangle(
                -BaseDimensions.Width / 2,
                -BaseDimensions.Height / 2,
                BaseDimensions.Width,
                BaseDimensions.Height));

            // The left terminals run from inner to outer and the right commons from -inner to
            // -outer, mirrored about the centre. Example: Width 64 and Height 64 give inner -32,
            // outer -16, top -24, center1 -16 and center2 -8. The upper contact uses top and
            // center2, and the lower contact uses their negations.
            var inner = -BaseDimensions.Width / 4 * 2;
            var outer = -BaseDimensions.Width / 4;
            var top = -BaseDimensions.Height / 8 * 3;
            var center1 = -BaseDimensions.Height / 8 * 2;
            var center2 = -BaseDimensions.Height / 8;
            var toolbox = Singletons.SingletonBase<SchematicDrawingToolbox>.Instance;
            toolbox.DrawLine(g, inner, top, outer, top);
            toolbox.DrawLine(g, inner, center2, outer, center2);
            toolbox.DrawLine(g, inner, -top, outer, -top);
            toolbox.DrawLine(g, inner, -center2, outer, -center2);
            toolbox.DrawLine(g, -inner, center1, -outer, center1);
            toolbox.DrawLine(g, -inner, -center1, -outer, -center1);
            // A dashed vertical link at x 0, from center2 to -center2, joins the two blades so
            // they read as moving together.
            g.DrawLine(
                Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen,
                0,
                center2,
                0,
                -center2);
            // When true, the upper blade reaches the top terminal and the lower blade reaches the
            // inner lower terminal. When false, each blade goes to its other terminal.
            if (mState)
            {
                toolbox.DrawLine(g, outer, top, -outer, center1);
                toolbox.DrawLine(g, outer, -center2, -outer, -center1);
            }
            else
            {
                toolbox.DrawLine(g, outer, center2, -outer, center1);
                toolbox.DrawLine(g, outer, -top, -outer, -center1);
            }
            // The rings are drawn last so their white fill covers the blade ends at the commons.
            DrawRing(g, -outer, center1);
            DrawRing(g, -outer, -center1);
        }

        /// <summary>
        /// Draws an 8 by 8 circle centred on (x, y). It is filled before it is outlined, so the
        /// outline stays visible over the lines beneath.
        /// </summary>
        private static void DrawRing(IGraphics g, int x, int y)
        {
            g.FillEllipse(
                Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush,
                new Rectangle(x - 4, y - 4, 8, 8));
            g.DrawEllipse(
                Singletons.SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                new Rectangle(x - 4, y - 4, 8, 8));
        }

        #region IChannelUpdateReceiver Members

        public void UpdateChannelState(IChannelState channelState)
        {
            if (channelState is IVT2816ChannelState)
            {
                // Modes below 4 give true and all others give false. Any other channel state type
                // is ignored.
                mState = (channelState as IVT2816ChannelState).MeasurementMode < 4;
            }
        }

        #endregion


    }
}
