/*
 * Draws the VTC8920 views using the base class's IBB background for both the back and the front
 * view. The back view gets four fixed VCC and GND connectors, all passed true as their active
 * flag, regardless of the module name or the selected channel. The front view adds no children. It
 * paints voltage and current scales with two stacks of indicator bars, a power caption, and a
 * two-position switch.
 */
using System;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    internal class VTC8920PhysView : VTPhysViewBase
    {
        // C'tor
        public VTC8920PhysView(string title, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
            : base(title, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }

        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            int yoffset = -260;
            // Connectors sit at x=10+xoffset and at y=-260, -220, -160 and -120; the extra 20
            // before VCC2 separates the two pairs.
            AddChild(new PhysConnector("VCC1", 10 + xoffset, yoffset, true, true, "VCC"));
            yoffset += 40;
            AddChild(new PhysConnector("GND1", 10 + xoffset, yoffset, true, true, "GND"));
            yoffset += 40 + 20;
            AddChild(new PhysConnector("VCC2", 10 + xoffset, yoffset, true, true, "VCC"));
            yoffset += 40;
            AddChild(new PhysConnector("GND2", 10 + xoffset, yoffset, true, true, "GND"));
        }
        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
        }
        protected override void DrawInternalBackView(IGraphics g)
        {
            // The back view uses only the IBB background variant of the base drawing, not
            // base.DrawInternalBackView.
            base.DrawInternalBackViewIBB(g);
        }
        protected override void DrawInternalFrontView(IGraphics g)
        {
            base.DrawInternalFrontViewIBB(g);

            // border background
            g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, -300, 110, 440));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, -300, 110, 440));

            g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, 146, 110, 194));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, 146, 110, 194));

            Toolbox.DrawText(g, "Voltage", -20, -250, true);
            Toolbox.DrawText(g, "Current", -20, 0, true);

            int yOffset = -220;
            // Captions step by 20 from y=-220, and the extra 10 after 11 V leaves a gap. The
            // voltage captions therefore run from -220 to -140 and the current captions from -110
            // to -30.
            Toolbox.DrawText(g, "Out of", 5, yOffset); yOffset += 20;
            Toolbox.DrawText(g, "Range", 5, yOffset); yOffset += 20;
            Toolbox.DrawText(g, "13 V", 5, yOffset); yOffset += 20;// upper voltage range limit
            Toolbox.DrawText(g, "12 V", 5, yOffset); yOffset += 20;
            Toolbox.DrawText(g, "11 V", 5, yOffset); yOffset += 20; yOffset += 10;
            Toolbox.DrawText(g, "15 A", 5, yOffset); yOffset += 20;// upper current range limit
            Toolbox.DrawText(g, "12 A", 5, yOffset); yOffset += 20;
            Toolbox.DrawText(g, "9 A", 5, yOffset); yOffset += 20;
            Toolbox.DrawText(g, "6 A", 5, yOffset); yOffset += 20;
            Toolbox.DrawText(g, "3 A", 5, yOffset); yOffset += 20;

            // top indicator bars
            int y1_bias = -220;
            int x1_bias = -33;
            // Draws twenty 26 by 8 bars centred on y values 10 apart, starting at -220. After the
            // tenth bar (i==9) an extra 10 splits them into two stacks: -220 to -130 and -110 to
            // -20.
            for (int i = 0; i < 20; i++)
            {
                g.FillRectangle(Toolbox.Brushes.FrontPanelWhite, new Rectangle(x1_bias, y1_bias - 4, 26, 8));
                y1_bias += 10;
                if (i == 9)
                {
                    y1_bias += 10;
                }
            }
            Toolbox.DrawText(g, "Power", -40, 160);
            Toolbox.DrawText(g, "On", 20, 220);
            Toolbox.DrawText(g, "Off", 20, 280);

            // switch
            g.FillRectangle(Brushes.DimGray, new Rectangle(-40, 200, 50, 120));
            g.DrawRectangle(Pens.Black, new Rectangle(-40, 200, 50, 120));
            g.FillRectangle(Brushes.DarkGray, new Rectangle(-32, 208, 34, 9));
            g.DrawRectangle(Pens.Black, new Rectangle(-32, 208, 34, 9));
            g.FillRectangle(Brushes.Gray, new Rectangle(-32, 217, 34, 45));
            g.DrawRectangle(Pens.Black, new Rectangle(-32, 217, 34, 45));
            g.FillRectangle(Brushes.DimGray, new Rectangle(-32, 262, 34, 50));
            g.DrawRectangle(Pens.Black, new Rectangle(-32, 262, 34, 50));

            // switch letters
            g.DrawString("I", Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, -15.0f, 220.0f, Toolbox.StringFormats.AlignCenterH);
            g.DrawString("O", Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, -15.0f, 282.0f, Toolbox.StringFormats.AlignCenterH);
        }
    }
}
