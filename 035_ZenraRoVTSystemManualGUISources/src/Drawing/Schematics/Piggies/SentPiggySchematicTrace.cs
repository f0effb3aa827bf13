/*
 * Builds and paints a fixed wiring diagram for one SENT channel on a 1400 by 1000 base area
 * centred on the schematic origin. The constructor adds the connectors, arrowheads, relays and
 * bus-bar labels as child objects, named from the channel's config. DrawInternal then paints the
 * static wires, resistors, fuses and boxes on every draw. Both parts use the same top-left-origin
 * coordinates, so a child and the lines that meet it share numbers. For example, the SENT VDD
 * connector at y 383 meets the wire drawn from x 1 along y 383.
 */
#region Using Directives

using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
#endregion

using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Piggies
{
  #region Class SentPiggySchematicTrace

  /// <summary>
  /// One schematic instance per channel. Only the child names and the providers passed to relays
  /// and labels change between channels; every coordinate is fixed.
  /// </summary>
  public class SentPiggySchematicTrace : Sources.Drawing.Schematics.Schematic
  {
    #region Constructor Instantiation

    /// <summary>
    /// The schematic is created at (0, 0), and everything below is placed relative to that centre
    /// through the child offset and the draw-time translation.
    /// </summary>
    public SentPiggySchematicTrace(ChannelSchematicsConfig cfg)
      : base(cfg.ChannelName, 0 /* Center X */, 0 /* Center Y */)
    {
      BaseDimensions.Width = 1400;
      BaseDimensions.Height = 1000;
      // The offset is (-700, -500), the same shift DrawInternal applies to the graphics. This lets
      // the child coordinates below be written in the drawing's top-left space. Changing Width or
      // Height here moves both children and lines together.
      SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

      // The channel number is one-based and formatted with the invariant culture, so the digits do
      // not depend on the user's locale. For example, ChannelIndex 2 in module "M" gives connector
      // names such as "M::SentVdd_3".
      var idx = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);
      var prefix = cfg.ParentModuleName + "::";

      #region Children

      #region Connector children

      // All connectors sit at x 22 on the left edge. Each y value (383, 426, 553, 596, 639, 851,
      // 894, 936) matches a horizontal wire in GeneratedDrawingCode that runs to x 1. Moving a
      // connector therefore needs the matching wire moved too.
      this.AddConnectorChild(22, 383, prefix + "SentVdd_" + idx, "SENT VDD");
      this.AddConnectorChild(22, 426, prefix + "ProbeV_" + idx, "probe Vsup");
      this.AddConnectorChild(22, 553, prefix + "ProbeA_" + idx, "probe 1");
      this.AddConnectorChild(22, 596, prefix + "EcuPlus_" + idx, "ECU+");
      this.AddConnectorChild(22, 639, prefix + "SensorPlus_" + idx, "Sensor+");
      this.AddConnectorChild(22, 851, prefix + "SensorMinus_" + idx, "Sensor-");
      this.AddConnectorChild(22, 894, prefix + "EcuMinus_" + idx, "ECU-");
      this.AddConnectorChild(22, 936, prefix + "ProbeB_" + idx, "probe 2");

      #endregion

      #region Arrow Heads

      // These four sit at the top of the bus-bar columns x 744, 787, 830 and 872, where the
      // vertical wires end at y 137.
      this.AddChild(new ArrowHead("A1A", 744, 138, 8, 12, flip: false));
      this.AddChild(new ArrowHead("A1B", 787, 138, 8, 12, flip: false));
      this.AddChild(new ArrowHead("A2A", 830, 138, 8, 12, flip: false));
      this.AddChild(new ArrowHead("A2B", 872, 138, 8, 12, flip: false));

      #endregion

      #region Relays

      // Each relay is 38 by 40 and placed over a switch symbol that GeneratedDrawingCode draws at
      // the same x with its diagonal ending near the same y. All relays share the config's
      // OnlineStateProvider.
      this.AddInteractiveChild(new Relay("RelaySensorPlusToSentVdd", 702, 460, 38, 40, cfg.OnlineStateProvider));
      this.AddInteractiveChild(new Relay("RelaySensorGndToSentVdd", 660, 716, 38, 40, cfg.OnlineStateProvider));
      this.AddInteractiveChild(new Relay("RelaySensorPlusToSensorGnd", 702, 716, 38, 40, cfg.OnlineStateProvider));

      // bus bars
      this.AddInteractiveChild(new Relay("RelaySentVddToBusBar1A", 660, 291, 38, 40, cfg.OnlineStateProvider));
      this.AddInteractiveChild(new Relay("RelaySentVddToBusBar2A", 702, 291, 38, 40, cfg.OnlineStateProvider));
      // Together with the unnumbered relay above, the six bus-bar relays form one row at y 291 in
      // the columns x 660 to 872. Each sits over the gap between the y 290 and y 307 wire ends of
      // its column.
      this.AddInteractiveChild(new Relay("RelaySensorPlusToBusBar1A", 744, 291, 38, 40, cfg.OnlineStateProvider));
      this.AddInteractiveChild(new Relay("RelaySensorGndToBusBar1B", 787, 291, 38, 40, cfg.OnlineStateProvider));
      this.AddInteractiveChild(new Relay("RelaySensorPlusToBusBar2A", 830, 291, 38, 40, cfg.OnlineStateProvider));
      this.AddInteractiveChild(new Relay("RelaySensorGndToBusBar2B", 872, 291, 38, 40, cfg.OnlineStateProvider));

      // labels for bus bars
      this.AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1A", 744, 120, SchematicStrings.BusBar1A, SchematicStrings.BusBar1B, cfg.SysvarProvider));
      // The sysvar name contains the module name but no channel index, so every channel of one
      // module refers to the same swap variable. Each label gets its own bus-bar string first and
      // its partner's second, so 1A/1B and 2A/2B carry the same pair in opposite order.
      this.AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1B", 787, 120, SchematicStrings.BusBar1B, SchematicStrings.BusBar1A, cfg.SysvarProvider));
      this.AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2A", 830, 120, SchematicStrings.BusBar2A, SchematicStrings.BusBar2B, cfg.SysvarProvider));
      this.AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2B", 872, 120, SchematicStrings.BusBar2B, SchematicStrings.BusBar2A, cfg.SysvarProvider));

      #endregion

      #endregion
    }

    #endregion

    #region Method DrawInternal

    /// <summary>
    /// The graphics are shifted by half the base size before drawing and shifted back afterwards.
    /// Without the second call, whatever the caller draws next would stay offset by (-700, -500).
    /// The 2f divisor keeps the arithmetic in float.
    /// </summary>
    protected override void DrawInternal(Sources.Interfaces.IGraphics g)
    {
      g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
      GeneratedDrawingCode(g);
      g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
    }

    /// <summary>
    /// Draws the same fixed line work for every channel, independent of cfg and of relay state. The
    /// calls run in order, so later shapes paint over earlier ones.
    /// </summary>
    private static void GeneratedDrawingCode(Sources.Interfaces.IGraphics g)
    {
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 213, 596);
      // A 43 by 17 resistor box labelled 486Ω. It joins the probe 1 wire at y 553 to the ECU+ node
      // at (213, 596) through the segments drawn near the end of this method.
      SchematicDrawingToolbox.Instance.DrawLine(g, 127, 545, 170, 545);
      SchematicDrawingToolbox.Instance.DrawLine(g, 170, 545, 170, 562);
      SchematicDrawingToolbox.Instance.DrawLine(g, 170, 562, 127, 562);
      SchematicDrawingToolbox.Instance.DrawLine(g, 127, 562, 127, 545);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 596, 1, 596);
      SchematicDrawingToolbox.Instance.DrawText(g, "486Ω", 124, 516, false);
      // A resistor box on the probe Vsup wire at y 426. It is joined to the SENT VDD node at (213,
      // 383) further down.
      SchematicDrawingToolbox.Instance.DrawLine(g, 126, 417, 168, 417);
      SchematicDrawingToolbox.Instance.DrawLine(g, 168, 417, 168, 434);
      SchematicDrawingToolbox.Instance.DrawLine(g, 168, 434, 126, 434);
      SchematicDrawingToolbox.Instance.DrawLine(g, 126, 434, 126, 417);
      // A resistor box on the probe 2 wire at y 936. It is joined to the ECU- node at (213, 894)
      // near the end.
      SchematicDrawingToolbox.Instance.DrawLine(g, 169, 928, 127, 928);
      SchematicDrawingToolbox.Instance.DrawLine(g, 127, 928, 127, 945);
      SchematicDrawingToolbox.Instance.DrawLine(g, 127, 945, 169, 945);
      SchematicDrawingToolbox.Instance.DrawLine(g, 169, 945, 169, 928);
      SchematicDrawingToolbox.Instance.DrawLine(g, 127, 936, 1, 936);
      SchematicDrawingToolbox.Instance.DrawText(g, "486Ω", 122, 389, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "486Ω", 123, 901, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "resistance", 890, 545, false);
      // Each bus-bar column is drawn the same way: a wire up to y 341, a short stub to y 307, a
      // diagonal leaning about 8 pixels left to y 290, then a wire from 290 to 256. The gap is
      // where the relay child at y 291 sits. Columns 744 and 830 end on the ECU+ row at y 596.
      SchematicDrawingToolbox.Instance.DrawLine(g, 744, 341, 744, 596);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 744, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 744, 307, 735, 290);
      SchematicDrawingToolbox.Instance.DrawLine(g, 744, 290, 744, 256);
      SchematicDrawingToolbox.Instance.DrawLine(g, 744, 341, 744, 307);
      // Columns 787 and 872 run on down to the ECU- row at y 894.
      SchematicDrawingToolbox.Instance.DrawLine(g, 787, 341, 787, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 787, 894, 788, 894);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 787, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 787, 307, 779, 290);
      SchematicDrawingToolbox.Instance.DrawLine(g, 787, 290, 787, 256);
      SchematicDrawingToolbox.Instance.DrawLine(g, 787, 341, 787, 307);
      SchematicDrawingToolbox.Instance.DrawLine(g, 830, 341, 830, 596);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 830, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 830, 307, 821, 290);
      SchematicDrawingToolbox.Instance.DrawLine(g, 830, 290, 830, 256);
      SchematicDrawingToolbox.Instance.DrawLine(g, 830, 341, 830, 307);
      SchematicDrawingToolbox.Instance.DrawLine(g, 872, 341, 872, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 872, 894, 874, 894);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 872, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 872, 307, 864, 290);
      SchematicDrawingToolbox.Instance.DrawLine(g, 872, 290, 872, 256);
      SchematicDrawingToolbox.Instance.DrawLine(g, 872, 341, 872, 307);
      SchematicDrawingToolbox.Instance.DrawLine(g, 744, 597, 744, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 744, 596, 830, 596);
      // A hop marks where the y 596 row crosses column 787 without joining it. The same applies at
      // x 872 below.
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 787, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 787, 894, 872, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 830, 596, 914, 596);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 872, 596);
      // A 42 by 17 resistor box with a diagonal arrow through it, labelled "resistance" at (890,
      // 545). It sits on the ECU+ row between x 914 and 956 and feeds the node at (1000, 595).
      SchematicDrawingToolbox.Instance.DrawLine(g, 914, 603, 956, 603);
      SchematicDrawingToolbox.Instance.DrawLine(g, 956, 603, 956, 586);
      SchematicDrawingToolbox.Instance.DrawLine(g, 956, 586, 914, 586);
      SchematicDrawingToolbox.Instance.DrawLine(g, 914, 586, 914, 603);
      SchematicDrawingToolbox.Instance.DrawLine(g, 951, 579, 917, 613);
      SchematicDrawingToolbox.Instance.DrawLine(g, 917, 613, 951, 579);
      SchematicDrawingToolbox.Instance.DrawLine(g, 951, 579, 950, 578);
      SchematicDrawingToolbox.Instance.DrawLine(g, 950, 578, 953, 577);
      SchematicDrawingToolbox.Instance.DrawLine(g, 953, 577, 952, 580);
      SchematicDrawingToolbox.Instance.DrawLine(g, 952, 580, 951, 579);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1000, 595);
      SchematicDrawingToolbox.Instance.DrawLine(g, 956, 595, 1000, 595);
      // A capacitor in column x 1000, drawn as plates at y 719 and 728 with a diagonal arrow and
      // labelled "capacitance". The column runs from the node at y 595 down to the ECU- row at y
      // 894.
      SchematicDrawingToolbox.Instance.DrawLine(g, 1015, 713, 983, 745);
      SchematicDrawingToolbox.Instance.DrawLine(g, 983, 745, 1015, 713);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1015, 713, 1013, 712);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1013, 712, 1017, 711);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1017, 711, 1016, 714);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1016, 714, 1015, 713);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1017, 728, 983, 728);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1017, 719, 983, 719);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1000, 766, 1000, 728);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1000, 719, 1000, 681);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1000, 681, 1000, 595);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1000, 766, 1000, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1000, 894, 872, 894);
      // A fuse box labelled 250mA in the ECU+ row between x 382 and 424. The row continues left to
      // the node at x 213.
      SchematicDrawingToolbox.Instance.DrawLine(g, 382, 587, 424, 587);
      SchematicDrawingToolbox.Instance.DrawLine(g, 424, 587, 424, 604);
      SchematicDrawingToolbox.Instance.DrawLine(g, 424, 604, 382, 604);
      SchematicDrawingToolbox.Instance.DrawLine(g, 382, 604, 382, 587);
      SchematicDrawingToolbox.Instance.DrawText(g, "polyfuse 250mA", 328, 557, false);
      SchematicDrawingToolbox.Instance.DrawLine(g, 382, 596, 424, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 382, 596, 213, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 787, 256, 787, 137);
      SchematicDrawingToolbox.Instance.DrawLine(g, 872, 256, 872, 137);
      SchematicDrawingToolbox.Instance.DrawLine(g, 126, 426, 1, 426);
      SchematicDrawingToolbox.Instance.DrawLine(g, 127, 553, 1, 553);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 702, 596);
      // A switch in column x 702 between the ECU+ row and the ECU- row, under the relay child at
      // (702, 716). It is labelled "short circuit" at (624, 778).
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 732, 694, 715);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 715, 702, 681);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 766, 702, 732);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 702, 894);
      SchematicDrawingToolbox.Instance.DrawTextV(g, "short circuit", 624, 778);
      // The ECU+ row is broken between x 653 and 667 and bridged by a hop at 660, so column 660
      // crosses it without connecting.
      SchematicDrawingToolbox.Instance.DrawLine(g, 701, 596, 667, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 653, 596, 425, 596);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 660, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 744, 596, 702, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 787, 894, 701, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 681, 702, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 894, 702, 766);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 660, 383);
      // These dots and wires feed the two SENT VDD bus-bar relays from above. Column 660 rises to
      // y 192 and joins bus bar x 744, while column 702 rises to y 235 and runs to x 830. Hops at
      // 744 and 787 show that it crosses those columns unjoined.
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 744, 192);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 830, 235);
      SchematicDrawingToolbox.Instance.DrawLine(g, 830, 235, 830, 137);
      SchematicDrawingToolbox.Instance.DrawLine(g, 744, 256, 744, 137);
      SchematicDrawingToolbox.Instance.DrawLine(g, 830, 256, 830, 235);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 307, 694, 290);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 290, 702, 256);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 341, 702, 307);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 307, 651, 290);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 290, 660, 256);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 341, 660, 307);
      SchematicDrawingToolbox.Instance.DrawLine(g, 744, 192, 660, 192);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 192, 660, 256);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 235, 702, 256);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 235, 830, 235);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 787, 235);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 744, 235);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 383, 660, 341);
      // A switch in column x 702 between the SENT VDD node at y 383 and the ECU+ row at y 596,
      // under the relay child at (702, 460). It is labelled "short circuit" at (671, 523).
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 477, 694, 460);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 460, 702, 426);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 511, 702, 477);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 702, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 426, 702, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 341, 702, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 511, 702, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 383, 702, 383);
      // Column x 660 runs from the SENT VDD node down through its switch at y 715, under the relay
      // child at (660, 716), to the ECU- row.
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 732, 651, 715);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 715, 660, 681);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 766, 660, 732);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 384, 660, 681);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 660, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 660, 766, 660, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 702, 894, 213, 894);
      // A 63 by 64 box with a diagonal, marked "A" and "D". Its input comes at y 460 from the SENT
      // VDD node at (339, 383), and its output leaves at y 458 to the voltage measurement box.
      SchematicDrawingToolbox.Instance.DrawLine(g, 382, 490, 445, 426);
      SchematicDrawingToolbox.Instance.DrawLine(g, 382, 490, 445, 490);
      SchematicDrawingToolbox.Instance.DrawLine(g, 445, 490, 445, 426);
      SchematicDrawingToolbox.Instance.DrawLine(g, 445, 426, 382, 426);
      SchematicDrawingToolbox.Instance.DrawLine(g, 382, 426, 382, 490);
      SchematicDrawingToolbox.Instance.DrawText(g, "A", 391, 429, false);
      SchematicDrawingToolbox.Instance.DrawText(g, "D", 421, 459, false);
      SchematicDrawingToolbox.Instance.DrawRect(g, 477, 426, 138, 64);
      SchematicDrawingToolbox.Instance.DrawText(g, "voltage", 513, 428, false);
      SchematicDrawingToolbox.Instance.DrawLine(g, 477, 458, 445, 458);
      SchematicDrawingToolbox.Instance.DrawLine(g, 445, 458, 445, 460);
      SchematicDrawingToolbox.Instance.DrawText(g, "measurement", 482, 457, false);
      // A fuse box labelled 125mA on the SENT VDD row between x 254 and 297. It lies between the
      // connector node at x 213 and the measurement tap at x 339.
      SchematicDrawingToolbox.Instance.DrawLine(g, 254, 375, 297, 375);
      SchematicDrawingToolbox.Instance.DrawLine(g, 297, 375, 297, 392);
      SchematicDrawingToolbox.Instance.DrawLine(g, 297, 392, 254, 392);
      SchematicDrawingToolbox.Instance.DrawLine(g, 254, 392, 254, 375);
      SchematicDrawingToolbox.Instance.DrawText(g, "polyfuse 125mA", 201, 344, false);
      SchematicDrawingToolbox.Instance.DrawLine(g, 254, 383, 297, 383);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 339, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 658, 383, 339, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 339, 383, 339, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 339, 383, 297, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 339, 383, 339, 460);
      SchematicDrawingToolbox.Instance.DrawLine(g, 339, 460, 382, 460);
      SchematicDrawingToolbox.Instance.DrawTextV(g, "short circuit", 671, 523);
      // The node at (213, 383) ties the SENT VDD connector wire to the probe Vsup resistor through
      // the drop to y 426.
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 213, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 383, 213, 426);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 426, 168, 426);
      SchematicDrawingToolbox.Instance.DrawLine(g, 275, 383, 213, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 383, 1, 383);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 596, 213, 553);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 553, 170, 553);
      // The data acquisition box is fed from the node at (1085, 596). That node joins the
      // resistance output at (1000, 595) and the Sensor+ row at y 639.
      SchematicDrawingToolbox.Instance.DrawRect(g, 1127, 562, 191, 68);
      SchematicDrawingToolbox.Instance.DrawText(g, "data acquisition", 1150, 586, false);
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1085, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1000, 594, 1000, 595);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1000, 595, 1085, 595);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1085, 596, 1127, 596);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1085, 596, 1085, 639);
      // The Sensor+ row at y 639 crosses every column from x 660 to 1000 with hops. Its only
      // connection is at x 1085, and it is split around x 660 like the ECU+ row.
      SchematicDrawingToolbox.Instance.DrawLine(g, 653, 639, 1, 639);
      SchematicDrawingToolbox.Instance.DrawLine(g, 1085, 639, 667, 639);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 1000, 639);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 872, 639);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 787, 639);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 702, 639);
      SchematicDrawingToolbox.Instance.DrawLineHop(g, 660, 639);
      // The node at (213, 894) joins the probe 2 resistor, the ECU- connector wire, and, through
      // the rise to y 851, the Sensor- wire.
      SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 213, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 169, 936, 213, 936);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 936, 213, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 894, 1, 894);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 894, 213, 851);
      SchematicDrawingToolbox.Instance.DrawLine(g, 213, 851, 1, 851);
      SchematicDrawingToolbox.Instance.DrawTextV(g, "capacitance", 961, 780);
    }

    #endregion
  }

  #endregion
}
