/*
 * Draws a high-pass filter symbol centred on the origin: a white box with a border, two wave
 * curves inside, a short diagonal stroke across the lower wave, and an optional text below the
 * waves. All sizes come from BaseDimensions through integer division.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// High-pass filter symbol: a box with two wave lines, the lower one crossed out (LowPass
    /// crosses out the upper one).
    /// </summary>
    public class HighPass : SchematicComponent
    {
        public string Description { get; set; }

        /// <summary>
        /// Width and height set the box size. Description starts empty, so no text is drawn until
        /// it is set.
        /// </summary>
        public HighPass(string name, int x, int y, int width, int height) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            Description = string.Empty;
        }

        public override void Draw(IGraphics g)
        {
            // Coordinates are relative to the component's centre. For a box of 80 by 40 the
            // rectangle is (-40, -20, 80, 40).
            Rectangle box = new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height);
            g.FillRectangle(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, box);
            g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, box);

            // line takes only the values -1 and 1, which puts the two waves at y = -Height/8 and
            // +Height/8. With Height 40 that is -5 and 5.
            for (int line = -1; line <= 1; line += 2)
            {
                int y = line * BaseDimensions.Height / 8;
                Point[] pathPoints = new Point[]
                {
                    new Point(-BaseDimensions.Width / 8 * 3, y),
                    new Point(-BaseDimensions.Width / 8 * 2, y - BaseDimensions.Height / 8),
                    new Point(0, y),
                    new Point(BaseDimensions.Width / 8 * 2, y + BaseDimensions.Height / 8),
                    new Point(BaseDimensions.Width / 8 * 3, y)
                };
                g.DrawCurve(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, pathPoints);
            }

            // The stroke runs from (-Width/8, 3·Height/16) to (Width/8, Height/16) and crosses the
            // lower wave at 2·Height/16. With Height 32 it runs from y 6 to y 2, through the wave
            // at 4.
            SchematicDrawingToolbox.Instance.DrawLine(g, -BaseDimensions.Width / 8, BaseDimensions.Height / 16 * 3, BaseDimensions.Width / 8, BaseDimensions.Height / 16);

            if (!string.IsNullOrEmpty(Description))
            {
                SchematicDrawingToolbox.Instance.DrawText(g, Description, 0, BaseDimensions.Height / 8 * 2, true);
            }
        }
    }
}
