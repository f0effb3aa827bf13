/*
 * Shows a relay contact whose position comes from incoming channel state and cannot be set from
 * the GUI. UpdateChannelState stores a flag derived from the measurement mode. Draw renders the
 * contact closed or open from that flag the next time it paints.
 */
using System.Drawing;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// A relay to display those relays where only the connection to 
    /// the hardware is shown an thus the state cannot be set via the GUI
    /// (e.g. every 2816-relay)
    /// </summary>
    public class RelayViewOnly : SchematicComponent, IChannelUpdateReceiver
    {
        /// <summary>
        /// Stays false until the first matching update, so the contact starts out drawn open.
        /// </summary>
        private bool mState;

        public RelayViewOnly(string name, int x, int y, int width, int height)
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
            // Two fixed terminal stubs run from the top and bottom edges to a quarter of the
            // height from centre.
            g.DrawLine(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                0,
                -BaseDimensions.Height / 2,
                0,
                -BaseDimensions.Height / 4);
            g.DrawLine(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                0,
                +BaseDimensions.Height / 4,
                0,
                +BaseDimensions.Height / 2);
            var pen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            // When closed, a vertical bar joins the two stubs. When open, the blade leans from the
            // lower stub up to a quarter of the width left of centre.
            if (mState)
            {
                g.DrawLine(
                    pen,
                    0,
                    +BaseDimensions.Height / 4,
                    0,
                    -BaseDimensions.Height / 4);
            }
            else
            {
                g.DrawLine(
                    pen,
                    0,
                    +BaseDimensions.Height / 4,
                    -BaseDimensions.Width / 4,
                    -BaseDimensions.Height / 4);
            }
        }

        #region IChannelUpdateReceiver Members

        public void UpdateChannelState(IChannelState channelState)
        {
            // Any other channel state type is ignored and leaves the current state as it is. Modes
            // 2 and 3 draw the contact closed, and every other mode draws it open.
            if (channelState is IVT2816ChannelState)
            {
                var mode =
                    (channelState as IVT2816ChannelState).MeasurementMode;
                mState = mode == 2 || mode == 3;
            }
        }

        #endregion
    }
}
