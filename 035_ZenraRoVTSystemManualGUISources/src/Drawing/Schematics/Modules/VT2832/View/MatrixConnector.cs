using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.View
{
    /// <summary>
    /// End of a row or column line of the switch matrix: a short wire with a terminal, in the
    /// colour of the connection group it belongs to.
    /// </summary>
    public class MatrixConnector : SchematicComponent
    {
        private const int Length = 30;
        private const int TerminalSize = 10;

        public MatrixConnector(string name, int x, int y) : base(name, x, y)
        {
            Style = SwitchMatrixStyle.DefaultSytle;
            BaseDimensions.Width = Length;
            BaseDimensions.Height = TerminalSize;
        }

        public SwitchMatrixStyle Style { get; set; }

        public override void Draw(IGraphics g)
        {
            g.DrawLine(Style.BorderPen, 0, 0, Length + TerminalSize, 0);
            Rectangle terminal = new Rectangle(Length + TerminalSize / 2 - TerminalSize / 2, -TerminalSize / 2, TerminalSize, TerminalSize);
            g.FillEllipse(Style.BackgroundBrush, terminal);
            g.DrawEllipse(Style.BorderPen, terminal);
        }

        public override IDrawable HitTest(int x, int y)
        {
            return null;
        }
    }
}
