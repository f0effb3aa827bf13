/*
 * Builds the schematic of one channel in a fixed 720 by 490 layout. The constructor places labels,
 * connectors, arrow heads, relays and bus-bar texts at fixed coordinates, and DrawInternal draws
 * the wires, connection dots and captions that join them. Both use top-left coordinates: children
 * through SetAddChildOffset, drawing through TranslateTransform. The channel index picks connector
 * pin names by parity, and below 3 it adds a resistor relay and its drawn symbol, so both methods
 * must test it the same way.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    public class VT6306ChannelSchematic : Schematic
    {
        /// <summary>
        /// Zero-based channel index from the config, kept so DrawInternal can repeat the
        /// constructor's resistor test.
        /// </summary>
        private readonly int mChannelIndex;

        #region ctors

        public VT6306ChannelSchematic(ChannelSchematicsConfig cfg): base(cfg.ChannelName, 0, 0)
        {
            BaseDimensions.Width = 720;
            BaseDimensions.Height = 490;

            mChannelIndex = cfg.ChannelIndex;
            // Must follow the size assignment because it reads it: integer halves give an offset
            // of (-360, -245), so children use the same top-left coordinates that DrawInternal
            // uses after its own translation.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
            // Turns the zero-based index into a one-based number with invariant formatting, so
            // index 0 yields the labels "P1" and "N1".
            var channelNo = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);

            // Labels
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::P" + channelNo, 60, 255, false));
            // The labels and connectors sit at y 255 and y 432, the rows of the p and n wires
            // drawn in DrawInternal.
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::N" + channelNo, 60, 432, false));

            // Connectors
            var connectorPos1 = mChannelIndex % 2 == 1 ? "Pin 1" : "Pin 4";
            // Odd indices get Pin 1 and Pin 2, even indices get Pin 4 and Pin 5. Index 0 gives Pin
            // 4 and Pin 5, and index 1 gives Pin 1 and Pin 2.
            var connectorNeg1 = mChannelIndex % 2 == 1 ? "Pin 2" : "Pin 5";            
            this.AddChild(new Connector(connectorPos1, 60, 255, true));
            this.AddChild(new Connector(connectorNeg1, 60, 432, true));

            //Arrow heads
            this.AddChild(new ArrowHead("AH", 160, 127, 8, 12, false));
            // Arrow heads at y 127 cap the four vertical wires, which end at y 128.
            this.AddChild(new ArrowHead("AH", 203, 127, 8, 12, false));
            this.AddChild(new ArrowHead("AH", 245, 127, 8, 12, false));
            this.AddChild(new ArrowHead("AH", 288, 127, 8, 12, false));
            //Relays
            AddInteractiveChild(new Relay("RelayPlusToVBattGnd", 160, 188, 38, 40, cfg.OnlineStateProvider, false));
            // The relay x positions 160, 203, 245 and 288 match the vertical wires drawn in
            // DrawInternal.
            AddInteractiveChild(new Relay("RelayMinusToVBattGnd", 203, 188, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayPlusToBusBar", 245, 188, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayMinusToBusBar", 288, 188, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayShortCircuit", 370, 343, 38, 40, cfg.OnlineStateProvider, false));
            // Both sideways relays sit on the p and n rows at x 588, between the connectors and
            // the box drawn at x 679.
            AddInteractiveChild(new SidewaysRelayInverted("RelayOpenPlus", 588, 255, 40, 38, cfg.OnlineStateProvider, false, true));
            AddInteractiveChild(new SidewaysRelayInverted("RelayOpenMinus", 588, 432, 40, 38, cfg.OnlineStateProvider, false, true));

            // Only indices 0 to 2 get this relay. DrawInternal draws the matching resistor wiring
            // under the same test, so changing one test without the other leaves a relay without
            // wires, or wires without a relay.
            if (mChannelIndex < 3)
            {
               AddInteractiveChild(new Relay("RelayResistor", 483, 300, 38, 40, cfg.OnlineStateProvider, false));
            }
            // Each text is tied to a system variable path built from the module name. Each pair of
            // columns gets the same two strings in opposite order: A/B at x 246 and 288, Vbatt/GND
            // at x 161 and 203.
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBarA", 246, 108, SchematicStrings.BusBarA, SchematicStrings.BusBarB, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBarB", 288, 108, SchematicStrings.BusBarB, SchematicStrings.BusBarA, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapVBatt", 161, 108, SchematicStrings.ECUVbatt, SchematicStrings.ECUGND, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapGnd", 203, 108, SchematicStrings.ECUGND, SchematicStrings.ECUVbatt, cfg.SysvarProvider, false));
        }
        #endregion

        protected override void DrawInternal(IGraphics g)
        {
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

            SchematicDrawingToolbox.Instance.DrawRect(g, 679, 243, 51, 200);
            SchematicDrawingToolbox.Instance.DrawText(g, "p", 649, 254);
            SchematicDrawingToolbox.Instance.DrawText(g, "n", 650, 430);
            // The p wire is split at 281 to 295, and hops at x 288 and x 203 mark where the 203
            // and 288 columns cross it without joining. Those two columns run on to the n wire.
            SchematicDrawingToolbox.Instance.DrawLine(g, 679,255, 295, 255);
            SchematicDrawingToolbox.Instance.DrawLine(g, 281, 255, 58, 255);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 288, 255);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 203, 255);
            SchematicDrawingToolbox.Instance.DrawLine(g, 679, 432, 58, 432);
            // The short-circuit branch joins p and n at x 370, through the relay placed at (370,
            // 343).
            SchematicDrawingToolbox.Instance.DrawLine(g, 370, 431, 370, 255);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 370, 255);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 370, 431);
            SchematicDrawingToolbox.Instance.DrawLine(g, 203, 431, 203, 128);
            SchematicDrawingToolbox.Instance.DrawLine(g, 160, 255, 160, 128);
            SchematicDrawingToolbox.Instance.DrawLine(g, 245, 255, 245, 128);
            SchematicDrawingToolbox.Instance.DrawLine(g, 288, 431, 288, 128);
            // Dots mark real joins: columns 160 and 245 end on the p wire, and columns 203 and 288
            // end on the n wire.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 160, 255);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 245, 255);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 203, 431);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 288, 431);
            SchematicDrawingToolbox.Instance.DrawTextV(g, "short circuit", 402, 401);
            SchematicDrawingToolbox.Instance.DrawTextV(g, "TJA1101", 703, 384);
            // The same test as in the constructor, so the resistor is drawn only where its relay
            // exists.
            if (mChannelIndex < 3)
            {
                SchematicDrawingToolbox.Instance.DrawLine(g, 475, 383, 475, 341);
                SchematicDrawingToolbox.Instance.DrawLine(g, 475, 341, 492, 341);
                SchematicDrawingToolbox.Instance.DrawLine(g, 492, 341, 492, 383);
                SchematicDrawingToolbox.Instance.DrawLine(g, 492, 383, 475, 383);
                SchematicDrawingToolbox.Instance.DrawLine(g, 475, 383, 475, 383);
                SchematicDrawingToolbox.Instance.DrawLine(g, 465, 380, 499, 346);
                SchematicDrawingToolbox.Instance.DrawLine(g, 499, 346, 500, 347);
                SchematicDrawingToolbox.Instance.DrawLine(g, 500, 347, 501, 344);
                SchematicDrawingToolbox.Instance.DrawLine(g, 501, 344, 498, 345);
                SchematicDrawingToolbox.Instance.DrawLine(g, 498, 345, 499, 346);
                SchematicDrawingToolbox.Instance.DrawLine(g, 499, 346, 465, 380);
                SchematicDrawingToolbox.Instance.DrawLine(g, 465, 380, 465, 380);
                SchematicDrawingToolbox.Instance.DrawLine(g, 465, 380, 499, 346);
                SchematicDrawingToolbox.Instance.DrawLine(g, 499, 346, 500, 347);
                SchematicDrawingToolbox.Instance.DrawLine(g, 500, 347, 501, 344);
                SchematicDrawingToolbox.Instance.DrawLine(g, 501, 344, 498, 345);
                SchematicDrawingToolbox.Instance.DrawLine(g, 498, 345, 499, 346);
                // The resistor ties p and n together at x 483, the same x as the RelayResistor
                // child.
                SchematicDrawingToolbox.Instance.DrawLine(g, 483, 341, 483, 255);
                SchematicDrawingToolbox.Instance.DrawLine(g, 483, 431, 483, 383);
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 483, 255);
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 483, 431);
                SchematicDrawingToolbox.Instance.DrawText(g, "R", 498, 348);
            }
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
    }
}
