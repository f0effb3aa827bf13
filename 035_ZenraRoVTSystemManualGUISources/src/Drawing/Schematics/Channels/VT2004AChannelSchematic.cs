/*
 * Builds and paints the fixed schematic of one VT2004A channel on a 1530 by 1120 canvas. The
 * constructor adds labels, connectors, bus-bar arrows and texts, relays and circuit blocks as
 * children at upper-left coordinates, and DrawInternal paints the wires, junction dots, line hops
 * and captions between them in that same coordinate space. The zero-based channel index is the
 * only state kept: channel 0 also gets the poti reference rows, an op-amp and the wiring, dots and
 * hops that serve them. Children and hand-drawn lines share coordinates, so moving a child means
 * editing its lines too.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    using System.Drawing;
    using System.Globalization;

    using Singletons;

    #region Using Directives

    using global::ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
    using global::ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
    using global::ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using global::ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

    #endregion

    public class VT2004AChannelSchematic : Schematic
    {
        /// <summary>
        /// Kept so DrawInternal applies the same channel-0 extras that the constructor adds as
        /// children.
        /// </summary>
        private readonly int mChannelIndex;

        /// <summary>
        /// Width and height must be set before SetAddChildOffset, which is computed from them: 1530
        /// and 1120 give (-765, -560), so child positions such as (41, 335) count from the
        /// upper-left corner rather than the centre.
        /// </summary>
        public VT2004AChannelSchematic(ChannelSchematicsConfig cfg)
            : base(cfg.ChannelName, 0, 0)
        {
            // Set dimensions:
            BaseDimensions.Width = 1530;
            BaseDimensions.Height = 1120;
            mChannelIndex = cfg.ChannelIndex;

            // The upper left corner is (0, 0).  Use this to install child objects.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // Labels use a one-based suffix: channel index 0 yields "1", giving
            // ParentModuleName::ProbeA_1. Invariant culture keeps the digits the same under any
            // locale.
            string indexString = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);

            // Each label shares the y of the connector added below it (223, 335, 446, 555, 728,
            // 841, 950, 1062), so both sit on one wire; the two poti rows carry no channel suffix
            // and exist only for channel 0.
            if (mChannelIndex == 0)
            {
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::PotiA", 41, 223, false));
            }
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeA_" + indexString, 41, 335, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::EcuA_" + indexString, 41, 446, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::SensorA_" + indexString, 41, 555, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::SensorB_" + indexString, 41, 728, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::EcuB_" + indexString, 41, 841, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeB_" + indexString, 41, 950, false));
            if (mChannelIndex == 0)
            {
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::PotiB", 41, 1062, false));
            }

            if (mChannelIndex == 0)
                AddChild(new Connector("poti reference a", 41, 223, true));

            AddChild(new Connector("probe 1", 41, 335, true));
            AddChild(new Connector("ECU a", 41, 446, true));
            AddChild(new Connector("original sensor a", 41, 555, true));
            AddChild(new Connector("original sensor b", 41, 728, true));
            AddChild(new Connector("ECU b", 41, 841, true));
            AddChild(new Connector("probe 2", 41, 950, true));

            if (mChannelIndex == 0)
                AddChild(new Connector("poti reference b", 41, 1062, true));

            // Arrow heads cap the bus-bar columns at x 498, 546, 606 and 654, where DrawInternal's
            // vertical wires end at y 150; the bus-bar texts sit just above at y 140.
            AddChild(new ArrowHead("A1A", 498, 150, 8, 12, false));
            AddChild(new ArrowHead("A1B", 546, 150, 8, 12, false));
            AddChild(new ArrowHead("A2A", 606, 150, 8, 12, false));
            AddChild(new ArrowHead("A2B", 654, 150, 8, 12, false));
            // Each bus-bar text gets the path VTS::<module>::RelaySwapBusBarNN, two captions and
            // cfg.SysvarProvider; its partner column receives the same caption pair in reverse
            // order.
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1A", 498, 140,
                                                SchematicStrings.BusBar1A, SchematicStrings.BusBar1B, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1B", 546, 140,
                        SchematicStrings.BusBar1B, SchematicStrings.BusBar1A, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2A", 606, 140,
                        SchematicStrings.BusBar2A, SchematicStrings.BusBar2B, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2B", 654, 140,
                        SchematicStrings.BusBar2B, SchematicStrings.BusBar2A, cfg.SysvarProvider, false));
            // The interactive relay at y 555 takes the online-state provider; the view-only one at
            // y 728 shares its name but gets no provider, and DrawInternal joins the two with a
            // dashed line at x 270.
            AddInteractiveChild(
                new SidewaysRelay("RelayOrgSensor", 270, 555, 38, 40, cfg.OnlineStateProvider, false, true));
            AddInteractiveChild(
                new VT2004SidewaysRelayViewOnly("RelayOrgSensor", 270, 728, 38, 40));
            // Sits on the x 434 wire that DrawInternal runs from y 444 to 841; its caption is
            // drawn beside it at (450, 590).
            AddInteractiveChild(
                new Relay("RelayShortCircuit", 434, 637, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayBusBar1A", 498, 354, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayBusBar1B", 546, 354, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayBusBar2A", 606, 354, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayBusBar2B", 654, 354, 38, 40, cfg.OnlineStateProvider, false));
            // Lies on the y 446 wire; its polyfuse caption is drawn above it at (316, 380).
            AddChild(new Fuse("Fuse", 313, 446, 40, 18, true));

            // Only channel 0 has this op-amp; the channel-0 wires at y 304, y 365 and the x 1255
            // feed end at it.
            if (mChannelIndex == 0)
                AddChild(new OpAmp("OpAmp1", 1087, 336, 112, 112));

            AddChild(new ADConverter("ADC1", 1253, 545, 112, 112, false));

            // These blocks exist for every channel; DrawInternal links them through the x 979 and
            // x 1137 risers and the y 549, 580 and 610 runs.
            AddChild(new OpAmpAdd("OpAmpAdd", 1050, 580, 112, 112, true));
            AddChild(new FunctionGenerator("FuncGen", 1430, 640, 150, 300));
            AddChild(new DecadeResistor("DecRes", 854, 636, 140, 240));
        }

        protected override void DrawInternal(IGraphics g)
        {
            // Moves the origin from the schematic centre to its upper-left corner, so the numbers
            // below match the constructor's child coordinates.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

            // Drawing lines
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen, 270, 555, 270, 728);

            // Channel-0 wiring for the poti rows and the op-amp; the dot at (726, 841) joins the x
            // 726 riser to the y 841 wire that every channel has.
            if (mChannelIndex == 0)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 726, 304, 1035, 304);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 726, 365, 1035, 365);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1255, 336, 1138, 336);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 47, 1062, 356, 1062);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 47, 223, 726, 223);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 356, 1062, 356, 951);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 726, 304, 726, 223);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1255, 494, 1255, 336);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 726, 841, 726, 365);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 726, 841);
            }
            // Horizontal runs start at x 47, just right of the connectors at x 41.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 47, 335, 253, 335);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1358, 549, 1300, 549);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 47, 555, 356, 555);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 356, 728, 47, 728);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 854, 841, 1137, 841);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 356, 950, 47, 950);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 47, 446, 979, 446);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 921, 738, 1357, 738);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 854, 841, 47, 841);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 253, 335, 253, 445);

            // The x 356 segments from y 841 up to 728 and down to 949 join the sensor b, ECU b and
            // probe 2 rows; the 446 to 555 segment joins ECU a and sensor a.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 356, 841, 356, 728);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 356, 841, 356, 949);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 356, 446, 356, 555);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 434, 841, 434, 444);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 498, 446, 498, 150);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 606, 446, 606, 150);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 854, 444, 854, 841);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 979, 580, 979, 446);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1137, 841, 1137, 610);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1358, 549, 1358, 549);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 546, 841, 546, 150);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 654, 841, 654, 150);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 979, 580, 1060, 580);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1070, 610, 1137, 610);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1070, 549, 1250, 549);

            // Connection Dots
            if (mChannelIndex == 0)
            {
                // Needed only when the channel-0 poti b riser at x 356 rises from y 1062 to meet
                // the probe 2 wire.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 356, 950);
            }
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 356, 841);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 253, 446);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 356, 446);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 434, 841);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 434, 446);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 498, 446);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 546, 841);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 606, 446);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 654, 841);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 854, 841);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 854, 446);

            // Hops mark crossings without a junction: the poti wire at y 223 (x 47 to 726) crosses
            // each bus-bar column, which rises to y 150, and the x 726 riser crosses the y 446
            // wire.
            if (mChannelIndex == 0)
            {
                // Line Hops
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 498, 223);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 546, 223);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 606, 223);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 654, 223);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 726, 446);
            }
            // The y 446 wire crosses the x 546 and 654 columns, and the y 738 wire (x 921 to 1357)
            // crosses the x 1137 riser (y 610 to 841).
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 546, 446);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 654, 446);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1137, 738);

            // Texts
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextV(g, SchematicStrings.ShortCircuit, 450, 590);
            // Captions sit beside the part they name: polyfuse above the fuse at (313, 446),
            // decade resistor below the resistor at (854, 636), stimulus and ref above the adder
            // and the converter.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Polyfuse900mA, 316, 380, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.VT2004DecadeResistor, 916, 770, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.VT2004VoltageStimulus, 1070, 460, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "ref", 1290, 460, true);

            // Undoing the first shift restores g's origin to the schematic centre, so anything
            // drawn on g afterwards is not offset by (-765, -560).
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
    }
}
