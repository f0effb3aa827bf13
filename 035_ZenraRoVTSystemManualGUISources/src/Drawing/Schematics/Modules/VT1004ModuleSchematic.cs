/*
 * Builds and draws a fixed 1300 by 740 wiring diagram. Four bus bars feed four relay swap
 * switches. The switches drive four horizontal output lines, and those lines fan out to sixteen
 * arrow-tipped drops grouped as four channels. The constructor places the interactive labels,
 * connectors, optional fuses, bus bar texts, switches and arrow heads. DrawInternal paints the
 * static wiring in the same top-left-origin coordinates. The hardware variant is read once and
 * decides, in both places, whether fuses and their 25A ratings appear.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    public class VT1004ModuleSchematic : Schematic
    {
        readonly int mHardwareRevision;
        public VT1004ModuleSchematic(ModuleSchematicsConfig config)
            : base(config.ModuleInfo.Name, 0, 0)
        {
            BaseDimensions.Width = 1300;
            BaseDimensions.Height = 740;

            mHardwareRevision = config.ModuleInfo.HardwareVariant;

            // The offset is minus half the size, the same shift DrawInternal applies with
            // TranslateTransform. Child positions here can therefore use the same coordinates as
            // the lines drawn there.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // Text to show on mouseover
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB1a", 49, 32, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB1b", 49, 111, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB2a", 49, 190, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB2b", 49, 269, false, 30, null));

            AddChild(new Connector("bus bar 1a", 49, 32));
            AddChild(new Connector("bus bar 1b", 49, 111));
            AddChild(new Connector("bus bar 2a", 49, 190));
            AddChild(new Connector("bus bar 2b", 49, 269));

            // Revision 0 gets no fuses. From revision 1 on, a fuse sits at x 210 on each bus bar,
            // and DrawInternal adds the matching rating texts under the same condition.
            if (mHardwareRevision >= 1)
            {
                AddChild(new ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects.Fuse("Fuse", 210, 32, 40, 18, true));
                AddChild(new ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects.Fuse("Fuse", 210, 111, 40, 18, true));
                AddChild(new ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects.Fuse("Fuse", 210, 190, 40, 18, true));
                AddChild(new ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects.Fuse("Fuse", 210, 269, 40, 18, true));
            }

            // Each text sits 25 px above its output line (386 against 411, then 434, 482, 530)
            // near the line end at 1268. The sysvar name is built from the module name.
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar1A", 1230, 386, SchematicStrings.BusBar1A, SchematicStrings.BusBar1B, config.SysvarProvider, true));
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar1B", 1230, 434, SchematicStrings.BusBar1B, SchematicStrings.BusBar1A, config.SysvarProvider, true));
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar2A", 1230, 482, SchematicStrings.BusBar2A, SchematicStrings.BusBar2B, config.SysvarProvider, true));
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar2B", 1230, 530, SchematicStrings.BusBar2B, SchematicStrings.BusBar2A, config.SysvarProvider, true));

            // Each switch is 40 wide, so both top drops land inside its span. For example, drops
            // 440 and 470 fall within 455 ± 20, and drops 519 and 549 fall within 534 ± 20.
            AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar1B", 534, 198, 40, 60, config.OnlineStateProvider, false));
            AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar1A", 455, 198, 40, 60, config.OnlineStateProvider, true));
            AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar2B", 377, 355, 40, 60, config.OnlineStateProvider, false));
            AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar2A", 298, 355, 40, 60, config.OnlineStateProvider, true));


            // Uses the same x sequence as the drop lines in DrawInternal, so each arrow tips the
            // bottom of one drop at y 678. Steps are 24 within a group plus 63 between groups:
            // 621, 645, 669, 693, then 780 to 852, and so on.
            int x = 621;
            for (int cc = 0; cc < 4; cc++)
            {
                for (int i = 0; i < 4; i++)
                {
                    AddChild(new ArrowHead("AH", x, 678, 8, 12, true));
                    x += 24;
                }
                x += 63;
            }
        }


        protected override void DrawInternal(IGraphics g)
        {
            #region translate

            // Shifts the origin to the top-left corner so that every literal below is an absolute
            // diagram coordinate.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

            #endregion

            // 4 bus bars
            SchematicDrawingToolbox.Instance.DrawLine(g, 49, 32, 519, 32);
            SchematicDrawingToolbox.Instance.DrawLine(g, 49, 111, 549, 111);
            SchematicDrawingToolbox.Instance.DrawLine(g, 49, 190, 361, 190);
            SchematicDrawingToolbox.Instance.DrawLine(g, 49, 269, 392, 269);

            // The drops stop at y 170 and 328, just above the switch rows at y 198 and 355.
            SchematicDrawingToolbox.Instance.DrawLine(g, 440, 32, 440, 170); //440
            SchematicDrawingToolbox.Instance.DrawLine(g, 519, 32, 519, 170);


            SchematicDrawingToolbox.Instance.DrawLine(g, 549, 111, 549, 170);
            SchematicDrawingToolbox.Instance.DrawLine(g, 470, 111, 470, 170); //470

            SchematicDrawingToolbox.Instance.DrawLine(g, 283, 190, 283, 328); //283
            SchematicDrawingToolbox.Instance.DrawLine(g, 362, 190, 362, 328); //362

            SchematicDrawingToolbox.Instance.DrawLine(g, 392, 269, 392, 328);
            SchematicDrawingToolbox.Instance.DrawLine(g, 313, 269, 313, 328); //313

            // Bus bar connection:
            // A bus bar

            SchematicDrawingToolbox.Instance.DrawLine(g, 534, 198, 534, 459);
            // These lines run from each switch centre down to the y of the output line that the
            // switch feeds (411, 459, 507 or 555).
            SchematicDrawingToolbox.Instance.DrawLine(g, 455, 198, 455, 411);

            // B bus bar
            SchematicDrawingToolbox.Instance.DrawLine(g, 377, 355, 377, 555);
            SchematicDrawingToolbox.Instance.DrawLine(g, 298, 355, 298, 507);

            // Bus bar lines
            SchematicDrawingToolbox.Instance.DrawLine(g, 455, 411, 1268, 411);
            SchematicDrawingToolbox.Instance.DrawLine(g, 534, 459, 1268, 459);

            SchematicDrawingToolbox.Instance.DrawLine(g, 298, 507, 1268, 507);
            SchematicDrawingToolbox.Instance.DrawLine(g, 377, 555, 1268, 555);

            //ECU connections
            int x = 621, i, ii, j;
            for (i = 0; i < 4; i++)
            {
                for (ii = 0; ii < 4; ii++)
                {
                    SchematicDrawingToolbox.Instance.DrawLine(g, x, 411 + ii * 48, x, 678);
                    SchematicDrawingToolbox.Instance.DrawConnectionDot(g, x, 411 + ii * 48);
                    // Adds a hop at every output line below the starting one. For ii 0 that is
                    // 459, 507 and 555; ii 3 gets none.
                    for (j = 3 - ii; j > 0; j--)
                        SchematicDrawingToolbox.Instance.DrawLineHop(g, x, 411 + (ii + 1) * 48 + (3 - ii - j) * 48);
                    x += 24;
                }
                // When this runs, x is 24 past the group's last drop (717 for channel 1), so x -
                // 60 places the label at 657, under the group.
                SchematicDrawingToolbox.Instance.DrawText(g, "channel " + (i + 1).ToString(CultureInfo.InvariantCulture), x - 60, 690);
                x += 63;
            }

            // Drawing the remaining connection dots on the vertical lines in the top
            // Bus bar A
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 440, 32);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 470, 111);

            // Bus bar B
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 283, 190);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 313, 269);

            SchematicDrawingToolbox.Instance.DrawLineHop(g, 440, 111);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 519, 111);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 283, 269);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 362, 269);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 534, 411);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 377, 507);

            if (mHardwareRevision >= 1)
            {
                // Each rating is drawn 32 px above its fuse (32 → 0, 111 → 79, and so on).
                SchematicDrawingToolbox.Instance.DrawText(g, "25A", 210, 0);
                SchematicDrawingToolbox.Instance.DrawText(g, "25A", 210, 79);
                SchematicDrawingToolbox.Instance.DrawText(g, "25A", 210, 158);
                SchematicDrawingToolbox.Instance.DrawText(g, "25A", 210, 237);
            }

            #region translate back

            // Undoes the earlier shift. Without it, whatever is drawn next on g would be offset by
            // half the schematic size.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);

            #endregion
        }
    }
}
