/*
 * Builds the schematic for one channel's sensor simulation. The constructor sets up a 1440 by 990
 * canvas and places child elements at fixed coordinates: six connectors, four bus-bar arrowheads,
 * nine relays and four bus-bar captions. DrawInternal paints the static wiring, component symbols
 * and labels around those children. The children and the static art use one shared frame whose
 * origin is the canvas's top-left corner. Both are shifted by minus half the width and height,
 * which puts the canvas centre on the schematic's own origin. Connector names combine
 * cfg.ParentModuleName with a one-based channel suffix, relay names are fixed literals, and
 * caption names carry only the module name.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Piggies
{
    /// <summary>
    /// Derives from Schematic and adds only a constructor and the DrawInternal override. The static
    /// art is one hard-coded list of coordinates, so child positions in the constructor and strokes
    /// in GeneratedDrawingCode must be edited together. For example, the relay at (745, 291) sits
    /// on the switch blade drawn at x 745 between y 256 and 341. The arrowhead at (745, 143) caps
    /// the line drawn up to y 147. Moving either side alone leaves the pieces apart.
    /// </summary>
    public class SentPiggySchematicSensorSim : Schematic
    {
        /// <summary>
        /// Passes the channel name and two zero arguments to Schematic. Four other members of cfg
        /// are read below: ChannelIndex and ParentModuleName build the connector names,
        /// OnlineStateProvider goes to every relay, and SysvarProvider goes to every bus-bar
        /// caption.
        /// </summary>
        public SentPiggySchematicSensorSim(ChannelSchematicsConfig cfg) : base(cfg.ChannelName, 0, 0)
        {
            // This width encloses every stroke in GeneratedDrawingCode. The rightmost shape is the
            // data generation box, which ends at 1255 + 134 = 1389, and the leftmost wires start
            // at x 1. Growing the drawing past these bounds means raising this value. That also
            // changes the centring shift, because SetAddChildOffset and DrawInternal both derive
            // it from BaseDimensions.
            BaseDimensions.Width = 1440;
            // The lowest stroke is the probe 2 resistor, which ends at y 945, and the highest
            // child is the caption row at y 125, so all content fits within 990. Half of 990 is
            // 495. A point drawn at y 596, the ECU+ rail, therefore ends up 101 units below the
            // schematic's origin after the shift.
            BaseDimensions.Height = 990;
            // The arguments are −720 and −495, the same half-size offsets that DrawInternal
            // applies with TranslateTransform. Every child coordinate below is given in the
            // top-left frame used by GeneratedDrawingCode. If this offset is added to children,
            // the SENT VDD connector at (22, 383) lands at (−698, −112), on the same spot as its
            // drawn wire. The call comes before the first Add call. With even sizes like these,
            // the half is exact whether the division is integral or floating.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // ChannelIndex is zero-based, but the suffix is one-based: index 0 gives "1" and index
            // 2 gives "3". Formatting with the invariant culture keeps the suffix text the same
            // under any user locale. The suffix is used only in the connector names below, not in
            // relay or caption names.
            var channelAdd = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);

            // Connector names follow the pattern module, "::", signal, "_", suffix, so module "M"
            // with index 0 gives "M::SentVdd_1". Each connector's y matches a wire drawn from x 1,
            // so x 22 lies on that wire. This row at y 383 passes the 125 mA polyfuse drawn at x
            // 256 to 298 and reaches a junction dot at x 341. It then continues to the relay
            // column at x 660 and x 702.
            AddConnectorChild(22, 383, cfg.ParentModuleName + "::SentVdd_" + channelAdd, "SENT VDD");
            // The probe Vsup wire at y 426 enters the 486 Ω resistor drawn at x 128 to 170. It
            // continues to x 213, then rises to the dot at (213, 383), so this probe taps the SENT
            // VDD row through a series resistor.
            AddConnectorChild(22, 426, cfg.ParentModuleName + "::ProbeV_" + channelAdd, "probe Vsup");
            // The probe 1 wire at y 553 passes the 486 Ω resistor drawn at x 129 to 171, reaches x
            // 213 and drops to the dot at (213, 596). This joins it to the ECU+ rail through the
            // resistor.
            AddConnectorChild(22, 553, cfg.ParentModuleName + "::ProbeA_" + channelAdd, "probe 1");
            // ECU+ at y 596 is the main horizontal rail. It passes the 250 mA polyfuse at x 383 to
            // 426 and hops over the x 660 vertical without joining it. It then meets dots at x
            // 703, 745 and 830 and crosses the adjustable resistance at x 915 to 958. Further dots
            // follow at x 1000 and 1085, then the 120 Ω resistor at x 1127 to 1170 and a dot at x
            // 1213. The rail ends at the data generation box at x 1255.
            AddConnectorChild(22, 596, cfg.ParentModuleName + "::EcuPlus_" + channelAdd, "ECU+");
            // ECU− at y 894 is the lower rail. It has junction dots at x 660, 703, 788, 873, 1000
            // and 1085 and runs to x 1213. It forms the lower plate side of the three capacitors
            // drawn at x 1000, 1085 and 1213, whose upper leads reach the ECU+ rail.
            AddConnectorChild(22, 894, cfg.ParentModuleName + "::EcuMinus_" + channelAdd, "ECU-");
            // The probe 2 wire at y 936 passes the 486 Ω resistor at x 128 to 171. It runs right
            // to x 703 and rises to the dot at (703, 894), joining the ECU− rail through the
            // resistor.
            AddConnectorChild(22, 936, cfg.ParentModuleName + "::ProbeB_" + channelAdd, "probe 2");
            // The four arrowheads share y 143, just above the bus-bar verticals, which are drawn
            // from y 171 up to y 147. Their x values 745, 788, 830 and 873 match those verticals
            // and the caption x values below. All four take the same trailing arguments 8, 12 and
            // false. This one tops the x 745 line, which the x 660 relay branch joins at the dot
            // (745, 192).
            AddChild(new ArrowHead("A1A", 745, 143, 8, 12, false));
            // Tops the x 788 vertical, which rises straight from the ECU− dot at (788, 894). On
            // the way it hops over the ECU+ rail at y 596 and the cross wire at y 235.
            AddChild(new ArrowHead("A1B", 788, 143, 8, 12, false));
            // Tops the x 830 vertical. The cross wire from the x 702 relay joins it at the dot
            // (830, 235).
            AddChild(new ArrowHead("A2A", 830, 143, 8, 12, false));
            // Tops the x 873 vertical, which rises from the ECU− dot at (873, 894) and hops over
            // the ECU+ rail at y 596.
            AddChild(new ArrowHead("A2B", 873, 143, 8, 12, false));
            // All nine relays use the same 38 by 40 size and receive the same OnlineStateProvider.
            // They are the only children added through AddInteractiveChild. This one sits on the
            // switch drawn at x 702 between y 426 and 511, labelled short circuit. That switch
            // joins the SENT VDD node at (702, 383) to the ECU+ rail at (702, 596).
            AddInteractiveChild(new Relay("RelaySensorPlusToSentVdd", 702, 460, 38, 40, cfg.OnlineStateProvider));
            // Sits on the switch drawn at x 660 between y 681 and 766. Above it, the x 660 line
            // comes down from the SENT VDD dot at (660, 384) and hops across the ECU+ rail at
            // (660, 596). Below it, the line drops to the ECU− dot at (660, 894).
            AddInteractiveChild(new Relay("RelaySensorGndToSentVdd", 660, 716, 38, 40, cfg.OnlineStateProvider));
            // Sits on the switch drawn at x 703 between y 681 and 766, labelled short circuit.
            // That switch links the ECU+ dot at (703, 596) directly to the ECU− dot at (703, 894).
            AddInteractiveChild(new Relay("RelaySensorPlusToSensorGnd", 703, 716, 38, 40, cfg.OnlineStateProvider));
            // Sits on the upper switch at x 660, drawn between y 256 and 341. Its lower lead goes
            // to the SENT VDD dot at (660, 384). Its upper lead goes to y 192 and right to the dot
            // at (745, 192), which feeds the arrowhead A1A.
            AddInteractiveChild(new Relay("RelaySentVddToBusBar1A", 660, 291, 38, 40, cfg.OnlineStateProvider));
            // Sits on the upper switch at x 702. Its lower lead reaches the SENT VDD node at (702,
            // 383). Its upper lead rises to y 235 and runs right, hopping over x 745 and x 788, to
            // the dot at (830, 235) under the arrowhead A2A.
            AddInteractiveChild(new Relay("RelaySentVddToBusBar2A", 702, 291, 38, 40, cfg.OnlineStateProvider));
            // Sits on the upper switch at x 745. Below it, the x 745 line runs down to the ECU+
            // dot at (745, 596). Above it, the line continues through the dot at (745, 192) to
            // A1A.
            AddInteractiveChild(new Relay("RelaySensorPlusToBusBar1A", 745, 291, 38, 40, cfg.OnlineStateProvider));
            // Sits on the upper switch at x 788. This switch lies on the vertical from the ECU−
            // dot at (788, 894) to the arrowhead A1B.
            AddInteractiveChild(new Relay("RelaySensorGndToBusBar1B", 788, 291, 38, 40, cfg.OnlineStateProvider));
            // Sits on the upper switch at x 830. The vertical runs from the ECU+ dot at (830, 596)
            // up through (830, 235) to the arrowhead A2A.
            AddInteractiveChild(new Relay("RelaySensorPlusToBusBar2A", 830, 291, 38, 40, cfg.OnlineStateProvider));
            // Sits on the upper switch at x 873. This switch lies on the vertical from the ECU−
            // dot at (873, 894) to the arrowhead A2B.
            AddInteractiveChild(new Relay("RelaySensorGndToBusBar2B", 873, 291, 38, 40, cfg.OnlineStateProvider));
            // The captions sit at y 125, above the arrowheads, at the same four x values. Each
            // caption's name is "VTS::", the module name and a RelaySwapBusBar suffix matching its
            // column. No channel suffix is added, so every channel of one module passes the same
            // four names. Each caption gets two resource strings and the SysvarProvider. The first
            // string is the label of its own column, and the second is the other label of its
            // pair.
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1A", 745, 125, ManualGUI.Sources.Resources.Strings.SchematicStrings.BusBar1A, ManualGUI.Sources.Resources.Strings.SchematicStrings.BusBar1B, cfg.SysvarProvider));
            // The 1A and 1B captions take the same two strings in opposite order. Swapping the
            // string arguments of one caption without the other would leave both showing the same
            // pair ordering.
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1B", 788, 125, ManualGUI.Sources.Resources.Strings.SchematicStrings.BusBar1B, ManualGUI.Sources.Resources.Strings.SchematicStrings.BusBar1A, cfg.SysvarProvider));
            // The x 830 caption opens the second pair, with BusBar2A first and BusBar2B second.
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2A", 830, 125, ManualGUI.Sources.Resources.Strings.SchematicStrings.BusBar2A, ManualGUI.Sources.Resources.Strings.SchematicStrings.BusBar2B, cfg.SysvarProvider));
            // It mirrors the x 830 caption: BusBar2B first and BusBar2A second.
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2B", 873, 125, ManualGUI.Sources.Resources.Strings.SchematicStrings.BusBar2B, ManualGUI.Sources.Resources.Strings.SchematicStrings.BusBar2A, cfg.SysvarProvider));
        }

        /// <summary>
        /// Draws only the static art. The connectors, arrowheads, relays and captions added in the
        /// constructor are not drawn by this method. All work goes through the IGraphics passed in,
        /// and it leaves g's transform as it found it.
        /// </summary>
        protected override void DrawInternal(IGraphics g)
        {
            // Shifts the origin by −720 and −495 so that coordinates written from the top-left
            // come out centred. For example, the wire end at (1, 383) lands at (−719, −112), and
            // the data generation box's corner (1255, 564) lands at (535, 69).
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
            // Draws the whole circuit in one pass. It shows the two polyfuses on the SENT VDD and
            // ECU+ inputs, the three 486 Ω probe resistors, and the A/D box feeding the voltage
            // measurement box from the SENT VDD dot at (341, 384). It also draws the switch blades
            // under the relays, the adjustable resistance, the adjustable capacitance, two 6.8 nF
            // capacitors, the 120 Ω resistor, and the data generation box. Later strokes paint
            // over earlier ones, but none depends on another's result.
            GeneratedDrawingCode(g);
            // Undoes the shift with the opposite offsets instead of resetting the transform, so
            // any transform the caller had already set on g is left in place. Two pure
            // translations cancel in either order. Without this call, the −720, −495 shift would
            // stay on g, and anything drawn on it afterwards would be displaced by that much.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }

        /// <summary>
        /// Every call uses the shared SchematicDrawingToolbox instance, and the method keeps no
        /// state. Some symbols are drawn as plain strokes. Resistors and fuses are 43 by 17
        /// rectangles, with fuses also having a line through the middle. Capacitors are two 34-unit
        /// plates 9 units apart. Switches are three segments with a slanted blade. The adjustable
        /// parts have a diagonal with a small arrow tip. Junctions are marked with connection dots,
        /// and crossings without a connection use line hops, such as the ECU+ rail at x 660, 788
        /// and 873.
        /// </summary>
        private static void GeneratedDrawingCode(IGraphics g)
        {
            // line from 1127,604 (1127,604) to 1170,604 (1170,604)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1127, 604, 1170, 604);

            // line from 1170,604 (1170,604) to 1170,587 (1170,587)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1170, 604, 1170, 587);

            // line from 1170,587 (1170,587) to 1127,587 (1127,587)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1170, 587, 1127, 587);

            // line from 1127,587 (1127,587) to 1127,604 (1127,604)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1127, 587, 1127, 604);

            // line from 1102,728 (1102,728) to 1068,728 (1068,728)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1102, 728, 1068, 728);

            // line from 1102,719 (1102,719) to 1068,719 (1068,719)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1102, 719, 1068, 719);

            // line from 1085,766 (1085,766) to 1085,728 (1085,728)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1085, 766, 1085, 728);

            // line from 1085,719 (1085,719) to 1085,681 (1085,681)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1085, 719, 1085, 681);

            // line from 1230,728 (1230,728) to 1196,728 (1196,728)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1230, 728, 1196, 728);

            // line from 1230,719 (1230,719) to 1196,719 (1196,719)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1230, 719, 1196, 719);

            // line from 1213,766 (1213,766) to 1213,728 (1213,728)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1213, 766, 1213, 728);

            // line from 1213,719 (1213,719) to 1213,681 (1213,681)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1213, 719, 1213, 681);

            // text 120Ω at 1124,612
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "120Ω", 1124, 612);

            // text 6.8nF at 1110,710
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "6.8nF", 1110, 710);

            // text 6.8nF at 1239,710
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "6.8nF", 1239, 710);

            // connection dot at 1213,596
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1213, 596);

            // connection dot at 213,596
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 213, 596);

            // line from 129,545 (129,545) to 171,545 (171,545)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 129, 545, 171, 545);

            // line from 171,545 (171,545) to 171,562 (171,562)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 171, 545, 171, 562);

            // line from 171,562 (171,562) to 129,562 (129,562)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 171, 562, 129, 562);

            // line from 129,562 (129,562) to 129,545 (129,545)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 129, 562, 129, 545);

            // line from 213,596 (213,596) to 1,596 (1,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 213, 596, 1, 596);

            // text 486Ω at 125,516
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "486Ω", 125, 516);

            // line from 128,417 (128,417) to 170,417 (170,417)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 128, 417, 170, 417);

            // line from 170,417 (170,417) to 170,434 (170,434)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 170, 417, 170, 434);

            // line from 170,434 (170,434) to 128,434 (128,434)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 170, 434, 128, 434);

            // line from 128,434 (128,434) to 128,417 (128,417)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 128, 434, 128, 417);

            // line from 171,928 (171,928) to 128,928 (128,928)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 171, 928, 128, 928);

            // line from 128,928 (128,928) to 128,945 (128,945)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 128, 928, 128, 945);

            // line from 128,945 (128,945) to 171,945 (171,945)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 128, 945, 171, 945);

            // line from 171,945 (171,945) to 171,928 (171,928)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 171, 945, 171, 928);

            // line from 128,936 (128,936) to 1,936 (1,936)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 128, 936, 1, 936);

            // text 486Ω at 124,389
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "486Ω", 124, 389);

            // text 486Ω at 125,901
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "486Ω", 125, 901);

            // text resistance at 889,548
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "resistance", 889, 548);

            // line from 745,341 (745,341) to 745,596 (745,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 341, 745, 596);

            // line from 745,596 (745,596) to 745,596 (745,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 596, 745, 596);

            // connection dot at 745,596
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 745, 596);

            // line from 745,307 (745,307) to 737,290 (737,290)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 307, 737, 290);

            // line from 745,290 (745,290) to 745,256 (745,256)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 290, 745, 256);

            // line from 745,341 (745,341) to 745,307 (745,307)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 341, 745, 307);

            // line from 788,171 (788,171) to 788,147 (788,147)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 788, 171, 788, 147);

            // line from 788,341 (788,341) to 788,894 (788,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 788, 341, 788, 894);

            // connection dot at 788,894
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 788, 894);

            // line from 788,307 (788,307) to 779,290 (779,290)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 788, 307, 779, 290);

            // line from 788,290 (788,290) to 788,256 (788,256)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 788, 290, 788, 256);

            // line from 788,341 (788,341) to 788,307 (788,307)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 788, 341, 788, 307);

            // line from 830,341 (830,341) to 830,596 (830,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 341, 830, 596);

            // connection dot at 830,596
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 830, 596);

            // line from 830,307 (830,307) to 822,290 (822,290)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 307, 822, 290);

            // line from 830,290 (830,290) to 830,256 (830,256)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 290, 830, 256);

            // line from 830,341 (830,341) to 830,307 (830,307)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 341, 830, 307);

            // line from 873,171 (873,171) to 873,147 (873,147)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 873, 171, 873, 147);

            // line from 873,341 (873,341) to 873,894 (873,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 873, 341, 873, 894);

            // connection dot at 873,894
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 873, 894);

            // line from 873,307 (873,307) to 864,290 (864,290)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 873, 307, 864, 290);

            // line from 873,290 (873,290) to 873,256 (873,256)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 873, 290, 873, 256);

            // line from 873,341 (873,341) to 873,307 (873,307)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 873, 341, 873, 307);

            // line from 745,596 (745,596) to 830,596 (830,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 596, 830, 596);

            // line hop from 788,596 (788,596) to 788,596 (788,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 788, 596);

            // line from 788,894 (788,894) to 873,894 (873,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 788, 894, 873, 894);

            // line from 830,597 (830,597) to 830,596 (830,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 597, 830, 596);

            // line from 830,596 (830,596) to 915,596 (915,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 596, 915, 596);

            // line hop from 873,596 (873,596) to 873,596 (873,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 873, 596);

            // line from 915,604 (915,604) to 958,604 (958,604)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 915, 604, 958, 604);

            // line from 958,604 (958,604) to 958,587 (958,587)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 958, 604, 958, 587);

            // line from 958,587 (958,587) to 915,587 (915,587)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 958, 587, 915, 587);

            // line from 915,587 (915,587) to 915,604 (915,604)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 915, 587, 915, 604);

            // line from 953,580 (953,580) to 919,614 (919,614)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 953, 580, 919, 614);

            // line from 919,614 (919,614) to 953,580 (953,580)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 919, 614, 953, 580);

            // line from 953,580 (953,580) to 952,579 (952,579)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 953, 580, 952, 579);

            // line from 952,579 (952,579) to 955,578 (955,578)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 952, 579, 955, 578);

            // line from 955,578 (955,578) to 954,581 (954,581)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 955, 578, 954, 581);

            // line from 954,581 (954,581) to 953,580 (953,580)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 954, 581, 953, 580);

            // connection dot at 1000,596
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1000, 596);

            // line from 958,597 (958,597) to 958,596 (958,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 958, 597, 958, 596);

            // line from 958,596 (958,596) to 1000,596 (1000,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 958, 596, 1000, 596);

            // line from 1015,713 (1015,713) to 983,745 (983,745)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1015, 713, 983, 745);

            // line from 983,745 (983,745) to 1015,713 (1015,713)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 983, 745, 1015, 713);

            // line from 1015,713 (1015,713) to 1013,712 (1013,712)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1015, 713, 1013, 712);

            // line from 1013,712 (1013,712) to 1017,711 (1017,711)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1013, 712, 1017, 711);

            // line from 1017,711 (1017,711) to 1016,714 (1016,714)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1017, 711, 1016, 714);

            // line from 1016,714 (1016,714) to 1015,713 (1015,713)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1016, 714, 1015, 713);

            // line from 1017,728 (1017,728) to 983,728 (983,728)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1017, 728, 983, 728);

            // line from 1017,719 (1017,719) to 983,719 (983,719)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1017, 719, 983, 719);

            // line from 1000,766 (1000,766) to 1000,728 (1000,728)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1000, 766, 1000, 728);

            // line from 1000,719 (1000,719) to 1000,681 (1000,681)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1000, 719, 1000, 681);

            // line from 1000,681 (1000,681) to 1000,596 (1000,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1000, 681, 1000, 596);

            // connection dot at 1000,894
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1000, 894);

            // line from 873,894 (873,894) to 1000,894 (1000,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 873, 894, 1000, 894);

            // line from 1000,745 (1000,745) to 1000,894 (1000,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1000, 745, 1000, 894);

            // line from 383,587 (383,587) to 426,587 (426,587)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 383, 587, 426, 587);

            // line from 426,587 (426,587) to 426,604 (426,604)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 426, 587, 426, 604);

            // line from 426,604 (426,604) to 383,604 (383,604)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 426, 604, 383, 604);

            // line from 383,604 (383,604) to 383,587 (383,587)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 383, 604, 383, 587);

            // text polyfuse 250mA at 329,557
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "polyfuse 250mA", 329, 557);

            // line from 383,596 (383,596) to 426,596 (426,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 383, 596, 426, 596);

            // line from 383,596 (383,596) to 213,596 (213,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 383, 596, 213, 596);

            // line from 1000,894 (1000,894) to 1085,894 (1085,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1000, 894, 1085, 894);

            // line from 788,256 (788,256) to 788,171 (788,171)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 788, 256, 788, 171);

            // line from 873,256 (873,256) to 873,171 (873,171)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 873, 256, 873, 171);

            // line from 128,426 (128,426) to 1,426 (1,426)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 128, 426, 1, 426);

            // line from 129,553 (129,553) to 1,553 (1,553)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 129, 553, 1, 553);

            // connection dot at 703,596
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 703, 596);

            // line from 703,732 (703,732) to 694,715 (694,715)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 703, 732, 694, 715);

            // line from 703,715 (703,715) to 703,681 (703,681)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 703, 715, 703, 681);

            // line from 703,766 (703,766) to 703,732 (703,732)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 703, 766, 703, 732);

            // connection dot at 703,894
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 703, 894);

            // text short circuit at 624,778
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextV(g, "short circuit", 624, 778);

            // line from 703,596 (703,596) to 667,596 (667,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 703, 596, 667, 596);

            // line from 653,596 (653,596) to 426,596 (426,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 653, 596, 426, 596);

            // line hop from 660,596 (660,596) to 660,596 (660,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 660, 596);

            // line from 745,596 (745,596) to 703,596 (703,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 596, 703, 596);

            // line from 788,894 (788,894) to 703,894 (703,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 788, 894, 703, 894);

            // line from 703,681 (703,681) to 703,596 (703,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 703, 681, 703, 596);

            // line from 703,894 (703,894) to 703,766 (703,766)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 703, 894, 703, 766);

            // line from 703,894 (703,894) to 703,936 (703,936)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 703, 894, 703, 936);

            // line from 703,936 (703,936) to 171,936 (171,936)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 703, 936, 171, 936);

            // connection dot at 1085,596
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1085, 596);

            // connection dot at 1085,894
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1085, 894);

            // line from 1000,595 (1000,595) to 1000,596 (1000,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1000, 595, 1000, 596);

            // line from 1000,596 (1000,596) to 1085,596 (1085,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1000, 596, 1085, 596);

            // line from 1085,596 (1085,596) to 1127,596 (1127,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1085, 596, 1127, 596);

            // line from 1085,681 (1085,681) to 1085,596 (1085,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1085, 681, 1085, 596);

            // line from 1085,766 (1085,766) to 1085,894 (1085,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1085, 766, 1085, 894);

            // line from 1085,894 (1085,894) to 1213,894 (1213,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1085, 894, 1213, 894);

            // line from 1213,894 (1213,894) to 1213,766 (1213,766)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1213, 894, 1213, 766);

            // line from 1213,681 (1213,681) to 1213,596 (1213,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1213, 681, 1213, 596);

            // line from 1170,596 (1170,596) to 1213,596 (1213,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1170, 596, 1213, 596);

            // text data at 1301,569
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "data", 1301, 569);

            // rect generation at 1255,564 134x64
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawRect(g, 1255, 564, 134, 64);

            // text generation at 1272,595
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "generation", 1272, 595);

            // line from 1213,596 (1213,596) to 1255,596 (1255,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1213, 596, 1255, 596);

            // connection dot at 660,384
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 660, 384);

            // connection dot at 745,192
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 745, 192);

            // line from 745,171 (745,171) to 745,147 (745,147)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 171, 745, 147);

            // line from 745,192 (745,192) to 745,169 (745,169)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 192, 745, 169);

            // connection dot at 830,235
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 830, 235);

            // line from 830,171 (830,171) to 830,147 (830,147)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 171, 830, 147);

            // line from 830,235 (830,235) to 830,169 (830,169)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 235, 830, 169);

            // line from 745,256 (745,256) to 745,192 (745,192)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 256, 745, 192);

            // line from 745,192 (745,192) to 745,192 (745,192)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 192, 745, 192);

            // line from 830,256 (830,256) to 830,235 (830,235)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 256, 830, 235);

            // line from 830,235 (830,235) to 830,235 (830,235)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 235, 830, 235);

            // line from 702,307 (702,307) to 694,290 (694,290)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 307, 694, 290);

            // line from 702,290 (702,290) to 702,256 (702,256)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 290, 702, 256);

            // line from 702,341 (702,341) to 702,307 (702,307)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 341, 702, 307);

            // line from 660,307 (660,307) to 651,290 (651,290)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 307, 651, 290);

            // line from 660,290 (660,290) to 660,256 (660,256)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 290, 660, 256);

            // line from 660,341 (660,341) to 660,307 (660,307)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 341, 660, 307);

            // line from 745,192 (745,192) to 660,192 (660,192)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 745, 192, 660, 192);

            // line from 660,192 (660,192) to 660,256 (660,256)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 192, 660, 256);

            // line from 702,235 (702,235) to 702,256 (702,256)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 235, 702, 256);

            // line from 702,235 (702,235) to 830,235 (830,235)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 235, 830, 235);

            // line hop from 788,235 (788,235) to 788,235 (788,235)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 788, 235);

            // line hop from 745,235 (745,235) to 745,235 (745,235)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 745, 235);

            // line from 660,384 (660,384) to 660,341 (660,341)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 384, 660, 341);

            // line from 702,477 (702,477) to 694,460 (694,460)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 477, 694, 460);

            // line from 702,460 (702,460) to 702,426 (702,426)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 460, 702, 426);

            // line from 702,511 (702,511) to 702,477 (702,477)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 511, 702, 477);

            // connection dot at 702,383
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 702, 383);

            // line from 702,426 (702,426) to 702,383 (702,383)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 426, 702, 383);

            // line from 702,341 (702,341) to 702,383 (702,383)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 341, 702, 383);

            // line from 702,511 (702,511) to 702,596 (702,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 511, 702, 596);

            // line from 702,596 (702,596) to 703,596 (703,596)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 702, 596, 703, 596);

            // line from 660,384 (660,384) to 660,383 (660,383)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 384, 660, 383);

            // line from 660,383 (660,383) to 702,383 (702,383)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 383, 702, 383);

            // line from 660,732 (660,732) to 651,715 (651,715)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 732, 651, 715);

            // line from 660,715 (660,715) to 660,681 (660,681)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 715, 660, 681);

            // line from 660,766 (660,766) to 660,732 (660,732)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 766, 660, 732);

            // line from 660,384 (660,384) to 660,681 (660,681)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 384, 660, 681);

            // connection dot at 660,894
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 660, 894);

            // line from 660,766 (660,766) to 660,894 (660,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 766, 660, 894);

            // line from 703,894 (703,894) to 1,894 (1,894)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 703, 894, 1, 894);

            // line from 383,490 (383,490) to 447,426 (447,426)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 383, 490, 447, 426);

            // line from 383,490 (383,490) to 447,490 (447,490)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 383, 490, 447, 490);

            // line from 447,490 (447,490) to 447,426 (447,426)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 447, 490, 447, 426);

            // line from 447,426 (447,426) to 383,426 (383,426)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 447, 426, 383, 426);

            // line from 383,426 (383,426) to 383,490 (383,490)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 383, 426, 383, 490);

            // text A at 392,429
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "A", 392, 429);

            // text D at 420,463
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "D", 420, 463);

            // rect voltage at 479,426 138x64
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawRect(g, 479, 426, 138, 64);

            // text voltage at 515,428
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "voltage", 515, 428);

            // line from 479,458 (479,458) to 447,458 (447,458)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 479, 458, 447, 458);

            // line from 447,458 (447,458) to 447,460 (447,460)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 447, 458, 447, 460);

            // text measurement at 484,457
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "measurement", 484, 457);

            // line from 256,375 (256,375) to 298,375 (298,375)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 256, 375, 298, 375);

            // line from 298,375 (298,375) to 298,392 (298,392)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 298, 375, 298, 392);

            // line from 298,392 (298,392) to 256,392 (256,392)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 298, 392, 256, 392);

            // line from 256,392 (256,392) to 256,375 (256,375)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 256, 392, 256, 375);

            // text polyfuse 125mA at 203,344
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "polyfuse 125mA", 203, 344);

            // line from 256,383 (256,383) to 298,383 (298,383)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 256, 383, 298, 383);

            // connection dot at 341,384
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 341, 384);

            // line from 660,384 (660,384) to 341,384 (341,384)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 384, 341, 384);

            // line from 341,384 (341,384) to 341,384 (341,384)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 341, 384, 341, 384);

            // line from 341,384 (341,384) to 341,383 (341,383)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 341, 384, 341, 383);

            // line from 341,383 (341,383) to 298,383 (298,383)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 341, 383, 298, 383);

            // line from 341,384 (341,384) to 341,460 (341,460)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 341, 384, 341, 460);

            // line from 341,460 (341,460) to 383,460 (383,460)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 341, 460, 383, 460);

            // text short circuit at 671,523
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextV(g, "short circuit", 671, 523);

            // connection dot at 213,383
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 213, 383);

            // line from 213,383 (213,383) to 213,426 (213,426)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 213, 383, 213, 426);

            // line from 213,426 (213,426) to 170,426 (170,426)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 213, 426, 170, 426);

            // line from 277,383 (277,383) to 213,383 (213,383)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 277, 383, 213, 383);

            // line from 213,383 (213,383) to 1,383 (1,383)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 213, 383, 1, 383);

            // line from 213,596 (213,596) to 213,553 (213,553)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 213, 596, 213, 553);

            // line from 213,553 (213,553) to 171,553 (171,553)
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 213, 553, 171, 553);

            // text capacitance at 961,780
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextV(g, "capacitance", 961, 780);
        }
    }
}
