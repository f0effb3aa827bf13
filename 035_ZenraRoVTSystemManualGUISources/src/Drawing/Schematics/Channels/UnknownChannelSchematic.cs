/*
 * Draws a fixed 1000 by 600 placeholder with a single centred message and turns off zooming and
 * scrolling. Hit testing asks the children first and otherwise returns the schematic itself.
 */
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    /// <summary>
    /// UnknownChannelSchematic
    /// </summary>
    public class UnknownChannelSchematic : Schematic
    {
        readonly string mDisplayText;

        public UnknownChannelSchematic(string name, string displayText = "")
            : base(name, 0, 0)
        {
            BaseDimensions.Width = 1000;
            BaseDimensions.Height = 600;

            // A null or empty displayText falls back to the generic no-schematic resource string.
            mDisplayText = string.IsNullOrEmpty(displayText) ? GeneralStrings.NoSchematicAvailable : displayText;
        }

        public override bool AllowZoomingAndScrolling
        {
            get { return false; }
        }

        public override void Draw(IGraphics g)
        {
            g.DrawString(mDisplayText, Toolbox.Fonts.LargeFont, System.Drawing.Brushes.Black, 0, 0, Toolbox.StringFormats.AlignCenterHV);
            DrawChildren(g);
        }

        public override IDrawable HitTest(int x, int y)
        {
            // Returns the first non-null child result in Children order. If no child reports a
            // hit, the schematic itself is returned, whatever the coordinates.
            foreach (var drawable in from drawable in Children let result = drawable.HitTest(x, y) where result != null select result)
                return drawable;
            return this;
        }
    }
}
