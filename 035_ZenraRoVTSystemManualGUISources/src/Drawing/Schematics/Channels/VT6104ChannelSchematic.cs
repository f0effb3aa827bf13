/*
 * Builds the wiring diagram for one channel of a module, using a fixed 1499 by 1230 coordinate
 * frame whose origin is the top-left corner. The constructor adds the parts that are objects in
 * their own right: labels, connectors, arrow heads, fuses, resistors, relays, three-state switches
 * and an RLC piggy. DrawInternal paints the static wiring around those parts: lines, line hops,
 * connection dots, texts and the piggy box. Children are shifted by half the frame size through
 * SetAddChildOffset, and drawing is shifted by the same amount through TranslateTransform, so both
 * layers line up around the schematic's centre. The stored channel index is read again at draw
 * time to decide whether the shield, VB+, pin 8 and pin 6 rows are shown.
 */
using System.Drawing;
using System.Globalization;

using SchematicStrings = ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.SchematicStrings;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    /// <summary>
    /// Schematic for a VT6104 channel.
    /// </summary>
    public class VT6104ChannelSchematic : Schematic
    {
        /// <summary>
        /// Zero-based channel index from the config; only 0 and 1 get the four extra rows at y 918,
        /// 996, 1077 and 1155, both here and in DrawInternal.
        /// </summary>
        private readonly int mChannelIndex;

        /// <summary>
        /// Size is given to the base as 0 by 0 and set right after, before any child is placed,
        /// since the child offset below is derived from it.
        /// </summary>
        public VT6104ChannelSchematic(ChannelSchematicsConfig cfg)
            : base(cfg.ChannelName, 0, 0)
        {
            BaseDimensions.Width = 1499;
            BaseDimensions.Height = 1230;

            mChannelIndex = cfg.ChannelIndex;

            // Integer division gives an offset of (-749, -615), so every child coordinate below
            // can be written in top-left frame units.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // -- Add labels -- //

            var channelIdxStr = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);

            // Label names join the parent module name, the signal name and the one-based channel
            // number, e.g. module "M" with ChannelIndex 2 gives "M::CANhigh_3"; InvariantCulture
            // keeps the digits independent of the user's locale.
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::CANhigh_" + channelIdxStr, 
                60, 367, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeA_" + channelIdxStr, 
                60, 445, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeB_" + channelIdxStr, 
                60, 523, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::CANlow_" + channelIdxStr, 
                60, 604, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::ProbeGND_" + channelIdxStr, 
                60, 682, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VBminus_" + channelIdxStr,
                60, 759, false));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::sf4_" + channelIdxStr, 
                60, 840, false));

            // Channels 0 and 1 get four more rows at a step of about 78 units, continuing the 367,
            // 445, 523, ... sequence used above.
            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::Shield_" + channelIdxStr, 
                    60, 918, false));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VBplus_" + channelIdxStr, 
                    60, 996, false));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::sf8_" + channelIdxStr, 
                    60, 1077, false));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::sf6_" + channelIdxStr, 
                    60, 1155, false));
            }

            // connectors
            AddChild(new Connector("CAN high / LIN (pin 7)", 60, 367, true));
            // Each connector reuses the exact x and y of the label for the same row, so moving a
            // row means changing both calls as well as the matching line in DrawInternal.
            AddChild(new Connector("probe 1", 60, 445, true));
            AddChild(new Connector("probe 2", 60, 523, true));
            AddChild(new Connector("CAN low (pin 2)", 60, 604, true));
            AddChild(new Connector("probe GND", 60, 682, true));
            AddChild(new Connector("VB- / GND (pin 3)", 60, 759, true));
            AddChild(new Connector("special function (pin 4)", 60, 840, true));

            // Same channel test as for the labels, so every extra label has a connector under it.
            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                AddChild(new Connector("shield (pin 5)", 60, 918, true));
                AddChild(new Connector("VB+ (pin 9)", 60, 996, true));
                AddChild(new Connector("special function (pin 8)", 60, 1077, true));
                AddChild(new Connector("special function (pin 6)", 60, 1155, true));
            }

            // arrow heads
            AddChild(new ArrowHead("AH", 412, 144, 8, 12, false));
            // Arrow heads at y 144 cap the four vertical rails that DrawInternal draws down from y
            // 144 or 145 at x 412, 459, 791 and 838, just below their vertical texts at y 135.
            AddChild(new ArrowHead("AH", 458, 144, 8, 12, false));
            AddChild(new ArrowHead("AH", 791, 144, 8, 12, false));
            AddChild(new ArrowHead("AH", 838, 144, 8, 12, false));
            // Sideways arrow heads at x 1270 sit just past the row lines that end at x 1264 and
            // inside the piggy box that starts at x 1240.
            AddChild(new SidewaysArrowHead("AH", 1270, 367, 12, 8, false));
            AddChild(new SidewaysArrowHead("AH", 1270, 604, 12, 8, false));
            AddChild(new SidewaysArrowHead("AH", 1270, 759, 12, 8, false));
            AddChild(new SidewaysArrowHead("AH", 1270, 840, 12, 8, false));

            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                AddChild(new SidewaysArrowHead("AH", 1270, 918, 12, 8, false));
            }

            // The 996 and 1077 arrows are added for every channel, because DrawInternal's else
            // branch still draws those two rows up to x 1264 for channels 2 and above.
            AddChild(new SidewaysArrowHead("AH", 1270, 996, 12, 8, false));
            AddChild(new SidewaysArrowHead("AH", 1270, 1077, 12, 8, false));

            // The 1155 row exists only for channels 0 and 1, so its arrow is added only then; the
            // 918 arrow above follows the same rule.
            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                AddChild(new SidewaysArrowHead("AH", 1270, 1155, 12, 8, false));
            }

            // Fuses
            AddChild(new Fuse("Fuse1", 280, 367, 40, 18, true));
            // The two fuses sit on the CAN high and CAN low rows at x 280, under the "Polyfuse"
            // texts drawn at y 297 and 538.
            AddChild(new Fuse("Fuse2", 280, 604, 40, 18, true));

            // Resistors
            AddChild(new Resistor("Res1", 280, 445, 40, 18, true));
            // The two resistors sit on the probe rows 445 and 523; DrawInternal labels them
            // "1.5kΩ" at y 404 and 482.
            AddChild(new Resistor("Res2", 280, 523, 40, 18, true));

            // Width and height are swapped (18 by 40) compared with Res1 and Res2, and the part is
            // placed on the x 963 vertical that runs from 367 to 604; its "120Ω" text is drawn at
            // (1001, 489).
            AddChild(new Resistor("Res3", 963, 503, 18, 40, true));

            // relays
            AddInteractiveChild(new Relay("RelayPin9", 412, 275, 38, 40, cfg.OnlineStateProvider, false));
            // Every relay and switch receives the same OnlineStateProvider from the config; the
            // first argument is a string name passed through unchanged.
            AddInteractiveChild(new Relay("RelayPin3", 459, 275, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayBusBarA", 791, 275, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayBusBarB", 838, 275, 38, 40, cfg.OnlineStateProvider, false));
            // Each three-state switch takes two relay names; the two switches sit at x 569 and
            // 679, where DrawInternal drops verticals from y 287 to the CAN high (367) and CAN low
            // (602) rows.
            AddInteractiveChild(new VT6104ThreeStateSwitch("RelayHighToVBatt", "RelayHighToGnd", 
                569, 277, 44, 56, cfg.OnlineStateProvider));
            AddInteractiveChild(new VT6104ThreeStateSwitch("RelayLowToVBatt", "RelayLowToGnd", 
                679, 277, 44, 56, cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay("RelayShortCircuit", 899, 420, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayTermination", 963, 420, 38, 40, cfg.OnlineStateProvider, false));
            // The two sideways inverted relays sit on the CAN high and CAN low rows at x 1130,
            // between the dotted verticals at 1075 and 1183, and take one more boolean than the
            // plain relays.
            AddInteractiveChild(new SidewaysRelayInverted("RelayOpenHigh", 1130, 367, 38, 40, 
                cfg.OnlineStateProvider, false, true));
            AddInteractiveChild(new SidewaysRelayInverted("RelayOpenLow", 1130, 604, 38, 40, 
                cfg.OnlineStateProvider, false, true));
            AddInteractiveChild(new Relay("RelayPin8", 899, 795, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayPin4", 1033, 795, 38, 40, cfg.OnlineStateProvider, false));
            
            // The RLC piggy gets no state provider; its 150 by 130 box at (1129, 486) fits between
            // the CAN high row at 367 and the CAN low row at 604.
            AddInteractiveChild(new RLCPiggy("RLCpiggy", 1129, 486, 150, 130));
        }

        /// <summary>
        /// Shifts the shared graphics object to the top-left frame, draws everything, and shifts it
        /// back at the end; an early return or exception in between would leave the transform
        /// offset for whatever draws next.
        /// </summary>
        protected override void DrawInternal(IGraphics g)
        {
            // Float division gives (-749.5, -615), so the literal coordinates below are frame
            // positions.
            g.TranslateTransform(-(BaseDimensions.Width / 2.0f), -(BaseDimensions.Height / 2.0f));

            // draw lines
            SchematicDrawingToolbox.Instance.DrawLine(g, 552, 193, 664, 193);
            // Horizontals at y 193 and 224 run from the rails at x 412 and 459 to the three-state
            // switch legs at 554/664 and 584/694; the matching verticals drop from them to y 303.
            SchematicDrawingToolbox.Instance.DrawLine(g, 412, 193, 554, 193);
            SchematicDrawingToolbox.Instance.DrawLine(g, 458, 224, 584, 224);
            SchematicDrawingToolbox.Instance.DrawLine(g, 585, 224, 694, 224);
            // Probe and probe GND rows stop at x 340, where short verticals join them to the rows
            // next to them.
            SchematicDrawingToolbox.Instance.DrawLine(g, 64, 445, 340, 445);
            SchematicDrawingToolbox.Instance.DrawLine(g, 64, 523, 340, 523);
            SchematicDrawingToolbox.Instance.DrawLine(g, 64, 682, 340, 682);
            // These four rows exist on every channel and run from the connectors at x 64 to x
            // 1264, just before the sideways arrow heads.
            SchematicDrawingToolbox.Instance.DrawLine(g, 64, 367, 1264, 367);
            SchematicDrawingToolbox.Instance.DrawLine(g, 64, 604, 1264, 604);
            SchematicDrawingToolbox.Instance.DrawLine(g, 64, 759, 1264, 759);
            SchematicDrawingToolbox.Instance.DrawLine(g, 64, 840, 1264, 840);

            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                // Full-width extra rows for channels 0 and 1, each starting at its connector on
                // the left.
                SchematicDrawingToolbox.Instance.DrawLine(g, 64, 918, 1264, 918);
                SchematicDrawingToolbox.Instance.DrawLine(g, 64, 996, 1264, 996);
                SchematicDrawingToolbox.Instance.DrawLine(g, 64, 1077, 1264, 1077);
                SchematicDrawingToolbox.Instance.DrawLine(g, 64, 1155, 1264, 1155);
            }
            else
            {
                // Without a connector on the left, row 996 starts at the x 412 rail and row 1077
                // at the x 899 vertical.
                SchematicDrawingToolbox.Instance.DrawLine(g, 412, 996, 1264, 996);
                SchematicDrawingToolbox.Instance.DrawLine(g, 899, 1077, 1264, 1077);
            }

            // These verticals join the probe rows to other rows: 367 to 445 (probe 1 to CAN high),
            // 682 to 761 (probe GND to VB-) and 523 to 602 (probe 2 to CAN low).
            SchematicDrawingToolbox.Instance.DrawLine(g, 340, 366, 340, 445);
            SchematicDrawingToolbox.Instance.DrawLine(g, 340, 682, 340, 761);
            SchematicDrawingToolbox.Instance.DrawLine(g, 340, 523, 340, 602);
            SchematicDrawingToolbox.Instance.DrawLine(g, 554, 193, 554, 303);
            SchematicDrawingToolbox.Instance.DrawLine(g, 569, 287, 569, 365);
            SchematicDrawingToolbox.Instance.DrawLine(g, 584, 224, 584, 303);
            SchematicDrawingToolbox.Instance.DrawLine(g, 664, 193, 664, 303);
            SchematicDrawingToolbox.Instance.DrawLine(g, 694, 224, 694, 303);
            SchematicDrawingToolbox.Instance.DrawLine(g, 679, 287, 679, 602);
            SchematicDrawingToolbox.Instance.DrawLine(g, 791, 145, 791, 366);
            SchematicDrawingToolbox.Instance.DrawLine(g, 899, 367, 899, 604);
            SchematicDrawingToolbox.Instance.DrawLine(g, 899, 760, 899, 1075);
            SchematicDrawingToolbox.Instance.DrawLine(g, 963, 367, 963, 604);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1033, 760, 1033, 839);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1075, 367, 1075, 604);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1183, 367, 1183, 604);
            // The x 412 rail runs from y 144 down to row 996, and the x 459 rail from y 144 down
            // to row 759, where it ends on a dot.
            SchematicDrawingToolbox.Instance.DrawLine(g, 412, 144, 412, 996);
            SchematicDrawingToolbox.Instance.DrawLine(g, 459, 144, 459, 760);
            SchematicDrawingToolbox.Instance.DrawLine(g, 838, 145, 838, 602);

            // Draw lines hop
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 459, 193);
            // Hops mark crossings that are not joined, here where the 193 line passes the 459 rail
            // and the 224 line passes the 554 and 664 legs.
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 554, 224);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 664, 224);

            // The x 412 rail hops over every row it passes between 367 and 918; it joins only at
            // 193 and, for channels 0 and 1, at 996.
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 367);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 604);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 759);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 840);

            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                // Row 918 is drawn only for channels 0 and 1, so its hop follows the same
                // condition.
                SchematicDrawingToolbox.Instance.DrawLineHop(g, 412, 918);
            }

            SchematicDrawingToolbox.Instance.DrawLineHop(g, 459, 367);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 459, 604);

            SchematicDrawingToolbox.Instance.DrawLineHop(g, 679, 367);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 838, 367);

            // The x 899 vertical, which runs from 760 to 1075, hops over rows 840, 918 (when
            // shown) and 996, and joins row 1077 only where that row is full width.
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 899, 840);

            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                SchematicDrawingToolbox.Instance.DrawLineHop(g, 899, 918);
            }

            SchematicDrawingToolbox.Instance.DrawLineHop(g, 899, 996);

            // draw connection dots
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 340, 759);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 340, 367);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 340, 604);
            // Dots mark real joins; each one matches a line end or a crossing above, e.g. (340,
            // 367) where the probe 1 vertical meets the CAN high row.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 412, 193);

            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                // Only channels 0 and 1 draw row 996 from the left, so only they show the rail
                // meeting it as a join; for other channels the row starts at x 412.
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 412, 996);
            }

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

            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                // For channels 2 and above, row 1077 starts at x 899, so the line simply ends
                // there and no dot is drawn.
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 899, 1077);
            }
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 899, 367);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 963, 367);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 963, 604);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1033, 759);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1033, 840);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1075, 604);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1075, 367);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1183, 604);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1183, 367);

            // draw texts
            SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.ECUVbatt, 412, 135);
            // Vertical texts at y 135 sit above the rail arrow heads at y 144, one per rail.
            SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.ECUGND, 458, 135);
            SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.BusBarA, 791, 135);
            SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.BusBarB, 838, 135);
            SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.ShortCircuit, 912, 564);
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse200mA, 282, 297, true);
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse200mA, 282, 538, true);
            SchematicDrawingToolbox.Instance.DrawText(g, "1.5kΩ", 282, 404, true);
            SchematicDrawingToolbox.Instance.DrawText(g, "1.5kΩ", 282, 482, true);
            SchematicDrawingToolbox.Instance.DrawText(g, "120Ω", 1001, 489, true);

            // The box spans x 1240 to 1480 and y 250 to 1180, inside the 1499 by 1230 frame, and
            // encloses the sideways arrow heads and the pin texts.
            g.DrawRectangle(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, new Rectangle(1240, 250, 240, 930));
            SchematicDrawingToolbox.Instance.DrawText(g, "CAN piggy / LINpiggy", 1362, 255, true);
            // Pin texts start at x 1280 and at y 16 above their row, e.g. 351 for row 367, so each
            // sits level with its arrow head.
            SchematicDrawingToolbox.Instance.DrawText(g, "pin 7\r\n(CAN high / LIN)", 1280, 351);
            SchematicDrawingToolbox.Instance.DrawText(g, "pin2\r\n(CAN low)", 1280, 588);
            SchematicDrawingToolbox.Instance.DrawText(g, "pin 3\r\n(GND)", 1280, 743);
            SchematicDrawingToolbox.Instance.DrawText(g, "pin 4", 1280, 824);

            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                SchematicDrawingToolbox.Instance.DrawText(g, "pin 5\r\n(shield)", 1280, 902);
            }

            // Pin 9 and pin 8 texts are drawn for every channel, matching the arrows that are
            // always added on rows 996 and 1077.
            SchematicDrawingToolbox.Instance.DrawText(g, "pin 9\r\n(V+)", 1280, 980);
            SchematicDrawingToolbox.Instance.DrawText(g, "pin 8", 1280, 1061);

            if (mChannelIndex == 0 || mChannelIndex == 1)
            {
                SchematicDrawingToolbox.Instance.DrawText(g, "pin 6", 1280, 1139);
            }

            // Reverses the shift at the start so the graphics object is left as it was received.
            g.TranslateTransform(BaseDimensions.Width / 2.0f, BaseDimensions.Height / 2.0f);
        }
    }
}
