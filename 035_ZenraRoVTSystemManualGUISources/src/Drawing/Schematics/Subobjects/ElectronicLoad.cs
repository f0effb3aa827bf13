/*
 * Draws an electronic load as a white-filled, outlined rectangle centred on the component's
 * origin, with a caption in the middle and any child components on top.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class ElectronicLoad : SchematicComponent
    {
        public ElectronicLoad(string name, int x, int y, int width, int height) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
        }

        public override void Draw(IGraphics g)
        {
            // Coordinates are relative to the component centre, so the box spans -Width/2 to
            // Width/2; with integer division an odd width such as 41 starts at x = -20 and still
            // measures 41.
            g.FillRectangle(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));
            // The caption is anchored at the centre (0,0) and aligned on both axes, so it stays in
            // the middle of the box at any size.
            g.DrawString(SchematicStrings.VT1004ElectronicLoad, SchematicDrawingToolbox.Instance.Fonts.MediumFont, SchematicDrawingToolbox.Instance.Brushes.BlackBGBrush, 0f, 0f, SchematicDrawingToolbox.Instance.StringFormats.AlignCenterHV);
            // Children are drawn after the box and caption, so they appear over them.
            DrawChildren(g);
        }
    }
}
