/*
 * Draws a three-position switch that only displays a state set from outside through State; it
 * takes no input. The left-hand lead enters at mid-height, two right-hand contacts sit 3/8 of the
 * height above and below centre, and the blade goes to the lower contact for -1, straight across
 * for 0 and to the upper contact for any other value. Inactive pens can be chosen for the whole
 * drawing, and active pens are restored at the end.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class VT7001ViewOnlySwitch : SchematicComponent
    {
        //
        //      MEMBERS
        //


        private readonly bool mDrawActive;


        //
        //      PROPERTIES
        //


        public int State { get; set; }


        //
        //      METHODS
        //


        public VT7001ViewOnlySwitch(string name, int x, int y, int width, int height, bool drawActive = true)
            : base (name, x, y)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;

            mDrawActive = drawActive;
        }

        public override void Draw(IGraphics g)
        {
            // The background uses the stock white brush from System.Drawing rather than a toolbox
            // brush.
            g.FillRectangle(Brushes.White, new Rectangle(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2, BaseDimensions.Width, BaseDimensions.Height));            


            // choose active/inactive pens
            if (mDrawActive == false)
                SchematicDrawingToolbox.Instance.SelectInactivePens();

            //top side
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 4, -BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 2, -BaseDimensions.Height / 8 * 3);
            //bottom side
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 4, BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 2, BaseDimensions.Height / 8 * 3);

            //entrance
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 2, 0, -BaseDimensions.Width / 4, 0);

            // draw switch
            Pen p = SchematicDrawingToolbox.Instance.Pens.SchematicLinePen;
            // The contact offset Height / 8 * 3 divides before multiplying in integers: Height 80
            // gives 30, but Height 20 gives 2 * 3 = 6 rather than 7.5.
            if (State == -1)
                g.DrawLine(p, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, BaseDimensions.Height / 8 * 3);
            else if (State == 0)
                g.DrawLine(p, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, 0);
            else
                g.DrawLine(p, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, -BaseDimensions.Height / 8 * 3);

            // The 8×8 pivot circle is centred on (-Width/4, 0) and drawn after the blade, so its
            // white fill covers the blade's starting end.
            g.FillEllipse(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, new Rectangle(-BaseDimensions.Width / 4 - 4, -4, 8, 8));
            g.DrawEllipse(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, new Rectangle(-BaseDimensions.Width / 4 - 4, -4, 8, 8));

            // reset the line pens to active if necessary
            if (mDrawActive == false)
                SchematicDrawingToolbox.Instance.SelectActivePens();
        }
    }
}
