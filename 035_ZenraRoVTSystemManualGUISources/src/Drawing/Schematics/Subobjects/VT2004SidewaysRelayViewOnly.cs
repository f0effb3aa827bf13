/*
 * Draws a sideways relay contact whose open or closed state comes from channel-state updates, not
 * from clicks. UpdateChannelState stores the RelayOrgSensor flag of a VT2004 channel state, and
 * the next Draw shows it.
 */
using System.Drawing;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Sideways relay of a VT2004 channel that only shows the original-sensor relay of the
    /// channel state; it cannot be clicked.
    /// </summary>
    public class VT2004SidewaysRelayViewOnly : SchematicComponent, IChannelUpdateReceiver
    {
        /// <summary>
        /// Stays false until the first VT2004 channel state arrives, so the contact starts out
        /// drawn open.
        /// </summary>
        private bool mState;

        public VT2004SidewaysRelayViewOnly(string name, int x, int y, int width, int height)
            : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            // Paints its whole box white first, covering whatever was drawn beneath it, then draws
            // the wire.
            g.FillRectangle(Brushes.White, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            var pen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            g.DrawLine(pen, -BaseDimensions.Width / 2, 0, -BaseDimensions.Width / 4, 0);
            g.DrawLine(pen, BaseDimensions.Width / 4, 0, BaseDimensions.Width / 2, 0);
            if (mState)
            {
                g.DrawLine(pen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, 0);
            }
            else
            {
                g.DrawLine(pen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, -BaseDimensions.Height / 4);
            }
        }

        public void UpdateChannelState(IChannelState channelState)
        {
            // States of other types are ignored and the last value is kept. Nothing here triggers
            // a redraw.
            if (channelState is IVT2004ChannelState)
            {
                mState = (channelState as IVT2004ChannelState).RelayOrgSensor;
            }
        }
    }
}
