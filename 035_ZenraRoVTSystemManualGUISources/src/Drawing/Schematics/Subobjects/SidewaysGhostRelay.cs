/*
 * Draws a relay contact as a horizontal wire with a gap. The middle segment is drawn closed or
 * tilted open from the State of another Relay, and HitTest always returns null, so this object is
 * never reported as the one under a point.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Second picture of a sideways relay on another wire: drawn in the state of the relay it
    /// mirrors, not clickable itself.
    /// </summary>
    public class SidewaysGhostRelay : SchematicComponent
    {
        private readonly Relay mMaster;

        public SidewaysGhostRelay(string name, int x, int y, int width, int height, Relay master) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            // Only the reference is stored. Draw reads mMaster.State each time it runs, so the
            // picture follows the master without any update call.
            mMaster = master;
        }

        public override void Draw(IGraphics g)
        {
            var pen = SchematicDrawingToolbox.Instance.Pens.SchematicLinePen;
            g.DrawLine(pen, -BaseDimensions.Width / 2, 0, -BaseDimensions.Width / 4, 0);
            g.DrawLine(pen, BaseDimensions.Width / 4, 0, BaseDimensions.Width / 2, 0);
            // State 1 draws the contact closed. Any other value, or a null master, draws it open,
            // with the right end raised by a quarter of the height.
            if (mMaster != null && mMaster.State == 1)
            {
                g.DrawLine(pen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, 0);
            }
            else
            {
                g.DrawLine(pen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, -BaseDimensions.Height / 4);
            }
        }

        public override IDrawable HitTest(int x, int y)
        {
            return null;
        }
    }
}
