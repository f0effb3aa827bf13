/*
 * Lays out one channel's schematic on a fixed 1270 by 800 canvas. The constructor registers the
 * child objects: connectors, relays, bus-bar labels and arrowheads. DrawInternal paints the static
 * wiring behind them through the shared SchematicDrawingToolbox singleton. Children and static
 * drawing use the same top-left-based coordinates, and both are shifted by half the canvas size,
 * the children through SetAddChildOffset and the drawing through a temporary transform, so they
 * line up around a centred origin. Child names combine the parent module name with the one-based
 * channel index, and relays and bus-bar labels get the config's providers.
 */
using System.Globalization;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Piggies
{
    /// <summary>
    /// Schematic of one channel whose static drawing is a fixed picture; only the children added in
    /// the constructor carry names, providers or interaction.
    /// </summary>
    public class Psi5PiggySchematicSensorMixed : Schematic
    {
        /// <summary>
        /// Builds every child from the config; the base call passes the channel name and zero for
        /// the two remaining arguments.
        /// </summary>
        public Psi5PiggySchematicSensorMixed(ChannelSchematicsConfig cfg) :
            base(cfg.ChannelName, 0, 0)
        {
            // All child positions below and all coordinates in GeneratedDrawingCode are measured
            // in this 1270 by 800 space from its top-left corner.
            BaseDimensions.Width = 1270;
            BaseDimensions.Height = 800;

            // Shifts later-added children by (-635, -400), the same half-size shift DrawInternal
            // applies to the static lines. Both sizes are even, so the integer division here and
            // the float division there give identical offsets. The call must come before the
            // AddChild calls for them to be shifted.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
            // ChannelIndex is zero-based, so index 0 yields "1" and connector names end in "_1";
            // the invariant culture keeps the digits independent of the user's locale.
            string idxString = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);

            // Connectors sit at x=30 on the horizontal lines that GeneratedDrawingCode starts at
            // x=1, at y 107, 150, 192, 405, 447, 660, 702 and 745. Moving a connector's y without
            // moving its line detaches it visually. Example name for module "M", index 0:
            // "M::SentVdd_1".
            AddConnectorChild(30, 107, $"{cfg.ParentModuleName}::SentVdd_{idxString}", "SENT VDD");
            AddConnectorChild(30, 150, $"{cfg.ParentModuleName}::ProbeA_{idxString}", "probe 1");
            AddConnectorChild(30, 192, $"{cfg.ParentModuleName}::ProbeV_{idxString}", "probe Vsup");
            AddConnectorChild(30, 405, $"{cfg.ParentModuleName}::EcuPlus_{idxString}", "ECU+");
            AddConnectorChild(30, 447, $"{cfg.ParentModuleName}::SensorPlus_{idxString}", "Sensor+");
            AddConnectorChild(30, 660, $"{cfg.ParentModuleName}::SensorMinus_{idxString}", "Sensor-");
            AddConnectorChild(30, 702, $"{cfg.ParentModuleName}::EcuMinus_{idxString}", "ECU-");
            AddConnectorChild(30, 745, $"{cfg.ParentModuleName}::ProbeB_{idxString}", "probe 2");

            // The four arrowheads share x with the four relay columns (575, 617, 660, 702), where
            // the vertical wires end at y=181 just below the bus-bar labels.
            AddChild(new ArrowHead("A1A", 575, 180, 8, 12));
            AddChild(new ArrowHead("A1B", 617, 180, 8, 12));
            AddChild(new ArrowHead("A2A", 660, 180, 8, 12));
            AddChild(new ArrowHead("A2B", 702, 180, 8, 12));

            // Relay drawn on the x=532 wire that links the y=405 rail to the y=702 rail, beside
            // the vertical "short circuit" label; its switch symbol is drawn statically at y 524
            // to 541.
            AddInteractiveChild(new Relay(
                "RelaySensorPlusToSensorGnd",
                532,
                533,
                38,
                40,
                cfg.OnlineStateProvider));


            // Relay on the x=426 wire between the triangle's output at y=276 and the junction at
            // y=150 that joins the probe 1 and SENT VDD lines; the static switch symbol there
            // spans y 205 to 222.
            AddInteractiveChild(new Relay(
                "RelayPsi5Current",
                426,
                217,
                38,
                40,
                cfg.OnlineStateProvider));

            //sensor begin lines
            AddInteractiveChild(new Relay(
                "RelaySensorPlusToBusBar1A",
                575,
                265,
                38,
                40,
                cfg.OnlineStateProvider));
            // The four column relays share y=265 and the size 38 by 40. Columns 575 and 660 run
            // down to the y=404 rail, and columns 617 and 702 run down to the y=702 rail, each
            // with a static switch symbol between y 256 and 273.
            AddInteractiveChild(new Relay(
                "RelaySensorGndToBusBar1B",
                617,
                265,
                38,
                40,
                cfg.OnlineStateProvider));

            AddInteractiveChild(new Relay(
                "RelaySensorPlusToBusBar2A",
                660,
                265,
                38,
                40,
                cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay(
                "RelaySensorGndToBusBar2B",
                702,
                265,
                38,
                40,
                cfg.OnlineStateProvider));

            // Bus-bar label above column 575. Its system variable name carries a "VTS::" prefix
            // that the connector names lack. It gets its own bar's text first and its partner
            // bar's text second, pairing 1A with 1B.
            AddChild(new BusBarText(
                $"VTS::{cfg.ParentModuleName}::RelaySwapBusBar1A",
                575,
                170,
                SchematicStrings.BusBar1A,
                SchematicStrings.BusBar1B,
                cfg.SysvarProvider));

            // Mirror of the 1A label for column 617, with the two texts in reverse order.
            AddChild(new BusBarText(
                $"VTS::{cfg.ParentModuleName}::RelaySwapBusBar1B",
                617,
                170,
                SchematicStrings.BusBar1B,
                SchematicStrings.BusBar1A,
                cfg.SysvarProvider));

            // Same pattern for the second bar pair, on column 660.
            AddChild(new BusBarText(
                $"VTS::{cfg.ParentModuleName}::RelaySwapBusBar2A",
                660,
                170,
                SchematicStrings.BusBar2A,
                SchematicStrings.BusBar2B,
                cfg.SysvarProvider));

            // Partner of the 2A label, on column 702, with 2B first and 2A second.
            AddChild(new BusBarText(
                $"VTS::{cfg.ParentModuleName}::RelaySwapBusBar2B",
                702,
                170,
                SchematicStrings.BusBar2B,
                SchematicStrings.BusBar2A,
                cfg.SysvarProvider));
        }   // constructor

        /// <summary>
        /// Moves the origin by half the canvas so the top-left-based generated coordinates land
        /// centred like the children, then moves it back by the same amount. Without the reverse
        /// step, anything drawn later with this graphics object would be shifted by (-635, -400).
        /// </summary>
        protected override void DrawInternal(IGraphics g)
        {
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
            GeneratedDrawingCode(g);
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }

        /* GENERATED DRAWING CODE */
        private static void GeneratedDrawingCode(IGraphics g)
        {
            // A resistor is drawn as a four-line box with the wire meeting its midpoints. This box
            // spans x 162 to 204 on the ECU+ rail at y=405 and carries the "shunt 1Ω" label.
            SchematicDrawingToolbox.Instance.DrawLine(g, 162, 396, 204, 396);
            SchematicDrawingToolbox.Instance.DrawLine(g, 204, 396, 204, 413);
            SchematicDrawingToolbox.Instance.DrawLine(g, 204, 413, 162, 413);
            SchematicDrawingToolbox.Instance.DrawLine(g, 162, 413, 162, 396);

            // Dots at x=130 and x=234 mark the rail on each side of the shunt; the triangle's two
            // inputs later branch off from these two points.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 130, 405);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 234, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 162, 405, 130, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 234, 405, 204, 405);
            // Box on the probe Vsup line at y=192, fed from the connector through the segment
            // drawn further down that starts at x=1.
            SchematicDrawingToolbox.Instance.DrawLine(g, 153, 184, 196, 184);
            SchematicDrawingToolbox.Instance.DrawLine(g, 196, 184, 196, 201);
            SchematicDrawingToolbox.Instance.DrawLine(g, 196, 201, 153, 201);
            SchematicDrawingToolbox.Instance.DrawLine(g, 153, 201, 153, 184);
            SchematicDrawingToolbox.Instance.DrawLine(g, 130, 405, 1, 405);
            // Each of the three "486Ω" labels sits next to one of the three probe-line boxes, at y
            // 150, 192 and 745.
            SchematicDrawingToolbox.Instance.DrawText(g, "486Ω", 150, 113, false);
            SchematicDrawingToolbox.Instance.DrawLine(g, 153, 141, 196, 141);
            SchematicDrawingToolbox.Instance.DrawLine(g, 196, 141, 196, 158);
            SchematicDrawingToolbox.Instance.DrawLine(g, 196, 158, 153, 158);
            SchematicDrawingToolbox.Instance.DrawLine(g, 153, 158, 153, 141);
            // Box on the probe 2 line at y=745, whose right end turns down to the junction at
            // (235, 702).
            SchematicDrawingToolbox.Instance.DrawLine(g, 192, 736, 150, 736);
            SchematicDrawingToolbox.Instance.DrawLine(g, 150, 736, 150, 753);
            SchematicDrawingToolbox.Instance.DrawLine(g, 150, 753, 192, 753);
            SchematicDrawingToolbox.Instance.DrawLine(g, 192, 753, 192, 736);
            SchematicDrawingToolbox.Instance.DrawLine(g, 150, 745, 1, 745);
            SchematicDrawingToolbox.Instance.DrawText(g, "486Ω", 147, 708, false);
            // Label for the box at x 745 to 787 on the y=404 rail, which is crossed by a diagonal
            // line ending in a small arrow tip.
            SchematicDrawingToolbox.Instance.DrawText(g, "resistance", 718, 357, false);
            // Each of the four relay columns is drawn in pieces: a top part to the arrowhead, a
            // diagonal switch blade from 273 to 256, and a lower run to its rail. The junction
            // dots sit at y=404 for columns 575 and 660 and at y=702 for columns 617 and 702.
            SchematicDrawingToolbox.Instance.DrawLine(g, 575, 205, 575, 181);
            SchematicDrawingToolbox.Instance.DrawLine(g, 575, 307, 575, 404);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 575, 404);
            SchematicDrawingToolbox.Instance.DrawLine(g, 575, 273, 566, 256);
            SchematicDrawingToolbox.Instance.DrawLine(g, 575, 256, 575, 222);
            SchematicDrawingToolbox.Instance.DrawLine(g, 575, 307, 575, 273);
            SchematicDrawingToolbox.Instance.DrawLine(g, 617, 205, 617, 181);
            SchematicDrawingToolbox.Instance.DrawLine(g, 617, 307, 617, 702);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 617, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 617, 273, 609, 256);
            SchematicDrawingToolbox.Instance.DrawLine(g, 617, 256, 617, 222);
            SchematicDrawingToolbox.Instance.DrawLine(g, 617, 307, 617, 273);
            SchematicDrawingToolbox.Instance.DrawLine(g, 660, 205, 660, 181);
            SchematicDrawingToolbox.Instance.DrawLine(g, 660, 307, 660, 404);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 660, 404);
            SchematicDrawingToolbox.Instance.DrawLine(g, 660, 273, 651, 256);
            SchematicDrawingToolbox.Instance.DrawLine(g, 660, 256, 660, 222);
            SchematicDrawingToolbox.Instance.DrawLine(g, 660, 307, 660, 273);
            SchematicDrawingToolbox.Instance.DrawLine(g, 702, 205, 702, 181);
            SchematicDrawingToolbox.Instance.DrawLine(g, 702, 307, 702, 702);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 702, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 702, 273, 694, 256);
            SchematicDrawingToolbox.Instance.DrawLine(g, 702, 256, 702, 222);
            SchematicDrawingToolbox.Instance.DrawLine(g, 702, 307, 702, 273);
            // Hops at x=617 and x=702 show the y=404 rail crossing the columns that run to the
            // lower rail without connecting.
            SchematicDrawingToolbox.Instance.DrawLine(g, 575, 404, 660, 404);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 617, 404);
            SchematicDrawingToolbox.Instance.DrawLine(g, 617, 702, 702, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 660, 404, 745, 404);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 702, 404);
            SchematicDrawingToolbox.Instance.DrawLine(g, 745, 412, 787, 412);
            SchematicDrawingToolbox.Instance.DrawLine(g, 787, 412, 787, 395);
            SchematicDrawingToolbox.Instance.DrawLine(g, 787, 395, 745, 395);
            SchematicDrawingToolbox.Instance.DrawLine(g, 745, 395, 745, 412);
            SchematicDrawingToolbox.Instance.DrawLine(g, 782, 388, 748, 422);
            SchematicDrawingToolbox.Instance.DrawLine(g, 748, 422, 782, 388);
            SchematicDrawingToolbox.Instance.DrawLine(g, 782, 388, 781, 387);
            SchematicDrawingToolbox.Instance.DrawLine(g, 781, 387, 784, 386);
            SchematicDrawingToolbox.Instance.DrawLine(g, 784, 386, 783, 389);
            SchematicDrawingToolbox.Instance.DrawLine(g, 783, 389, 782, 388);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 830, 404);
            SchematicDrawingToolbox.Instance.DrawLine(g, 787, 404, 830, 404);
            // Capacitor at x=830: a diagonal arrow across two plates at y 528 and 536, with the
            // wire from the y=404 junction above and to the y=702 junction below.
            SchematicDrawingToolbox.Instance.DrawLine(g, 845, 522, 813, 553);
            SchematicDrawingToolbox.Instance.DrawLine(g, 813, 553, 845, 522);
            SchematicDrawingToolbox.Instance.DrawLine(g, 845, 522, 843, 520);
            SchematicDrawingToolbox.Instance.DrawLine(g, 843, 520, 847, 520);
            SchematicDrawingToolbox.Instance.DrawLine(g, 847, 520, 846, 523);
            SchematicDrawingToolbox.Instance.DrawLine(g, 846, 523, 845, 522);
            SchematicDrawingToolbox.Instance.DrawLine(g, 847, 536, 813, 536);
            SchematicDrawingToolbox.Instance.DrawLine(g, 847, 528, 813, 528);
            SchematicDrawingToolbox.Instance.DrawLine(g, 830, 575, 830, 536);
            SchematicDrawingToolbox.Instance.DrawLine(g, 830, 528, 830, 490);
            SchematicDrawingToolbox.Instance.DrawLine(g, 830, 490, 830, 404);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 830, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 702, 702, 830, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 830, 575, 830, 702);
            // Box on the y=405 rail between x 362 and 405, labelled "polyfuse 250mA", after the
            // shunt.
            SchematicDrawingToolbox.Instance.DrawLine(g, 362, 396, 405, 396);
            SchematicDrawingToolbox.Instance.DrawLine(g, 405, 396, 405, 413);
            SchematicDrawingToolbox.Instance.DrawLine(g, 405, 413, 362, 413);
            SchematicDrawingToolbox.Instance.DrawLine(g, 362, 413, 362, 396);
            SchematicDrawingToolbox.Instance.DrawText(g, "polyfuse 250mA", 308, 365, false);
            SchematicDrawingToolbox.Instance.DrawLine(g, 362, 405, 405, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 362, 405, 234, 405);
            SchematicDrawingToolbox.Instance.DrawText(g, "shunt 1Ω", 139, 412, false);
            // Extends the lower rail to x=1106, where the send load returns.
            SchematicDrawingToolbox.Instance.DrawLine(g, 830, 702, 1106, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 575, 222, 575, 205);
            SchematicDrawingToolbox.Instance.DrawLine(g, 617, 222, 617, 205);
            SchematicDrawingToolbox.Instance.DrawLine(g, 660, 222, 660, 205);
            SchematicDrawingToolbox.Instance.DrawLine(g, 702, 222, 702, 205);
            // Switch element in the x=1106 branch. The data modulation box drives it through the
            // y=509 segment from x=1021 to 1078, and the segments drawn later join it to y=405
            // above and to the send load below.
            SchematicDrawingToolbox.Instance.DrawLine(g, 1106, 509, 1106, 490);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1106, 490, 1083, 490);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1102, 490, 1083, 490);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1030, 509, 1078, 509);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1078, 509, 1078, 471);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1083, 471, 1106, 471);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1106, 471, 1106, 439);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1083, 509, 1106, 509);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1106, 509, 1106, 541);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1083, 465, 1083, 476);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1083, 495, 1083, 484);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1083, 515, 1083, 503);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1103, 495, 1093, 490);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1093, 490, 1103, 485);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1103, 485, 1103, 495);
            // Two 85 by 85 boxes: the left "send current load" in series with the switch element,
            // and the right "idle current load" wired directly between the rails at x=1234.
            SchematicDrawingToolbox.Instance.DrawRect(g, 1064, 575, 85, 85);
            SchematicDrawingToolbox.Instance.DrawRect(g, 1191, 575, 85, 85);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1106, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1234, 660, 1234, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1234, 702, 1106, 702);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1106, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1106, 404, 1234, 404);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1234, 404, 1234, 574);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1106, 439, 1106, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1106, 541, 1106, 575);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1106, 702, 1106, 660);
            // "data modulation" box whose right edge connects through the segment at y=509.
            SchematicDrawingToolbox.Instance.DrawRect(g, 888, 477, 134, 64);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1030, 509, 1021, 509);
            // Two wires branch off the ECU+ rail: x=130, taken before the shunt, feeds the
            // triangle's upper input at y=256, and x=234, taken after it, feeds the lower input at
            // y=298. The hop at (234, 256) shows the upper input crossing the x=234 wire without
            // joining.
            SchematicDrawingToolbox.Instance.DrawLine(g, 130, 256, 130, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 276, 256, 130, 256);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 234, 256);
            SchematicDrawingToolbox.Instance.DrawLine(g, 153, 150, 1, 150);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 234, 298);
            SchematicDrawingToolbox.Instance.DrawLine(g, 276, 298, 234, 298);
            SchematicDrawingToolbox.Instance.DrawLine(g, 196, 192, 234, 192);
            SchematicDrawingToolbox.Instance.DrawLine(g, 234, 192, 234, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 153, 192, 1, 192);
            // Triangle with its apex at (361, 276); the output runs right and up to x=426, where
            // the relay column rises to the y=150 junction.
            SchematicDrawingToolbox.Instance.DrawLine(g, 276, 319, 361, 276);
            SchematicDrawingToolbox.Instance.DrawLine(g, 361, 276, 276, 234);
            SchematicDrawingToolbox.Instance.DrawLine(g, 276, 234, 276, 319);
            SchematicDrawingToolbox.Instance.DrawLine(g, 426, 256, 426, 276);
            SchematicDrawingToolbox.Instance.DrawLine(g, 426, 276, 361, 276);
            // Short-circuit branch at x=532 from the y=405 rail to the y=702 rail, with the relay
            // blade between y 524 and 541.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 532, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 532, 541, 524, 524);
            SchematicDrawingToolbox.Instance.DrawLine(g, 532, 524, 532, 490);
            SchematicDrawingToolbox.Instance.DrawLine(g, 532, 575, 532, 541);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 532, 702);
            SchematicDrawingToolbox.Instance.DrawTextV(g, "short circuit", 488, 591);
            SchematicDrawingToolbox.Instance.DrawLine(g, 532, 405, 405, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 575, 404, 575, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 575, 405, 532, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 617, 702, 532, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 532, 490, 532, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 532, 702, 532, 575);
            // "sync pulse detection" box fed by a second triangle. Its upper input comes from the
            // x=830 junction along y=256, and its lower input comes from the "sync pulse trigger
            // level" box along y=298, through a small step shape drawn between x 1048 and 1087.
            SchematicDrawingToolbox.Instance.DrawRect(g, 1159, 244, 117, 68);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1126, 278, 1159, 278);
            SchematicDrawingToolbox.Instance.DrawRect(g, 889, 272, 123, 53);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1013, 298, 1042, 298);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1074, 267, 1074, 294);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1074, 294, 1061, 294);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1061, 294, 1061, 268);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1061, 268, 1074, 268);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1048, 294, 1061, 294);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1074, 267, 1087, 267);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1042, 320, 1126, 278);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1126, 278, 1042, 235);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1042, 235, 1042, 320);
            SchematicDrawingToolbox.Instance.DrawLine(g, 830, 404, 830, 256);
            SchematicDrawingToolbox.Instance.DrawLine(g, 830, 256, 1042, 256);
            // The Sensor+ line at y=447 runs from the connector to x=957 and rises to the y=405
            // rail. The hops at x 532, 617, 702 and 830 show it crossing those verticals without
            // connecting.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 957, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 830, 404, 957, 404);
            SchematicDrawingToolbox.Instance.DrawLine(g, 957, 404, 957, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 957, 405, 1106, 405);
            SchematicDrawingToolbox.Instance.DrawLine(g, 957, 405, 957, 447);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1, 447, 957, 447);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 830, 447);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 702, 447);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 617, 447);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 532, 447);
            // ECU- (y=702), Sensor- (y=660) and probe 2 (y=745) all meet at the dot at (235, 702),
            // then continue along the lower rail to x=532.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 235, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1, 702, 235, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 192, 745, 235, 745);
            SchematicDrawingToolbox.Instance.DrawLine(g, 235, 745, 235, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1, 660, 235, 660);
            SchematicDrawingToolbox.Instance.DrawLine(g, 235, 660, 235, 702);
            SchematicDrawingToolbox.Instance.DrawLine(g, 235, 702, 532, 702);
            // Text labels only. DrawText calls pass false as the last argument, and DrawTextV
            // draws the two vertical labels.
            SchematicDrawingToolbox.Instance.DrawText(g, "data", 934, 481, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "send", 1083, 578, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "idle", 1217, 578, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "sync pulse", 1169, 250, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "detection", 1175, 280, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "modulation", 903, 507, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "current", 1073, 603, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "load", 1087, 629, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "current", 1200, 603, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "load", 1215, 629, false);
            SchematicDrawingToolbox.Instance.DrawTextV(g, "capacitance", 791, 588);
            // Relay blade on the x=426 column; the column continues up through the y=150 junction
            // to y=107, and from there left to the SENT VDD connector.
            SchematicDrawingToolbox.Instance.DrawLine(g, 426, 222, 417, 205);
            SchematicDrawingToolbox.Instance.DrawLine(g, 426, 205, 426, 171);
            SchematicDrawingToolbox.Instance.DrawLine(g, 426, 256, 426, 222);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 426, 150);
            SchematicDrawingToolbox.Instance.DrawLine(g, 196, 150, 426, 150);
            SchematicDrawingToolbox.Instance.DrawLine(g, 426, 213, 426, 150);
            SchematicDrawingToolbox.Instance.DrawLine(g, 426, 150, 426, 107);
            SchematicDrawingToolbox.Instance.DrawLine(g, 426, 107, 1, 107);
            SchematicDrawingToolbox.Instance.DrawText(g, "486Ω", 150, 156, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "sync pulse", 901, 272, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "trigger level", 897, 296, false);
        }

    }
}
