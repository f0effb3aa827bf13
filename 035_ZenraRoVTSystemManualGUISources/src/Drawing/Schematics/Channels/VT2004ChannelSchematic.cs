/*
 * Builds and paints the circuit diagram for one channel of a VT2004 module. The constructor fixes
 * the schematic size at 1530 by 1120 units, sets a child offset of half that size, and adds
 * labels, connectors, relays, bus-bar texts and component symbols at fixed coordinates, passing
 * the config's system-variable and online-state providers to the parts that take them.
 * DrawInternal then draws the static wiring, junction dots, line hops and captions between those
 * parts, shifting the origin by the same half-size so its coordinates match the children's.
 * Channel index 0 gets extra parts and wiring (PotiA/PotiB labels, poti reference connectors,
 * OpAmp1) that other channels omit.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
  public class VT2004ChannelSchematic : Schematic
  {
    /// <summary>
    /// Zero-based channel index from the config. The constructor and DrawInternal both test it
    /// against 0, so the index-0-only parts and their wiring must be kept in step in both places.
    /// </summary>
    private readonly int mChannelIndex;

    private static SchematicDrawingToolbox SD
    {
      get { return SingletonBase<SchematicDrawingToolbox>.Instance; }
    }

    // Constructor
    public VT2004ChannelSchematic(ChannelSchematicsConfig cfg)
        : base(cfg.ChannelName, 0, 0)
    {
      // The child offset on the next call is computed from these sizes, so they must be set first:
      // 1530 / 2 = 765 and 1120 / 2 = 560, giving an offset of (-765, -560).
      BaseDimensions.Width = 1530;
      BaseDimensions.Height = 1120;

      mChannelIndex = cfg.ChannelIndex;

      SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

      // One-based and culture-invariant, so ChannelIndex 0 yields "1" and a label such as
      // "<module>::ProbeA_1", with digits that do not depend on the user's locale.
      string chIndex = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);
      if (mChannelIndex == 0)
      {
        // Each label sits at x 41 with the same y as the connector added below for that row, e.g.
        // PotiA and "poti reference a" both at y 223.
        AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::PotiA", 41, 223, false));
      }
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeA_" + chIndex, 41, 335, false));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::EcuA_" + chIndex, 41, 446, false));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::SensorA_" + chIndex, 41, 555, false));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::SensorB_" + chIndex, 41, 728, false));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::EcuB_" + chIndex, 41, 841, false));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeB_" + chIndex, 41, 950, false));
      if (mChannelIndex == 0)
      {
        AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::PotiB", 41, 1062, false));
      }

      if (mChannelIndex == 0)
      {
        AddChild(new Connector("poti reference a", 41, 223, true));
      }
      AddChild(new Connector("probe 1", 41, 335, true));
      AddChild(new Connector("ECU a", 41, 446, true));
      AddChild(new Connector("original sensor a", 41, 555, true));
      AddChild(new Connector("original sensor b", 41, 728, true));
      AddChild(new Connector("ECU b", 41, 841, true));
      AddChild(new Connector("probe 2", 41, 950, true));
      if (mChannelIndex == 0)
      {
        AddChild(new Connector("poti reference b", 41, 1062, true));
      }

      // These four arrow heads sit at y 150, where the bus-bar verticals at x 498, 546, 606 and
      // 654 drawn in DrawInternal end.
      AddChild(new ArrowHead("A1A", 498, 150, 8, 12, false));
      AddChild(new ArrowHead("A1B", 546, 150, 8, 12, false));
      AddChild(new ArrowHead("A2A", 606, 150, 8, 12, false));
      AddChild(new ArrowHead("A2B", 654, 150, 8, 12, false));
      // Each bus-bar text gets its own system variable plus two strings; the second string is
      // always the other bar of its pair, so 1A pairs with 1B, and 1B pairs with 1A in reverse
      // order.
      AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1A",
                              498, 140, SchematicStrings.BusBar1A, SchematicStrings.BusBar1B, cfg.SysvarProvider, false));
      AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1B",
                              546, 140, SchematicStrings.BusBar1B, SchematicStrings.BusBar1A, cfg.SysvarProvider, false));
      AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2A",
                              606, 140, SchematicStrings.BusBar2A, SchematicStrings.BusBar2B, cfg.SysvarProvider, false));
      AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2B",
                              654, 140, SchematicStrings.BusBar2B, SchematicStrings.BusBar2A, cfg.SysvarProvider, false));

      AddInteractiveChild(new SidewaysRelay("RelayOrgSensor",
                                            270, 555, 38, 40, cfg.OnlineStateProvider, false, true));
      AddInteractiveChild(new Relay("RelayShortCircuit",
                                    434, 637, 38, 40, cfg.OnlineStateProvider, false));

      AddInteractiveChild(new Relay("RelayBusBar1A",
                                    498, 354, 38, 40, cfg.OnlineStateProvider, false));
      AddInteractiveChild(new Relay("RelayBusBar1B",
                                    546, 354, 38, 40, cfg.OnlineStateProvider, false));
      // One part covers both bus bar 2 relays: x 630 is midway between the 2A and 2B lines at 606
      // and 654.
      AddInteractiveChild(new TwinRelayBusBar("RelayBusBar2A",
                                            "RelayBusBar2B",
                                            630, 354, 86, 40, cfg.OnlineStateProvider));

      AddChild(new Fuse("Fuse", 313, 446, 40, 18, true));

      AddChild(new Capacitor("Cap1", 143, 367, 30, 8));
      AddChild(new Capacitor("Cap2", 143, 980, 30, 8));

      // Only channel 0 gets OpAmp1; the lines that reach it at y 336 and x 1255 are likewise drawn
      // only for index 0.
      if (mChannelIndex == 0)
      {
        AddChild(new OpAmp("OpAmp1", 1087, 336, 112, 112));
      }
      AddChild(new ADConverter("ADC1", 1253, 545, 112, 112, false));
      AddChild(new OpAmpAdd("OpAmpAdd", 1050, 580, 112, 112, true));
      AddChild(new FunctionGenerator("FuncGen", 1430, 640, 150, 300));
      AddChild(new DecadeResistor("DecRes", 854, 636, 140, 240));
    }

    // Members
    protected override void DrawInternal(IGraphics g)
    {
      // Same half-size shift as the child offset, so hand-drawn coordinates line up with the
      // children. It is undone at the end of the method.
      g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

      SD.DrawLine(g, 127, 398, 157, 398);
      SD.DrawLine(g, 127, 1013, 157, 1013);

      // Wiring for the index-0 parts: the y 223 and y 1062 rows run to the poti references, and
      // the lines at x 726 and x 1255 reach OpAmp1.
      if (mChannelIndex == 0)
      {
        SD.DrawLine(g, 726, 304, 1035, 304);
        SD.DrawLine(g, 726, 365, 1035, 365);
        SD.DrawLine(g, 1255, 336, 1138, 336);
        SD.DrawLine(g, 47, 1062, 253, 1062);
        SD.DrawLine(g, 47, 223, 726, 223);

        SD.DrawLine(g, 253, 1062, 253, 951);
        SD.DrawLine(g, 726, 304, 726, 223);
        SD.DrawLine(g, 1255, 494, 1255, 336);
        SD.DrawLine(g, 726, 841, 726, 365);
        SD.DrawConnectionDot(g, 726, 841);
      }

      SD.DrawLine(g, 47, 335, 253, 335);
      SD.DrawLine(g, 1358, 549, 1300, 549);
      SD.DrawLine(g, 47, 555, 356, 555);
      SD.DrawLine(g, 253, 728, 47, 728);
      SD.DrawLine(g, 854, 841, 1137, 841);
      SD.DrawLine(g, 253, 950, 47, 950);
      SD.DrawLine(g, 47, 446, 979, 446);
      SD.DrawLine(g, 921, 738, 1357, 738);

      SD.DrawLine(g, 854, 841, 47, 841);
      SD.DrawLine(g, 142, 950, 142, 1013);
      SD.DrawLine(g, 142, 334, 142, 398);
      SD.DrawLine(g, 253, 335, 253, 445);
      SD.DrawLine(g, 253, 841, 253, 728);
      SD.DrawLine(g, 253, 841, 253, 949);
      SD.DrawLine(g, 356, 446, 356, 555);
      SD.DrawLine(g, 434, 841, 434, 444);
      SD.DrawLine(g, 498, 446, 498, 150);
      SD.DrawLine(g, 606, 446, 606, 150);
      SD.DrawLine(g, 854, 444, 854, 841);
      SD.DrawLine(g, 979, 580, 979, 446);
      SD.DrawLine(g, 1137, 841, 1137, 610);
      SD.DrawLine(g, 1358, 549, 1358, 549);
      SD.DrawLine(g, 546, 841, 546, 150);
      SD.DrawLine(g, 654, 841, 654, 150);
      SD.DrawLine(g, 979, 580, 1060, 580);
      SD.DrawLine(g, 1070, 610, 1137, 610);
      SD.DrawLine(g, 1070, 549, 1250, 549);

      // Dots mark joined wires, e.g. (142, 335) where the capacitor vertical at x 142 meets the
      // probe row at y 335.
      SD.DrawConnectionDot(g, 142, 950);
      SD.DrawConnectionDot(g, 142, 335);
      if (mChannelIndex == 0)
      {
        SD.DrawConnectionDot(g, 253, 950);
      }
      SD.DrawConnectionDot(g, 253, 841);
      SD.DrawConnectionDot(g, 253, 446);

      SD.DrawConnectionDot(g, 356, 446);
      SD.DrawConnectionDot(g, 434, 841);
      SD.DrawConnectionDot(g, 434, 446);

      SD.DrawConnectionDot(g, 498, 446);
      SD.DrawConnectionDot(g, 546, 841);

      SD.DrawConnectionDot(g, 606, 446);
      SD.DrawConnectionDot(g, 654, 841);
      SD.DrawConnectionDot(g, 854, 841);
      SD.DrawConnectionDot(g, 854, 446);

      // A hop marks a crossing with no electrical joint. Here the channel-0 line at y 223 crosses
      // the four bus-bar verticals, and the x 726 vertical crosses the y 446 row.
      if (mChannelIndex == 0)
      {
        SD.DrawLineHop(g, 498, 223);
        SD.DrawLineHop(g, 546, 223);
        SD.DrawLineHop(g, 606, 223);
        SD.DrawLineHop(g, 654, 223);
        SD.DrawLineHop(g, 726, 446);
      }
      // The verticals at x 546 and 654 run from 841 up to 150, passing over the y 446 row, so they
      // get hops. Those at 498 and 606 end at 446 and get dots instead.
      SD.DrawLineHop(g, 546, 446);
      SD.DrawLineHop(g, 654, 446);
      SD.DrawLineHop(g, 1137, 738);

      SD.DrawTextV(g, SchematicStrings.ShortCircuit, 450, 590);

      // Captions beside Cap1 and Cap2, whose symbols sit at y 367 and y 980.
      SD.DrawText(g, "3,3nF", 196, 353, true);
      SD.DrawText(g, "3,3nF", 196, 973, true);

      SD.DrawText(g, SchematicStrings.Polyfuse900mA, 316, 380, true);
      
      SD.DrawText(g, SchematicStrings.VT2004DecadeResistor, 916, 770, true);
      SD.DrawText(g, SchematicStrings.VT2004VoltageStimulus, 1070, 460, true);
      SD.DrawText(g, "ref", 1290, 460, true);

      // Reverses the opening translation so the caller's transform is unchanged. It must stay the
      // last step, or any drawing after it would be misplaced.
      g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
    }
  }
}
