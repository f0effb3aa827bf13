/*
 * Builds and paints the schematic of one VT1004 channel. The constructor places the connectors,
 * labels, passive parts, signal-path blocks and relays as child objects, and DrawInternal paints
 * the wiring, junction dots, crossing hops and captions between them. Both work in one coordinate
 * space whose origin is the top-left corner of a 1400 by 1000 area, reached by shifting everything
 * by half that size, so a child and the wire that reaches it share the same numbers. The hardware
 * variant from the config is kept so that the capacitors added in the constructor and their wiring
 * drawn in DrawInternal appear together, and only when it is below 1.
 */
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using System.Globalization;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    public class VT1004ChannelSchematic : Schematic
    {
        /// <summary>
        /// Hardware variant taken from the config; the constructor and DrawInternal both test it
        /// against 1, which keeps the capacitor parts and their wiring in step.
        /// </summary>
        readonly int mRevisionNumber;

        /// <summary>
        /// Children are created once here, so the measurement mode handed to the Mux is read at
        /// construction time.
        /// </summary>
        public VT1004ChannelSchematic(ChannelSchematicsConfig cfg) : base(cfg.ChannelName)
        {
            BaseDimensions.Width = 1400;
            BaseDimensions.Height = 1000;

            mRevisionNumber = cfg.HardwareVariant;

            // Shifting added children by half the size, here (-700, -500), lets them be placed in
            // the same top-left-based coordinates that DrawInternal uses after its own translate;
            // changing BaseDimensions above changes both shifts together.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
            // One-based channel number used in the label names, e.g. ChannelIndex 0 gives "1",
            // formatted with the invariant culture.
            string nr = (cfg.ChannelIndex+1).ToString(CultureInfo.InvariantCulture);

            // Each label is named "<module>::<signal>_<nr>", e.g. module "M" on channel 1 gives
            // "M::ProbeA_1", and sits at x 62 on the same row as the connector added for it below.
            VTSLabel lblLoad1 = new VTSLabel(cfg.ParentModuleName + "::ProbeA_" + nr, 62, 237, false);
            AddInteractiveChild(lblLoad1);

            VTSLabel lblLoad2 = new VTSLabel(cfg.ParentModuleName + "::EcuA_" + nr, 62, 347, false);
            AddInteractiveChild(lblLoad2);

            VTSLabel lblLoad3 = new VTSLabel(cfg.ParentModuleName + "::LoadA_" + nr, 62, 457,false);
            AddInteractiveChild(lblLoad3);

            VTSLabel lblLoad4 = new VTSLabel(cfg.ParentModuleName + "::LoadB_" + nr, 62, 630,false);
            AddInteractiveChild(lblLoad4);

            VTSLabel lblLoad5 = new VTSLabel(cfg.ParentModuleName + "::EcuB_" + nr, 62, 740,false);
            AddInteractiveChild(lblLoad5);

            VTSLabel lblLoad6 = new VTSLabel(cfg.ParentModuleName + "::ProbeB_" + nr, 62, 850, false);
            AddInteractiveChild(lblLoad6);

            // Connectors repeat the label rows: three rows for side A (y 237, 347, 457) above
            // three for side B (y 630, 740, 850), matching the horizontal wires that DrawInternal
            // draws.
            AddChild(new Connector("probe 1", 62, 237, true));
            AddChild(new Connector("ECU a", 62, 347, true));
            AddChild(new Connector("original load a", 62, 457, true));

            AddChild(new Connector("original load b", 62, 630, true));
            AddChild(new Connector("ECU b", 62, 740, true));
            AddChild(new Connector("probe 2", 62, 850, true));

            // The resistors and the fuse sit at x 256 on the probe and ECU rows; DrawInternal
            // writes the 486Ω, 20A and Res486 captions 40 units above each of them.
            AddChild(new Resistor("ResA", 256, 237, 40, 18, true));
            AddChild(new Resistor("ResB", 256, 850, 40, 18, true));

            AddChild(new Fuse("Fuse", 256, 347, 40, 18, true));

            // Only variants below 1 get the two capacitors; the matching branch in DrawInternal
            // draws their lines, dots and 3,3nF captions, so the two conditions must change
            // together.
            if (mRevisionNumber < 1)
            {
                AddChild(new Capacitor("Cap1", 165, 272, 30, 8));
                AddChild(new Capacitor("Cap2", 165, 887, 30, 8));
            }

            // Each BusBarText gets a system variable name built from "VTS::", the module name and
            // the bus bar, plus the texts of its own bus bar and of its partner, given in swapped
            // order for the A and B member of a pair; each sits at the x of the relay and arrow
            // head for the same bus bar.
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1A", 520, 160, SchematicStrings.BusBar1A, SchematicStrings.BusBar1B, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1B", 567, 160, SchematicStrings.BusBar1B, SchematicStrings.BusBar1A, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2A", 630, 160, SchematicStrings.BusBar2A, SchematicStrings.BusBar2B, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2B", 677, 160, SchematicStrings.BusBar2B, SchematicStrings.BusBar2A, cfg.SysvarProvider, false));

            AddChild(new OpAmp("OpAmp1", 818, 568, 112, 112));
            AddChild(new ADConverter("ADC1", 1260, 688, 112, 112, false));
            AddChild(new LowPass("LowPass1", 984, 567, 112, 112));

            // -1 is passed to the Mux when no channel state is found or when it is not a VT1004
            // state, since the is test fails both for null and for any other state type.
            int measMode = -1;
            IChannelState state = cfg.ChannelStateService.GetChannelState(cfg.ChannelName);
            if (state is IVT1004ChannelState)
            {
                measMode = (state as IVT1004ChannelState).MeasurementMode;
            }
            AddChild(new Mux("Mux1", 1181, 545, 96, 210, cfg.OnlineStateProvider, measMode));


            AddChild(new SchmittTrigger("STrigger1", 984, 900, 112, 112));
            AddChild(new ElectronicLoad("ELoad", 452, 905, 183, 113));
            // Arrow heads mark the top ends, at y 173, of the four bus bar verticals drawn in
            // DrawInternal.
            AddChild(new ArrowHead("A1A", 520, 173, 8, 12));
            AddChild(new ArrowHead("A1B", 567, 173, 8, 12));
            AddChild(new ArrowHead("A2A", 630, 173, 8, 12));
            AddChild(new ArrowHead("A2B", 677, 173, 8, 12));

            // Relays are added as interactive children and each gets the online state provider;
            // TwinRelay takes two names, one for each internal load relay, at a single position.
            AddInteractiveChild(new SidewaysRelay("RelayOrgLoad", 256, 457, 40, 38, cfg.OnlineStateProvider,false));
            AddInteractiveChild(new Relay("RelayShortCircuit", 386, 542, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay("RelayBusBar1A", 520, 255, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay("RelayBusBar1B", 567, 255, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay("RelayBusBar2A", 630, 255, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay("RelayBusBar2B", 677, 255, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new TwinRelay("RelayIntLoadA", "RelayIntLoadB", 452, 802, 76, 40, cfg.OnlineStateProvider));
        }

        protected override void DrawInternal(IGraphics g)
        {
            // Moves the origin to the top-left corner so every coordinate below matches the ones
            // used for the children.
            g.TranslateTransform(-BaseDimensions.Width/2f, -BaseDimensions.Height/2f);

            // Capacitor wiring: a drop from each probe row at x 165 to a short bar 70 units lower,
            // with a dot where the drop leaves the row.
            if (mRevisionNumber < 1)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 165, 237, 165, 307);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 150, 307, 180, 307);

                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 165, 850, 165, 920);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 150, 920, 180, 920);

                SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 165, 237);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 165, 850);

                SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "3,3nF", 215, 867, true);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "3,3nF", 215, 262, true);
            }

            // Probe rows are drawn thin and ECU and load rows fat, each running from its connector
            // at x 62 to the vertical at x 322 that joins the probe row to its ECU row and the ECU
            // row to its load row.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 62, 237, 322, 237);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 62, 347, 322, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 62, 457, 322, 457);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 62, 630, 322, 630);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 62, 740, 322, 740);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 62, 850, 322, 850);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 322, 237, 322, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 322, 850, 322, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 322, 347, 322, 457);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 322, 740, 322, 630);

            // ECU rows continue to the right, fat up to x 732 and thin beyond it to x 1102, where
            // they turn down toward the Mux inputs.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 322, 347, 732, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 732, 347, 1102, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 322, 740, 732, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 732, 740, 1102, 740);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 386, 347, 386, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 440, 740, 440, 850);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 464, 347, 464, 850);

            // Bus bar verticals start at the arrow heads at y 173; those at x 520 and 630 end on
            // the side A ECU row at y 347, and those at 567 and 677 end on the side B ECU row at y
            // 740.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 520, 173, 520, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 567, 173, 567, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 630, 173, 630, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawFatLine(g, 677, 173, 677, 740);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 850, 930, 930, 930);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1040, 900, 1172, 900);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 897, 868, 930, 868);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 897, 868, 897, 473);

            // Branches leave both ECU rows at x 732 and end at x 763, on the inputs drawn near the
            // OpAmp.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 732, 347, 732, 536);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 732, 536, 763, 536);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 732, 740, 732, 599);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 732, 599, 763, 599);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 871, 568, 930, 568);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1102, 347, 1102, 482);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1102, 482, 1134, 482);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1102, 740, 1102, 607);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1102, 607, 1134, 607);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1040, 566, 1134, 566);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1070, 525, 1134, 525);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1070, 525, 1070, 473);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 897, 473, 1070, 473);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1227, 545, 1259, 545);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1259, 545, 1259, 781);

            // Dots mark each point where a wire ends on another wire; wires that only cross get
            // hops below instead.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 322, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 322, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 386, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 464, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 520, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 630, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 732, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 386, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 440, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 567, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 677, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 732, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 897, 568);

            // Hops mark crossings without a connection, e.g. the vertical at x 567 runs from y 173
            // to 740 and so passes the ECU row at y 347 without joining it.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 567, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 677, 347);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 464, 740);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 897, 740);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextBox(g, SchematicStrings.VT1004PWMThreshold, 764, 930, 180);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextBox(g, SchematicStrings.VT1004PWMMeasurement, 1263, 900, 180);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextBox(g, SchematicStrings.VoltageMeasurement, 1263, 812, 180);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextV(g, SchematicStrings.ShortCircuit, 400, 495);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.VT1004LowPass, 984, 632, true);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "486Ω", 256, 197, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "20A", 256, 307, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Res486, 256, 810, true);

            // Undoes the translate from the top so the graphics object is handed back with the
            // transform it arrived with.
            g.TranslateTransform(BaseDimensions.Width/2f, BaseDimensions.Height/2f);
        }

    }
}
