/*
 * Draws a TwoStateSwitch turned sideways by rotating the canvas -90 degrees around the base
 * drawing.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class SidewaysTwoStateSwitch : TwoStateSwitch
    {
        public SidewaysTwoStateSwitch(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, bool inverted)
            : base (name, x, y, width, height, onlineStateProvider, inverted)
        {}

        /// <summary>
        /// Rotating back by +90 afterwards restores the transform that later components on the same
        /// canvas draw with.
        /// </summary>
        protected override void DrawInterior(IGraphics g)
        {
            // rotate the canvas 90 degrees to the left
            g.RotateTransform(-90);

            // draw
            base.DrawInterior(g);

            // rotate back
            g.RotateTransform(90);
        }
    }
}
