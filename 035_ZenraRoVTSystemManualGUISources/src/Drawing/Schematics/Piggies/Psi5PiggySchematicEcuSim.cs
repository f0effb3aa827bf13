/*
 * Builds the fixed schematic for one channel in two parts. The constructor places named
 * connectors, arrow heads, relays and bus bar labels as children. DrawInternal paints the static
 * wiring, boxes and text through the shared toolbox singleton. All positions use one 1470 by 800
 * space with its origin at the top left, and both the child offset and the drawing translation use
 * half of that size. Connector and bus bar label names are built from the parent module name and
 * the channel number. The painted geometry is the same for every channel.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Piggies
{
    public class Psi5PiggySchematicEcuSim : Schematic
    {
        /// <summary>
        /// cfg supplies the channel name for the base class and the parent module name and
        /// zero-based ChannelIndex used in the names. It also supplies the online state and system
        /// variable providers that are passed to the relays and bus bar labels.
        /// </summary>
        public Psi5PiggySchematicEcuSim(ChannelSchematicsConfig cfg)
            : base(cfg.ChannelName)
        {
            // Base dimensions
            BaseDimensions.Width = 1470;
            BaseDimensions.Height = 800;

            // The offset uses the same halves as the translation in DrawInternal: 1470/2 = 735 and
            // 800/2 = 400 in integer division. These equal the float halves used there as long as
            // both sizes stay even.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            var moduleName = cfg.ParentModuleName;

            // Turns the zero-based index into a one-based suffix without locale-specific digits.
            // For example, ChannelIndex 2 with module "M" makes the first connector "M::ProbeA_3".
            string channelNumber = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);

            // Add access points
            AddConnectorChild(22, (int)150.5, moduleName + "::ProbeA_" + channelNumber, "probe 1");
            AddConnectorChild(22, (int)192.5, moduleName + "::ProbeV_" + channelNumber, "probe Vsup");
            AddConnectorChild(22, (int)235.5, moduleName + "::SentVdd_" + channelNumber, "SENT VDD");
            AddConnectorChild(22, (int)447.5, moduleName + "::SensorPlus_" + channelNumber, "Sensor+");
            AddConnectorChild(22, (int)660.5, moduleName + "::SensorMinus_" + channelNumber, "Sensor-");
            AddConnectorChild(22, (int)745.5, moduleName + "::ProbeB_" + channelNumber, "probe 2");


            // add arrow heeads
            AddChild(new Subobjects.ArrowHead("A1A", (int)256.5, (int)115.5, 8, 12));
            AddChild(new Subobjects.ArrowHead("A1B", (int)298.5, (int)115.5, 8, 12));
            AddChild(new Subobjects.ArrowHead("A2A", (int)341.5, (int)115.5, 8, 12));
            AddChild(new Subobjects.ArrowHead("A2B", (int)383.5, (int)115.5, 8, 12));


            // add interactive items

            //----------------------
            // Draw interactive relays
            //----------------------
            AddInteractiveChild(new Subobjects.Relay("RelaySensorPlusToSensorGnd", (int)426.5, (int)555.5, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Subobjects.Relay("RelayPsi5Current", (int)915.5, (int)237.5, 38, 40, cfg.OnlineStateProvider));

            // Each bus bar relay shares its x with one painted column. The columns at 256 and 341
            // run down to the 660 node fed by the Sensor- connector, and those at 298 and 383 run
            // to the 447 node fed by Sensor+, which matches the SensorGnd and SensorPlus parts of
            // the names.
            AddInteractiveChild(new Subobjects.Relay("RelaySensorGndToBusBar2B", (int)256.5, (int)270.5, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Subobjects.Relay("RelaySensorPlusToBusBar2A", (int)298.5, (int)270.5, 38, 40, cfg.OnlineStateProvider));

            AddInteractiveChild(new Subobjects.Relay("RelaySensorGndToBusBar1B", (int)341.5, (int)270.5, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Subobjects.Relay("RelaySensorPlusToBusBar1A", (int)383.5, (int)270.5, 38, 40, cfg.OnlineStateProvider));

            // Unlike the connector names, each label's system variable name starts with "VTS::"
            // before the module. Each label gets two resource strings, its own bus bar first and
            // its partner second. It sits above the relay column whose relay name ends with the
            // same bus bar.
            AddChild(new Subobjects.BusBarText("VTS::" + moduleName + "::RelaySwapBusBar1A", (int)383.5, (int)105.5, Sources.Resources.Strings.SchematicStrings.BusBar1A, Sources.Resources.Strings.SchematicStrings.BusBar1B, cfg.SysvarProvider));
            AddChild(new Subobjects.BusBarText("VTS::" + moduleName + "::RelaySwapBusBar1B", (int)341.5, (int)105.5, Sources.Resources.Strings.SchematicStrings.BusBar1B, Sources.Resources.Strings.SchematicStrings.BusBar1A, cfg.SysvarProvider));
            AddChild(new Subobjects.BusBarText("VTS::" + moduleName + "::RelaySwapBusBar2A", (int)298.5, (int)105.5, Sources.Resources.Strings.SchematicStrings.BusBar2A, Sources.Resources.Strings.SchematicStrings.BusBar2B, cfg.SysvarProvider));
            AddChild(new Subobjects.BusBarText("VTS::" + moduleName + "::RelaySwapBusBar2B", (int)256.5, (int)105.5, Sources.Resources.Strings.SchematicStrings.BusBar2B, Sources.Resources.Strings.SchematicStrings.BusBar2A, cfg.SysvarProvider));
        }

        /// <summary>
        /// The two translations must stay paired. The first moves the origin by -735, -400 so the
        /// top-left coordinates in GeneratedDrawingCode land around the centre, and the second
        /// undoes it so later drawing on g is not shifted.
        /// </summary>
        protected override void DrawInternal(Sources.Interfaces.IGraphics g)
        {
            g.TranslateTransform(-BaseDimensions.Width / 2F, -BaseDimensions.Height / 2F);
            GeneratedDrawingCode(g);
            g.TranslateTransform(BaseDimensions.Width / 2F, BaseDimensions.Height / 2F);
        }

        /// <summary>
        /// Static and driven only by constant coordinates, so every channel paints identical
        /// wiring. Decimal literals are truncated by the int casts, for example (int)680.52 gives
        /// 680 and (int)1098.54 gives 1098.
        /// </summary>
        private static void GeneratedDrawingCode(Sources.Interfaces.IGraphics g)
        {
            var toolbox = SingletonBase<SchematicDrawingToolbox>.Instance;

            toolbox.DrawText(g, "sensor supply /", (int)1098.54, (int)397.31);
            // Draws a box from x 637 to 680 and y 440 to 457 with leads on y 448 to the dots at
            // 618 and 701. The "shunt 1Ω" text drawn below it labels this box.
            toolbox.DrawLine(g, (int)680.52, (int)440.1, (int)637.6, (int)440.1);
            toolbox.DrawLine(g, (int)637.6, (int)440.1, (int)637.6, (int)457.7);
            toolbox.DrawLine(g, (int)637.6, (int)457.7, (int)680.52, (int)457.7);
            toolbox.DrawLine(g, (int)680.52, (int)457.7, (int)680.52, (int)440.1);
            toolbox.DrawConnectionDot(g, 701, 448);
            toolbox.DrawConnectionDot(g, 618, 448);
            toolbox.DrawLine(g, (int)680.52, (int)448.5, (int)701.5, (int)448.5);
            toolbox.DrawLine(g, (int)618.5, (int)448.5, (int)637.6, (int)448.5);
            toolbox.DrawConnectionDot(g, 915, 171);
            toolbox.DrawLine(g, (int)856.5, (int)171.5, (int)915.4, (int)171.5);
            toolbox.DrawLine(g, (int)915.4, (int)171.5, (int)915.4, (int)171.5);
            // This box, 191 wide from x 1234, holds the "data acquisition" text and receives the
            // line from the triangle tip at 1213, 192.
            toolbox.DrawRect(g, (int)1234.51, (int)158.1205, 191, 68);
            toolbox.DrawText(g, "data acquisition", (int)1257.13, (int)178.12);
            // Draws a square from 966 to 1032 by 393 to 459 with one diagonal and the letters A
            // and D. Its sides meet the y 426 lines coming from x 856 and going to x 1053.
            toolbox.DrawLine(g, 966, 459, 1032, 393);
            toolbox.DrawLine(g, 966, 459, 1032, 459);
            toolbox.DrawLine(g, 1032, 459, 1032, 393);
            toolbox.DrawLine(g, 1032, 393, 966, 393);
            toolbox.DrawLine(g, 966, 393, 966, 459);
            toolbox.DrawText(g, "A", (int)977.5206, (int)396.97);
            toolbox.DrawText(g, "D", (int)1005.46, (int)429.24);
            // This box starting at x 1053 encloses the "sensor supply /" and "sync pulse
            // generation" texts.
            toolbox.DrawRect(g, (int)1053.6, (int)394.87, 233, 64);
            // Draws three matching boxes, 107 to 150 wide and 17 tall, centred on y 150, 192 and
            // 745. Each has a lead out to x 1 and a "486Ω" label, and the first lead's y of 150
            // comes from (int)150.76.
            toolbox.DrawLine(g, (int)150.76, (int)141.75, (int)107.16, (int)141.75);
            toolbox.DrawLine(g, (int)107.16, (int)141.75, (int)107.16, (int)158.75);
            toolbox.DrawLine(g, (int)107.16, (int)158.75, (int)150.76, (int)158.75);
            toolbox.DrawLine(g, (int)150.76, (int)158.75, (int)150.76, (int)141.75);
            toolbox.DrawLine(g, (int)701.55, (int)448.53, (int)701.55, (int)448.53);
            toolbox.DrawLine(g, (int)701.55, (int)448.53, (int)771.55, (int)448.53);
            toolbox.DrawLine(g, (int)107.16, (int)150.76, 1, (int)150.76);
            toolbox.DrawText(g, "486Ω", (int)103.8484, (int)112.97);
            toolbox.DrawLine(g, (int)150.76, (int)184.75, (int)107.16, (int)184.75);
            toolbox.DrawLine(g, (int)107.16, (int)184.75, (int)107.16, (int)201.75);
            toolbox.DrawLine(g, (int)107.16, (int)201.75, (int)150.76, (int)201.75);
            toolbox.DrawLine(g, (int)150.76, (int)201.75, (int)150.76, (int)184.75);
            toolbox.DrawLine(g, (int)107.16, (int)192.75, 1, (int)192.75);
            toolbox.DrawLine(g, (int)150.76, (int)736.75, (int)107.16, (int)736.75);
            toolbox.DrawLine(g, (int)107.16, (int)736.75, (int)107.16, (int)753.75);
            toolbox.DrawLine(g, (int)107.16, (int)753.75, (int)150.76, (int)753.75);
            toolbox.DrawLine(g, (int)150.76, (int)753.75, (int)150.76, (int)736.75);
            toolbox.DrawLine(g, (int)107.16, (int)745.75, 1, (int)745.75);
            toolbox.DrawText(g, "486Ω", (int)103.31, (int)159.5);
            toolbox.DrawText(g, "486Ω", (int)102.3484, (int)708.27);
            toolbox.DrawText(g, "resistance", (int)131.25, (int)397.31);
            // Each relay column is drawn the same way. A wire runs from y 307 down to its node,
            // and a stroke from 273 slants 8 or 9 pixels left up to 256 as the open contact. A
            // wire then runs from 256 up to 222, and later vertical strokes extend it toward the
            // labels.
            toolbox.DrawLine(g, (int)383.5, (int)307.5, (int)383.5, (int)447.5);
            toolbox.DrawConnectionDot(g, (int)383.5, (int)447.5);
            toolbox.DrawLine(g, (int)383.5, (int)273.5, (int)375.5, (int)256.5);
            toolbox.DrawLine(g, (int)383.5, (int)256.5, (int)383.5, (int)222.5);
            toolbox.DrawLine(g, (int)383.5, (int)307.5, (int)383.5, (int)273.5);
            toolbox.DrawLine(g, (int)341.5, (int)307.5, (int)341.5, (int)660.5);
            toolbox.DrawConnectionDot(g, (int)341.5, (int)660.5);
            toolbox.DrawLine(g, (int)341.5, (int)273.5, (int)332.5, (int)256.5);
            toolbox.DrawLine(g, (int)341.5, (int)256.5, (int)341.5, (int)222.5);
            toolbox.DrawLine(g, (int)341.5, (int)307.5, (int)341.5, (int)273.5);
            toolbox.DrawLine(g, (int)298.5, (int)307.5, (int)298.5, (int)447.5);
            toolbox.DrawConnectionDot(g, (int)298.5, (int)447.5);
            toolbox.DrawLine(g, (int)298.5, (int)273.5, (int)290.5, (int)256.5);
            toolbox.DrawLine(g, (int)298.5, (int)256.5, (int)298.5, (int)222.5);
            toolbox.DrawLine(g, (int)298.5, (int)307.5, (int)298.5, (int)273.5);
            toolbox.DrawLine(g, (int)256.5, (int)307.5, (int)256.5, (int)660.5);
            toolbox.DrawConnectionDot(g, (int)256.5, (int)660.5);
            toolbox.DrawLine(g, (int)256.5, (int)273.5, (int)247.5, (int)256.5);
            toolbox.DrawLine(g, (int)256.5, (int)256.5, (int)256.5, (int)222.5);
            toolbox.DrawLine(g, (int)256.5, (int)307.5, (int)256.5, (int)273.5);
            // The Sensor+ node runs at y 447 from x 383 to 203. Hops at 341 and 256 mark where the
            // two Sensor- columns cross it without joining.
            toolbox.DrawLine(g, (int)383.5, (int)447.5, (int)298.5, (int)447.5);
            toolbox.DrawLineHop(g, 341, 447);
            toolbox.DrawLine(g, (int)341.5, (int)660.5, (int)256.5, (int)660.5);
            toolbox.DrawLine(g, (int)298.5, (int)447.5, (int)203.5, (int)447.5);
            toolbox.DrawLineHop(g, 256, 447);
            // Draws a box from 160 to 203 by 439 to 456, crossed by a diagonal that ends in a
            // small arrow tip. It sits in the Sensor+ lead below the "resistance" label.
            toolbox.DrawLine(g, (int)203.5, (int)456.5, (int)160.5, (int)456.5);
            toolbox.DrawLine(g, (int)160.5, (int)456.5, (int)160.5, (int)439.5);
            toolbox.DrawLine(g, (int)160.5, (int)439.5, (int)203.5, (int)439.5);
            toolbox.DrawLine(g, (int)203.5, (int)439.5, (int)203.5, (int)456.5);
            toolbox.DrawLine(g, (int)166.5, (int)431.5, (int)199.5, (int)465.5);
            toolbox.DrawLine(g, (int)199.5, (int)465.5, (int)166.5, (int)431.5);
            toolbox.DrawLine(g, (int)166.5, (int)431.5, (int)166.5, (int)430.5);
            toolbox.DrawLine(g, (int)166.5, (int)430.5, (int)163.5, (int)429.5);
            toolbox.DrawLine(g, (int)163.5, (int)429.5, (int)165.5, (int)432.5);
            toolbox.DrawLine(g, (int)165.5, (int)432.5, (int)166.5, (int)431.5);
            toolbox.DrawConnectionDot(g, (int)128.5, (int)447.5);
            toolbox.DrawLine(g, (int)160.5, (int)447.5, (int)128.5, (int)447.5);
            // Draws a slanted arrow over two plates at y 549 and 558 on the x 128 vertical that
            // joins the 447 and 660 nodes. The "capacitance" text labels it.
            toolbox.DrawLine(g, (int)113.5, (int)543.75, (int)145.6165, (int)575.06);
            toolbox.DrawLine(g, (int)145.6165, (int)575.066, (int)113.7514, (int)543.756);
            toolbox.DrawLine(g, (int)113.751, (int)543.756, (int)115.3354, (int)541.878);
            toolbox.DrawLine(g, (int)115.3354, (int)541.878, (int)111.0626, (int)541.2578);
            toolbox.DrawLine(g, (int)111.0626, (int)541.2588, (int)112.373, (int)544.5069);
            toolbox.DrawLine(g, (int)112.373, (int)544.5069, (int)113.7514, (int)543.756);
            toolbox.DrawLine(g, 111, 558, 145, 558);
            toolbox.DrawLine(g, 111, 549, 145, 549);
            toolbox.DrawLine(g, 128, 596, 128, 558);
            toolbox.DrawLine(g, (int)128.9843, (int)549.56, (int)128.7857, (int)511.2535);
            toolbox.DrawLine(g, (int)128.7857, (int)511.2535, (int)128.8492, (int)447.7193);
            toolbox.DrawConnectionDot(g, (int)128.8492, (int)660.5219);
            toolbox.DrawLine(g, 256, 660, 128, 660);
            toolbox.DrawLine(g, 128, 596, 128, 660);
            // Draws the "polyfuse 250mA" box from 490 to 532 on the y 448 path, between the short
            // circuit node at 426 and the shunt lead at 618.
            toolbox.DrawLine(g, (int)532.6681, (int)440.0665, (int)490.905, (int)440.0665);
            toolbox.DrawLine(g, (int)490.905, (int)440.0665, (int)490.905, (int)457.6665);
            toolbox.DrawLine(g, (int)490.905, (int)457.6665, (int)532.6681, (int)457.6665);
            toolbox.DrawLine(g, (int)532.6681, (int)457.6665, (int)532.6681, (int)440.0665);
            toolbox.DrawText(g, "polyfuse 250mA", (int)436.9906, (int)404.4681);
            toolbox.DrawLine(g, 533, 448, 491, 448);
            toolbox.DrawLine(g, (int)532.6681, (int)448.6665, (int)618.9864, (int)448.6665);
            toolbox.DrawText(g, "shunt 1Ω", 617, 457);
            // Leads from the Sensor+ and Sensor- nodes run out to x 1, where the connectors at y
            // 447 and 660 sit.
            toolbox.DrawLine(g, (int)128.9901, (int)447.6665, (int)1.9901, (int)447.6665);
            toolbox.DrawLine(g, 128, 660, 1, 660);
            // The probe 2 box lead runs right at y 745 to x 341 and then up to the 660 node.
            toolbox.DrawLine(g, (int)150.905, (int)745.9051, (int)341.8681, (int)745.9051);
            toolbox.DrawLine(g, 341, 745, 341, 660);
            toolbox.DrawLine(g, (int)1127.291, (int)171.2691, (int)915.4, (int)171.2691);
            toolbox.DrawLine(g, (int)383.5, (int)222.5, (int)383.5, (int)107.5);
            toolbox.DrawLine(g, (int)341.5, (int)222.5, (int)341.5, (int)108.5);
            toolbox.DrawLine(g, (int)298.5, (int)222.5, (int)298.5, (int)107.5);
            toolbox.DrawLine(g, (int)256.5, (int)222.5, (int)256.5, (int)107.5);
            // The shunt's left end at x 617 rises to y 150. There it meets the probe 1 line and
            // runs right to the upper triangle.
            toolbox.DrawConnectionDot(g, (int)617.3963, (int)150.6665);
            toolbox.DrawLine(g, (int)617.3877, (int)150.5947, (int)617.3877, (int)448.293);
            toolbox.DrawLine(g, (int)617.3877, (int)448.293, (int)618.5842, (int)448.5219);
            toolbox.DrawLine(g, (int)772.9058, (int)150.6665, (int)617.3963, (int)150.6665);
            toolbox.DrawLine(g, 1053, 426, 1032, 426);
            toolbox.DrawLine(g, 856, 426, 965, 426);
            // Draws two triangles between x 771 and 856. The upper one points right to 856, 171
            // and takes inputs at y 150 and 192. The lower one points left to 771, 448, where the
            // line from the shunt's right end arrives.
            toolbox.DrawLine(g, (int)771.3877, (int)213.6219, (int)856.6758, (int)171.6005);
            toolbox.DrawLine(g, 856, 171, 771, 128);
            toolbox.DrawLine(g, 771, 128, 771, 213);
            toolbox.DrawLine(g, 856, 406, 771, 448);
            toolbox.DrawLine(g, 771, 448, 856, 491);
            toolbox.DrawLine(g, 856, 491, 856, 406);
            // The lower triangle's right side is tied at y 473 through x 894 down to the 660 node.
            toolbox.DrawLine(g, (int)856.665, (int)473.4863, (int)895.6681, (int)473.4863);
            // The shunt's right end at x 701 also rises to y 192 and feeds the upper triangle.
            toolbox.DrawLine(g, (int)701.55, (int)448.53, (int)701.55, (int)192.5553);
            toolbox.DrawLine(g, (int)701.55, (int)192.5553, (int)770.5912, (int)192.8448);
            // Draws the short circuit column at x 426: a node dot at 447, an open contact slanting
            // from 562 to 545, and a wire down to the 660 node. The relay placed at 426, 555
            // covers this contact.
            toolbox.DrawConnectionDot(g, 426, 447);
            toolbox.DrawLine(g, 426, 562, 417, 545);
            toolbox.DrawLine(g, (int)426.8217, (int)545.2554, (int)426.8217, (int)511.7229);
            toolbox.DrawLine(g, (int)426.7988, (int)596.6737, (int)426.7292, (int)562.414);
            toolbox.DrawConnectionDot(g, (int)426.8462, (int)660.3215);
            toolbox.DrawLine(g, (int)426.8263, (int)447.6665, (int)426.8263, (int)448.5219);
            toolbox.DrawLine(g, 426, 448, 490, 448);
            toolbox.DrawLine(g, 383, 447, 426, 447);
            toolbox.DrawLine(g, 341, 660, 426, 660);
            toolbox.DrawLine(g, 426, 447, 426, 511);
            toolbox.DrawLine(g, (int)426.8663, (int)596.0436, (int)426.8662, (int)660.0);
            toolbox.DrawLine(g, 894, 474, 894, 660);
            toolbox.DrawLine(g, 894, 660, 426, 660);
            toolbox.DrawTextV(g, "short circuit", 386, 608);
            // Draws the box for "send current" and "trigger level". Its output at y 213 and the
            // upper triangle's output at y 171 both reach the triangle from 1128 to 1213, which
            // contains a small pulse outline.
            toolbox.DrawRect(g, (int)957.7764, (int)185.1355, 128, 55);
            toolbox.DrawLine(g, 1085, 213, 1128, 213);
            toolbox.DrawLine(g, 1128, 234, 1213, 192);
            toolbox.DrawLine(g, 1213, 192, 1128, 149);
            toolbox.DrawLine(g, 1128, 149, 1128, 234);
            toolbox.DrawLine(g, 1160, 180, 1160, 206);
            toolbox.DrawLine(g, 1160, 206, 1147, 206);
            toolbox.DrawLine(g, 1147, 206, 1147, 180);
            toolbox.DrawLine(g, 1147, 180, 1160, 180);
            toolbox.DrawLine(g, 1134, 206, 1147, 206);
            toolbox.DrawLine(g, 1160, 180, 1173, 180);
            toolbox.DrawLine(g, 1234, 192, 1213, 192);
            toolbox.DrawText(g, "sync pulse generation", 1068, 424);
            // The probe 1 line at y 150 runs from 617 left to the box end at 150, with hops over
            // the four relay columns.
            toolbox.DrawLine(g, 617, 150, 150, 150);
            toolbox.DrawLineHop(g, 256, 150);
            toolbox.DrawLineHop(g, 298, 150);
            toolbox.DrawLineHop(g, 341, 150);
            toolbox.DrawLineHop(g, 383, 150);
            toolbox.DrawTextV(g, "capacitance", (int)89.1624, (int)610.62);
            // The right end of the Vsup box goes to a dot at 192, 192, then down to 235 and out to
            // x 1 at the SENT VDD connector.
            toolbox.DrawConnectionDot(g, (int)192.1624, (int)192.6666);
            toolbox.DrawLine(g, (int)150.8462, (int)192.5947, (int)192.1583, (int)192.6666);
            toolbox.DrawLine(g, (int)192.1583, (int)192.6666, (int)192.1583, (int)235.1623);
            toolbox.DrawLine(g, 192, 235, 1, 235);
            // Draws the column at x 915 under RelayPsi5Current. It has an open contact from 243 to
            // 226, a top wire up to the y 171 line, and a bottom wire to y 298, which runs left to
            // 511 and up to the y 192 line.
            toolbox.DrawLine(g, 915, 243, 906, 226);
            toolbox.DrawLine(g, (int)915.1662, (int)226.6665, (int)915.1662, (int)192.6666);
            toolbox.DrawLine(g, 915, 277, 915, 243);
            toolbox.DrawLine(g, 915, 192, 915, 171);
            toolbox.DrawLine(g, (int)511.7229, (int)192.6665, (int)511.7229, (int)298.3176);
            toolbox.DrawLine(g, (int)915.5845, (int)298.3342, (int)915.75, (int)277.2);
            toolbox.DrawLine(g, 915, 298, 511, 298);
            // The y 192 line runs from the Vsup dot to x 511, with hops where it crosses the four
            // relay columns.
            toolbox.DrawLine(g, 192, 192, 511, 192);
            toolbox.DrawLineHop(g, 256, 192);
            toolbox.DrawLineHop(g, 298, 192);
            toolbox.DrawLineHop(g, 341, 192);
            toolbox.DrawLineHop(g, 383, 192);
            // Hops on y 298 mark where the shunt verticals at 617 and 701 cross it without
            // joining.
            toolbox.DrawLineHop(g, 617, 298);
            toolbox.DrawLineHop(g, 701, 298);
            toolbox.DrawText(g, "send current", (int)962.35, (int)184.0855);
            toolbox.DrawText(g, "trigger level", (int)967.255, (int)211.0855);
        }
    }
}
