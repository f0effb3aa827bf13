/*
 * Builds and draws the schematic of one VT6204 channel on a 1700 by 1400 drawing area. The
 * constructor places labels, connectors, arrow heads, fuses, resistors, relays, switches and the
 * RLC piggy as child objects, and hands the relays and switches the config's online state
 * provider. DrawInternal then draws the fixed wiring, line hops, junction dots and texts. Both use
 * the same top-left-based coordinates: the constructor's child offset and the translation in
 * DrawInternal are both half the base size. Label names join the parent module name, "::", a
 * signal name and the one-based channel number.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels {

  /// <summary>
  /// Holds the schematic and graphics of one channel of a VT6204 module.
  /// </summary>
  public class VT6204ChannelSchematic : Schematic {
    /// <summary>
    /// The sizes must be set before SetAddChildOffset, because the offset is computed from them.
    /// </summary>
    public VT6204ChannelSchematic(ChannelSchematicsConfig cfg) : base(cfg.ChannelName, 0, 0) {
      BaseDimensions.Width = 1700;
      BaseDimensions.Height = 1400;

      // The offset is (-850, -700), the same shift DrawInternal applies with TranslateTransform,
      // so a child placed at (60, 367) lines up with the line drawn from (64, 367). Both sizes are
      // even, so the integer division loses nothing.
      SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

      // ChannelIndex is zero-based, so index 0 gives the suffix "1". The invariant culture keeps
      // the digits the same under any UI culture, so a label reads, for example,
      // "<module>::CANhigh_1".
      string s = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);

      // Add Labels
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::CANhigh_" + s, 60, 367, false, 30));
      // Each label sits at x 60 on the same y as the connector and horizontal line of its row. The
      // rows run from 367 to 1311, roughly 78 apart.
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeA_" + s, 60, 445, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeB_" + s, 60, 523, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::CANlow_" + s, 60, 604, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeGND_" + s, 60, 682, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VBminus_" + s, 60, 759, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::sf4_" + s, 60, 840, false, 30));
      // Probe2FRB and Probe1FRB get no channel suffix, so every channel of the same module builds
      // the same label name for them.
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::Probe2FRB", 60, 918, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::Shield_" + s, 60, 996, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VBplus_" + s, 60, 1077, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::sf8_" + s, 60, 1155, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::Probe1FRB", 60, 1233, false, 30));
      AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::sf6_" + s, 60, 1311, false, 30));

      // The connector texts name each row's signal and connector pin, in the same order and at the
      // same y values as the labels above.
      AddChild(new Connector("CAN high/LIN/FR A BP (pin 7)", 60, 367));
      AddChild(new Connector("probe 1", 60, 445));
      AddChild(new Connector("probe 2", 60, 523));
      AddChild(new Connector("CAN low/FR A BM (pin 2)", 60, 604));
      AddChild(new Connector("probe GND", 60, 682));
      AddChild(new Connector("VB- / GND (pin 3)", 60, 759));
      AddChild(new Connector("special function/FR B BM (pin 4)", 60, 840));
      AddChild(new Connector("probe 2 FR B", 60, 918));
      AddChild(new Connector("shield (pin 5)", 60, 996));
      AddChild(new Connector("VB+ (pin 9)", 60, 1077));
      AddChild(new Connector("special function/FR B BP (pin 8)", 60, 1155));
      AddChild(new Connector("probe 1 FR B", 60, 1233));
      AddChild(new Connector("special function (pin 6)", 60, 1311));

      // The arrow heads at y 144 mark the tops of the vertical ECU Vbatt, ECU GND and bus bar
      // lines. DrawInternal writes the matching vertical texts just above them, at y 135.
      AddChild(new ArrowHead("AH", 412, 144, 8, 12));
      AddChild(new ArrowHead("AH", 458, 144, 8, 12));
      AddChild(new ArrowHead("AH", 791, 144, 8, 12));
      AddChild(new ArrowHead("AH", 838, 144, 8, 12));
      // The sideways arrow heads sit at x 1270, just past the ends of the horizontal output lines
      // at x 1264, on the rows that lead into the piggy box.
      AddChild(new SidewaysArrowHead("AH", 1270, 367, 12, 8));
      AddChild(new SidewaysArrowHead("AH", 1270, 604, 12, 8));
      AddChild(new SidewaysArrowHead("AH", 1270, 759, 12, 8));
      AddChild(new SidewaysArrowHead("AH", 1270, 840, 12, 8));
      AddChild(new SidewaysArrowHead("AH", 1270, 996, 12, 8));
      AddChild(new SidewaysArrowHead("AH", 1270, 1077, 12, 8));
      AddChild(new SidewaysArrowHead("AH", 1270, 1155, 12, 8));
      AddChild(new SidewaysArrowHead("AH", 1270, 1311, 12, 8));

      // The fuses and the horizontal resistors (Res1, Res2, Res4, Res5) sit at x 280 on their
      // rows. Their value texts are drawn in DrawInternal above them at x 282.
      AddChild(new Fuse("Fuse1", 280, 367, 40, 18));
      AddChild(new Fuse("Fuse2", 280, 604, 40, 18));
      AddChild(new Resistor("Res1", 280, 445, 40, 18));
      AddChild(new Resistor("Res2", 280, 523, 40, 18));
      // Res3 is given as 18 by 40 instead of 40 by 18, so it stands upright on the x 963 line that
      // joins CAN high (367) to CAN low (604), where the "120Ω" text is drawn.
      AddChild(new Resistor("Res3", 963, 503, 18, 40));
      AddChild(new Resistor("Res4", 280, 918, 40, 18));
      AddChild(new Resistor("Res5", 280, 1233, 40, 18));

      // The relays are added as interactive children and get cfg.OnlineStateProvider. The name
      // string passed first is the only thing that tells the relays apart.
      AddInteractiveChild(new Relay("RelayPin9", 412, 275, 38, 40, cfg.OnlineStateProvider));
      AddInteractiveChild(new Relay("RelayPin3", 459, 275, 38, 40, cfg.OnlineStateProvider));
      AddInteractiveChild(new Relay("RelayBusBarA", 791, 275, 38, 40, cfg.OnlineStateProvider));
      AddInteractiveChild(new Relay("RelayBusBarB", 838, 275, 38, 40, cfg.OnlineStateProvider));

      // Each three-state switch takes two names, one for its VBatt side and one for its GND side.
      // The switch at x 569 meets CAN high at a dot at (569, 367), and the one at x 679 meets CAN
      // low at (679, 604).
      AddInteractiveChild(new VT6104ThreeStateSwitch("RelayHighToVBatt", "RelayHighToGnd", 569, 277, 44, 56, cfg.OnlineStateProvider));
      AddInteractiveChild(new VT6104ThreeStateSwitch("RelayLowToVBatt", "RelayLowToGnd", 679, 277, 44, 56, cfg.OnlineStateProvider));
      AddInteractiveChild(new Relay("RelayShortCircuit", 899, 420, 38, 40, cfg.OnlineStateProvider));
      AddInteractiveChild(new Relay("RelayTermination", 963, 420, 38, 40, cfg.OnlineStateProvider));
      // The sideways inverted relays sit on the CAN high and CAN low rows at x 1130, between the
      // vertical lines drawn at x 1075 and x 1183.
      AddInteractiveChild(new SidewaysRelayInverted("RelayOpenHigh", 1130, 367, 38, 40, cfg.OnlineStateProvider));
      AddInteractiveChild(new SidewaysRelayInverted("RelayOpenLow", 1130, 604, 38, 40, cfg.OnlineStateProvider));
      AddInteractiveChild(new Relay("RelayPin8", 899, 795, 38, 40, cfg.OnlineStateProvider));
      AddInteractiveChild(new Relay("RelayPin4", 1033, 795, 38, 40, cfg.OnlineStateProvider));

      // The RLC piggy is interactive but, unlike the relays, gets no online state provider.
      AddInteractiveChild(new RLCPiggy("RLCpiggy", 1129, 486, 150, 130));
    }

    /// <summary>
    /// The translation at the start is undone at the end of this method. Any added early return
    /// would leave g shifted for whatever draws after it.
    /// </summary>
    protected override void DrawInternal(IGraphics g) {
      g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

      // CAN connections.
      SchematicDrawingToolbox.Instance.DrawLine(g, 552, 193, 664, 193); // bus bar A connections
      // The short lines at y 193 and y 224 join the ECU lines at x 412 and x 459 to the switch
      // feed lines at x 554/664 and x 584/694.
      SchematicDrawingToolbox.Instance.DrawLine(g, 412, 193, 554, 193);
      SchematicDrawingToolbox.Instance.DrawLine(g, 458, 224, 584, 224);
      SchematicDrawingToolbox.Instance.DrawLine(g, 585, 224, 694, 224);
      // The probe lines stop at x 340, where vertical segments join them to the main signal rows.
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 445, 340, 445);   // probe 1
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 523, 340, 523);   // probe 2
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 682, 340, 682);   // probe GND
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 918, 340, 918);   // probe 2 FR B
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 1233, 340, 1233); // probe 1 FR B
      // The main rows run the full width from the connectors to x 1264, ending at the sideways
      // arrow heads.
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 367, 1264, 367);  // CANhigh & LIN out
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 604, 1264, 604); // CANlow out & RelayLow
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 759, 1264, 759);  // VBminus out
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 840, 1264, 840);  // sf4 out
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 996, 1264, 996);  // Shield out
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 1077, 1264, 1077);   // VBplus out
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 1155, 1264, 1155);   // sf8 out
      SchematicDrawingToolbox.Instance.DrawLine(g, 64, 1311, 1264, 1311);   // sf6 out

      // The segment at x 340 from 366 to 445 joins probe 1 to CAN high. The next two join probe
      // GND to VB- (759) and probe 2 to CAN low (604). Dots at x 340 mark each of these junctions.
      SchematicDrawingToolbox.Instance.DrawLine(g, 340, 366, 340, 445);  // connect probe lines
      SchematicDrawingToolbox.Instance.DrawLine(g, 340, 682, 340, 761);
      SchematicDrawingToolbox.Instance.DrawLine(g, 340, 523, 340, 602);
      SchematicDrawingToolbox.Instance.DrawLine(g, 554, 193, 554, 303);
      SchematicDrawingToolbox.Instance.DrawLine(g, 569, 287, 569, 365);
      SchematicDrawingToolbox.Instance.DrawLine(g, 584, 224, 584, 303);
      SchematicDrawingToolbox.Instance.DrawLine(g, 664, 193, 664, 303);
      SchematicDrawingToolbox.Instance.DrawLine(g, 694, 224, 694, 303);
      SchematicDrawingToolbox.Instance.DrawLine(g, 679, 287, 679, 602);
      // The bus bar A line runs from its arrow head down to CAN high (dot at 791, 367). The line
      // at x 899 from 760 to 1155 joins VB- to the sf8 row through RelayPin8.
      SchematicDrawingToolbox.Instance.DrawLine(g, 791, 145, 791, 366);
      SchematicDrawingToolbox.Instance.DrawLine(g, 899, 367, 899, 604);
      SchematicDrawingToolbox.Instance.DrawLine(g, 899, 760, 899, 1155);
      SchematicDrawingToolbox.Instance.DrawLine(g, 963, 367, 963, 604); // Termination to probe line
      SchematicDrawingToolbox.Instance.DrawLine(g, 1033, 760, 1033, 839);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1075, 367, 1075, 604);   // RelayOpen connections
      SchematicDrawingToolbox.Instance.DrawLine(g, 1183, 367, 1183, 604);
      SchematicDrawingToolbox.Instance.DrawLine(g, 340, 918, 340, 840);   // connect probe 2 FR B lines
      SchematicDrawingToolbox.Instance.DrawLine(g, 340, 1233, 340, 1155);   // connect probe 1 FR B lines

      // The ECU Vbatt line at x 412 runs down to VB+ (1077) and the ECU GND line at x 459 runs
      // down to VB- (760). Bus bar B at x 838 ends at CAN low.
      SchematicDrawingToolbox.Instance.DrawLine(g, 412, 144, 412, 1077);// AH cross connections.
      SchematicDrawingToolbox.Instance.DrawLine(g, 459, 144, 459, 760);
      SchematicDrawingToolbox.Instance.DrawLine(g, 838, 145, 838, 602);
      // A hop is drawn wherever a vertical line crosses a row it does not connect to. For example,
      // the x 412 line hops over 367, 604, 759, 840 and 996 and gets a dot only at 1077.
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 459, 193);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 554, 224);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 664, 224);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 367);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 604);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 759);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 840);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 996);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 459, 367);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 459, 604);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 679, 367);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 838, 367);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 899, 840);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 899, 996);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 899, 1077);

      // Connection dots mark the real junctions, so each coordinate here is the end of one of the
      // lines above.
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 340, 759);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 340, 367);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 340, 604);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 412, 193);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 412, 1077);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 459, 224);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 459, 759);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 554, 193);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 569, 367);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 584, 224);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 679, 604);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 791, 367);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 838, 604);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 899, 759);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 899, 604);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 899, 1155);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 899, 367);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 963, 367);   // termination
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 963, 604);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1033, 759);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1033, 840);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1075, 604);  // open relays
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1075, 367);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1183, 604);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1183, 367);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 340, 840);   // connect probe 2 FR B lines
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 340, 1155);   // connect probe 1 FR B lines

      // Texts
      SchematicDrawingToolbox.Instance.DrawTextV(g, Resources.Strings.SchematicStrings.ECUVbatt, 412, 135);
      // The vertical texts sit at y 135, just above the arrow heads at y 144, on the same x
      // columns.
      SchematicDrawingToolbox.Instance.DrawTextV(g, Resources.Strings.SchematicStrings.ECUGND, 458, 135);
      SchematicDrawingToolbox.Instance.DrawTextV(g, Resources.Strings.SchematicStrings.BusBarA, 791, 135);
      SchematicDrawingToolbox.Instance.DrawTextV(g, Resources.Strings.SchematicStrings.BusBarB, 838, 135);

      // The short-circuit text sits beside RelayShortCircuit at x 899.
      SchematicDrawingToolbox.Instance.DrawTextV(g, Resources.Strings.SchematicStrings.ShortCircuit, 912, 564);

      // The fuse texts are the localized polyfuse string, while the resistor values below are
      // literal strings.
      SchematicDrawingToolbox.Instance.DrawText(g, Resources.Strings.SchematicStrings.Polyfuse200mA, 282, 297, true);
      SchematicDrawingToolbox.Instance.DrawText(g, Resources.Strings.SchematicStrings.Polyfuse200mA, 282, 538, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "1.5kΩ", 282, 404, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "1.5kΩ", 282, 482, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "120Ω", 1001, 489, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "1.5kΩ", 282, 877, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "1.5kΩ", 282, 1192, true);

      // RLC piggy.
      g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, new System.Drawing.Rectangle(1240, 250, 470, 1100));
      // The piggy box spans x 1240 and y 250 to 1350. The dashed lines at 1350, 1470 and 1590
      // split it into a pin column and three piggy columns, each 120 wide.
      g.DrawLine(SchematicDrawingToolbox.Instance.Pens.DashedSchematicLinePen, 1350, 250, 1350, 1350);
      g.DrawLine(SchematicDrawingToolbox.Instance.Pens.DashedSchematicLinePen, 1470, 250, 1470, 1350);
      g.DrawLine(SchematicDrawingToolbox.Instance.Pens.DashedSchematicLinePen, 1590, 250, 1590, 1350);

      // The headings are centred in their 120-wide columns: 1350 + 60 = 1410, 1470 + 60 = 1530 and
      // 1590 + 60 = 1650.
      SchematicDrawingToolbox.Instance.DrawText(g, "CANpiggy", 1410, 255, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "LINpiggy", 1530, 255, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "FRpiggy", 1650, 255, true);

      // Each text y is 16 above its row (367 − 16 = 351), so the text reads over the line that
      // enters the box at that row.
      SchematicDrawingToolbox.Instance.DrawText(g, "CAN high", 1410, 351, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "CAN low", 1410, 588, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "VB-/GND", 1410, 743, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "s.f.", 1410, 824, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "Shield", 1410, 980, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "VB+", 1410, 1061, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "s.f.", 1410, 1139, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "s.f.", 1410, 1295, true);

      // The LIN column shows the CAN high row as LIN and the CAN low row as N.C.
      SchematicDrawingToolbox.Instance.DrawText(g, "LIN", 1530, 351, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "N.C.", 1530, 588, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "VB-/GND", 1530, 743, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "s.f.", 1530, 824, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "Shield", 1530, 980, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "VB+", 1530, 1061, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "s.f.", 1530, 1139, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "s.f.", 1530, 1295, true);

      // The FR column uses the bus plus and minus names where the CAN column shows high, low and
      // special-function rows.
      SchematicDrawingToolbox.Instance.DrawText(g, "FR A BP", 1650, 351, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "FR A BM", 1650, 588, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "VB-/GND", 1650, 743, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "FR B BM", 1650, 824, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "Shield", 1650, 980, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "N.C.", 1650, 1061, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "FR B BP", 1650, 1139, true);
      SchematicDrawingToolbox.Instance.DrawText(g, "s.f.", 1650, 1295, true);

      // The pin numbers go in the first column at x 1280, with false instead of the true passed
      // for the column texts.
      SchematicDrawingToolbox.Instance.DrawText(g, "pin 7", 1280, 351, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "pin 2", 1280, 588, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "pin 3", 1280, 743, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "pin 4", 1280, 824, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "pin 5", 1280, 980, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "pin 9", 1280, 1061, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "pin 8", 1280, 1139, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "pin 6", 1280, 1295, false);

      // This reverses the translation at the top of DrawInternal, so g leaves this method as it
      // came in.
      g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
    }
  }
}
