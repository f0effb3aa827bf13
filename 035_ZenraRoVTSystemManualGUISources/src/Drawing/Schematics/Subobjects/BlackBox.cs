using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// A filled box for a part of a board whose inside is not shown; its name is its tooltip.
    /// </summary>
    public class BlackBox : SchematicComponent, ITooltipProvider
    {
        public BlackBox(string name, int x, int y, int width, int height) : base(name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
        }

        public string ToolTipText
        {
            get { return Name; }
        }

        public override void Draw(IGraphics g)
        {
            Rectangle box = new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height);
            g.FillRectangle(Brushes.Black, box);
            g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, box);
        }
    }
}
