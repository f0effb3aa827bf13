/*
 * Base class for schematic drawables that adds helpers for lines and text. The helpers use the
 * shared toolbox line pen and medium font, so components drawn with them look alike.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics
{
    using System.Drawing;
    using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

    public class SchematicComponent : Drawable
    {
        public SchematicComponent(string name, int xOffset, int yOffset)
            : base(name, xOffset, yOffset)
        {
        }

        protected void DrawLine(IGraphics g, int x1, int y1, int x2, int y2)
        {
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, x1, y1, x2, y2);
        }

        /// <summary>
        /// Text is centred horizontally on x because of the AlignCenterH format.
        /// </summary>
        protected void DrawText(IGraphics g, string text, int x, int y)
        {
            g.DrawString(text, SingletonBase<SchematicDrawingToolbox>.Instance.Fonts.MediumFont, Brushes.Black, x, y, SingletonBase<SchematicDrawingToolbox>.Instance.StringFormats.AlignCenterH);

        }
    }
}
