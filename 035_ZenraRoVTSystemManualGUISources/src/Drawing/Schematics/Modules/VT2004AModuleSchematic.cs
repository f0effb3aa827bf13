/*
 * Draws the fixed schematic of a VT2004A module: four bus bars, optional polyfuses, four relay
 * swap switches feeding four swap rows, and four channels of four lines each. The constructor adds
 * the labels, connectors, fuses, texts and switches as children, and DrawInternal draws the wires,
 * dots, line hops and captions around them on each draw. Both methods use one top-left coordinate
 * space of 1300 by 740, shifted by half that size so the schematic is centred on its origin. The
 * coordinates in the two methods must stay in step, or the wires will not meet the parts they
 * connect.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    /// <summary>
    /// This class implements all stuff in VT2004A schematics.
    /// </summary>
    public class VT2004AModuleSchematic : Schematic
    {

        /// <summary>
        /// Hardware variant of the module. A value of 1 or more adds the fuses in the constructor
        /// and their captions in DrawInternal, and lower values leave both out.
        /// </summary>
        private readonly int mHardwareRevision;


        public VT2004AModuleSchematic(ModuleSchematicsConfig config) : base(config.ModuleInfo.Name, 0, 0)
        {
            BaseDimensions.Width = 1300;
            BaseDimensions.Height = 740;
            mHardwareRevision = config.ModuleInfo.HardwareVariant;

            // Children are placed with the top-left corner as origin. The offset of -650, -370
            // matches the translation in DrawInternal, so parts and wires line up. Both sizes are
            // even, so the integer halving here and the float halving in DrawInternal agree.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // bus bars labelling
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB1a", 49, 32, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB1b", 49, 111, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB2a", 49, 190, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB2b", 49, 269, false, 30));            

            // bus bar connectors
            AddChild(new Connector("bus bar 1a", 49, 32));
            AddChild(new Connector("bus bar 1b", 49, 111));
            AddChild(new Connector("bus bar 2a", 49, 190));
            AddChild(new Connector("bus bar 2b", 49, 269));
            
            // fuses (only from revision A on)
            if (mHardwareRevision >= 1)
            {
                // Each fuse sits at x 210 on one of the four bus bar heights, 32, 111, 190 and
                // 269. DrawInternal puts its caption 13 units lower.
                AddChild(new Fuse("Fuse", 210, 32, 40, 18));
                AddChild(new Fuse("Fuse", 210, 111, 40, 18));
                AddChild(new Fuse("Fuse", 210, 190, 40, 18));
                AddChild(new Fuse("Fuse", 210, 269, 40, 18));
            }

            // relay swap description
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar1A", 1230, 386, SchematicStrings.BusBar1A, SchematicStrings.BusBar1B, config.SysvarProvider));
            // The texts for 1A, 1B, 2A and 2B sit 25 units above swap rows 411, 459, 507 and 555.
            // DrawInternal wires those rows from the switches at x 455, 534, 298 and 377.
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar1B", 1230, 434, SchematicStrings.BusBar1B, SchematicStrings.BusBar1A, config.SysvarProvider));
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar2A", 1230, 482, SchematicStrings.BusBar2A, SchematicStrings.BusBar2B, config.SysvarProvider));
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar2B", 1230, 530, SchematicStrings.BusBar2B, SchematicStrings.BusBar2A, config.SysvarProvider));

            // relay swaps
            AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar1B", 534, 198, 40, 60, config.OnlineStateProvider));
            // The switch positions must match the vertical relay swap lines in DrawInternal. The
            // lines at x 534 and 455 hang below the bus bar 1 taps from y 198, and those at x 377
            // and 298 hang below bus bar 2 from y 355.
            AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar1A", 455, 198, 40, 60, config.OnlineStateProvider, true));

            AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar2B", 377, 355, 40, 60, config.OnlineStateProvider));
            AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar2A", 298, 355, 40, 60, config.OnlineStateProvider, true));


            // channels
            var x = 621;
            // Four channels of four arrowheads at y 678, spaced 24 apart, with a further 63 after
            // each channel. Channel 1 gets x 621, 645, 669 and 693, and channel 2 starts at 717 +
            // 63 = 780. DrawInternal repeats this sequence, so its channel lines end on these
            // arrowheads.
            for (var i = 0; i < 4; i++)
            {
                for (var j = 0; j < 4; j++)
                {
                    AddChild(new ArrowHead("AH", x, 678, 8, 12));
                    x += 24;
                }

                x += 63;
            }
        }

        protected override void DrawInternal(Interfaces.IGraphics g)
        {
            // Moves the origin to the top-left corner. The matching translation at the end of the
            // method restores the transform for whatever draws next.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

            // bus bars
            SchematicDrawingToolbox.Instance.DrawLine(g, 49, 32, 519, 32);
            SchematicDrawingToolbox.Instance.DrawLine(g, 49, 111, 549, 111);
            SchematicDrawingToolbox.Instance.DrawLine(g, 49, 190, 361, 190);
            SchematicDrawingToolbox.Instance.DrawLine(g, 49, 269, 392, 269);

            // topology
            SchematicDrawingToolbox.Instance.DrawLine(g, 440, 32, 440, 170);
            SchematicDrawingToolbox.Instance.DrawLine(g, 519, 32, 519, 170);

            // Bus bar 1b ends at x 549, where this vertical turns down, and bus bar 1a likewise
            // ends at 519, so neither corner needs a connection dot.
            SchematicDrawingToolbox.Instance.DrawLine(g, 549, 111, 549, 170);
            SchematicDrawingToolbox.Instance.DrawLine(g, 470, 111, 470, 170);

            SchematicDrawingToolbox.Instance.DrawLine(g, 283, 190, 283, 328);
            SchematicDrawingToolbox.Instance.DrawLine(g, 362, 190, 362, 328);

            SchematicDrawingToolbox.Instance.DrawLine(g, 392, 269, 392, 328);
            SchematicDrawingToolbox.Instance.DrawLine(g, 313, 269, 313, 328);

            // relay swap
            SchematicDrawingToolbox.Instance.DrawLine(g, 534, 198, 534, 459);
            // Each relay swap line runs from its switch down to its own swap row: 455 to 411, 534
            // to 459, 298 to 507 and 377 to 555.
            SchematicDrawingToolbox.Instance.DrawLine(g, 455, 198, 455, 411);

            SchematicDrawingToolbox.Instance.DrawLine(g, 377, 355, 377, 555);
            SchematicDrawingToolbox.Instance.DrawLine(g, 298, 355, 298, 507);


            // first swap row
            SchematicDrawingToolbox.Instance.DrawLine(g, 455, 411, 1268, 411);
           
            // second swap row
           SchematicDrawingToolbox.Instance.DrawLine(g, 534, 459, 1268, 459);

            // third swap row
            SchematicDrawingToolbox.Instance.DrawLine(g, 298, 507, 1268, 507);

            // fourth swap row
            SchematicDrawingToolbox.Instance.DrawLine(g, 377, 555, 1268, 555);



            // channels
            var x = 621;


            for (var i = 0; i < 4; i++)
            {
                for (var j = 0; j < 4; j++)
                {
                    // Line j of a channel starts on swap row 411 + j*48, with a dot there, and
                    // runs down to the arrowheads at 678, crossing every lower swap row.
                    SchematicDrawingToolbox.Instance.DrawLine(g, x, 411 + j*48, x, 678);
                    SchematicDrawingToolbox.Instance.DrawConnectionDot(g, x, 411 + j*48);

                    // k counts the swap rows below row j, and each is crossed with a hop. For j =
                    // 0 the hops go at 459, 507 and 555, and for j = 3 there are none.
                    var k = 3 - j;
                    for (var l = 0; l < k; l++)
                    {
                        SchematicDrawingToolbox.Instance.DrawLineHop(g, x, 411 + (j + 1) * 48 + l * 48);
                    }

                    x += 24;
                }

                // After the inner loop, x is the first line's x plus 96, so x - 60 is the first
                // line plus 36. That is midway between the channel's outer lines at +0 and +72.
                SchematicDrawingToolbox.Instance.DrawText(g, "channel " + (i + 1).ToString(CultureInfo.InvariantCulture), x - 60, 690, true);

                x += 63;
            }

            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 440, 32);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 470, 111);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 283, 190);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 313, 269);

            SchematicDrawingToolbox.Instance.DrawLineHop(g, 440, 111);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 519, 111);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 283, 269);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 362, 269);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 534, 411);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 377, 507);            

            // fuse texting
            if (mHardwareRevision >= 1)
            {
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse900mA, 210, 45, true);
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse900mA, 210, 124, true);
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse900mA, 210, 203, true);
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse900mA, 210, 282, true);
            }
            // Undoes the shift made at the start, so the caller's transform is left as it was.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
    }
}
