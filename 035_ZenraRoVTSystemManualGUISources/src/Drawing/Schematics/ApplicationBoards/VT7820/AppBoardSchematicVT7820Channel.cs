/*
 * Builds the interactive schematic for one VT7820 channel: a 600 by 460 drawing with two ECU
 * connectors on the left, current and voltage connectors on the right, a short relay between the
 * two lines, and a break relay and read-only switch on each line. The constructor places every
 * child in a top-left-origin space and shifts it by half the size, so the schematic is centred on
 * its position. DrawInternal applies the same shift to the static wiring, and Schematic.Draw
 * renders the children after it.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using Color = System.Drawing.Color;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.ApplicationBoards.VT7820
{
    public class AppBoardSchematicVT7820Channel : Schematic
    {
        public AppBoardSchematicVT7820Channel(ChannelSchematicsConfig cfg) :
            base(cfg.ChannelName, 0, 0)
        {
            BaseDimensions.Width = 600;
            BaseDimensions.Height = 460;
            // Children are given coordinates from the top-left corner of the 600 by 460 area, and
            // this offset of (-300, -230) recentres them so they line up with the wiring, which
            // DrawInternal shifts by the same amount.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
            // Each channel owns two consecutive pin numbers: channel index 0 gives A_1 and A_2,
            // and index 2 gives A_5 and A_6.
            var baseIndex = 1 + cfg.ChannelIndex * 2;
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::A_" + baseIndex, 50, 100));
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::A_" + (baseIndex + 1), 50, 360));
            AddChild(new Connector("ECU+", 50, 100));
            AddChild(new Connector("ECU-", 50, 360));
            AddChild(new Connector("Current+", 500, 76));
            AddChild(new Connector("Voltage+", 500, 124));
            AddChild(new Connector("Current-", 500, 336));
            AddChild(new Connector("Voltage-", 500, 384));
            AddInteractiveChild(new Relay("RelayShort", 160, 230, 38, 40, cfg.OnlineStateProvider));
            var relayBreak = new SidewaysRelay("RelayBreak", 260, 100, 38, 40, cfg.OnlineStateProvider, false, true);
            AddInteractiveChild(relayBreak);
            // The lower break relay has the same name and is given the upper relay instance
            // instead of a state provider, so the two form one drawn pair.
            AddInteractiveChild(new SidewaysGhostRelay("RelayBreak", 260, 360, 38, 40, relayBreak));
            // Both switches carry the same name and are marked read-only.
            AddInteractiveChild(new SidewaysTwoStateSwitch2("RelaySwitch", 400, 100, 66, 50, cfg.OnlineStateProvider, true)
            { ReadOnly = true });
            AddInteractiveChild(new SidewaysTwoStateSwitch2("RelaySwitch", 400, 360, 66, 50, cfg.OnlineStateProvider, true)
            { ReadOnly = true });
        }
        protected override void DrawInternal(IGraphics g)
        {
            // The wiring coordinates run from 0 to 600 and 0 to 460, so the origin is moved to the
            // top-left corner first.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
            // Draws the two horizontal ECU lines, the vertical short branch at x=160 with its
            // dots, the sense leads from x=420 to 500, and dashed links at x=260 and x=400 joining
            // each upper relay or switch to its lower twin.
            GeneratedDrawingCode(g);
            // The translation is undone because g is shared: Schematic.Draw renders the children
            // right after this, and they already carry their own offset from SetAddChildOffset.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
        // ### Source Code: Drawing Schematic VT7820 Channel

        // 600 Width x 460 Height
        // ReSharper disable once InconsistentNaming
        private static void GeneratedDrawingCode(IGraphics g)
        {
            // Line #0
            SchematicDrawingToolbox.Instance.DrawLine(g, 50, 100, 380, 100);
            // Line #1
            SchematicDrawingToolbox.Instance.DrawLine(g, 50, 360, 380, 360);
            // Line #2
            SchematicDrawingToolbox.Instance.DrawLine(g, 160, 100, 160, 360);
            // Dot #3
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 160, 100);
            // Dot #4
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 160, 360);
            // Line #5
            SchematicDrawingToolbox.Instance.DrawLine(g, 420, 76, 500, 76);
            // Line #6
            SchematicDrawingToolbox.Instance.DrawLine(g, 420, 124, 500, 124);
            // Line #7
            SchematicDrawingToolbox.Instance.DrawLine(g, 420, 336, 500, 336);
            // Line #8
            SchematicDrawingToolbox.Instance.DrawLine(g, 420, 384, 500, 384);
            // Line #9
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.DashedSchematicLinePen, 260, 130, 260, 330);
            // Line #10
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.DashedSchematicLinePen, 400, 130, 400, 330);
        }

        // ### End: Drawing Schematic VT7820 Channel
    }
}
