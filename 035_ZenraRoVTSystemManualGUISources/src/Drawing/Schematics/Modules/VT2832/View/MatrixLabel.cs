/*
 * Label for the switch matrix view that takes its fill and border from a SwitchMatrixStyle instead
 * of the shared relay brushes. It starts with the default grey style, which can be swapped through
 * Style.
 */
using System.Drawing;

using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.View
{
    public class MatrixLabel : VTSLabel
    {
        public SwitchMatrixStyle Style { get; set; }

        public MatrixLabel(string name, int x, int y) : base(name, x, y)
        {
            Style = SwitchMatrixStyle.DefaultSytle;
        }

        /// <summary>
        /// The lead line uses the border pen, so it matches the box outline in both normal and
        /// highlighted states.
        /// </summary>
        protected override void GetBrushAndPen(out Brush brush, out Pen borderPen, out Pen connectorPen)
        {
            if (Highlighted)
            {
                brush = Style.BackgroundBrushHighlight;
                borderPen = Style.BorderPenHighlight;
                connectorPen = borderPen;
            }
            else
            {
                brush = Style.BackgroundBrush;
                borderPen = Style.BorderPen;
                connectorPen = borderPen;
            }
        }
    }
}
