/*
 * Stands for an unoccupied rack slot: a fixed 120 by 820 front view whose only drawing is a light
 * gray outline, 740 high and centred on the origin.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    public class EmptySlotPhysView : PhysView
    {
        // c'tor
        public EmptySlotPhysView()
            : base(string.Empty, -1, ViewType.Front, false)
        {
            BaseDimensions.Width = 120;
            BaseDimensions.Height = 820;
        }

        // drawing
        protected override void DrawInternal(IGraphics g)
        {
            g.DrawRectangle(Pens.LightGray, new Rectangle(-60, -370, 120, 740));
        }
    }
}
