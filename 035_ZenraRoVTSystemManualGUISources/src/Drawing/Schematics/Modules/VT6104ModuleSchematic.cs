/*
 * Builds and draws a fixed 1011 by 695 module diagram where four inputs (ECU Vbatt, ECU GND, bus
 * bar A and bus bar B) each turn down into their own horizontal rail. Sixteen vertical drops, in
 * four channels of four pins, then tap those rails. The constructor places the interactive labels,
 * connectors, one bus bar swap switch and the arrowheads. DrawInternal draws the wires, junction
 * dots, line hops and texts. Both use the same literal top-left style coordinates, because each
 * shifts by minus half the base size, and DrawInternal undoes its shift before returning.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    public class VT6104ModuleSchematic : Schematic
    {
        public VT6104ModuleSchematic(ModuleSchematicsConfig config) : base(config.ModuleInfo.Name)
        {
            // The base size drives both the child offset and the drawing translation, so changing
            // it moves children and wires together.
            BaseDimensions.Width = 1011;
            BaseDimensions.Height = 695;

            // Integer division gives an offset of -505, -347 here, while DrawInternal translates
            // by the float halves -505.5, -347.5.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // The labels are keyed "<module>::<terminal>" and sit at y 36, 99, 160 and 223, the
            // same rows as the four input wires drawn in DrawInternal.
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::ECUVbatt", 50, 36));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::ECUGND", 50, 99));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBa", 50, 160));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBb", 50, 223));

            // The connectors share the label positions, so each input shows both a connector
            // symbol and an interactive label.
            AddChild(new Connector(SchematicStrings.ECUVbatt, 50, 36, true));
            AddChild(new Connector(SchematicStrings.ECUGND, 50, 99, true));
            AddChild(new Connector(SchematicStrings.BusBarA, 50, 160, true));
            AddChild(new Connector(SchematicStrings.BusBarB, 50, 223, true));

            // The bus bar columns at x 141 and 189 are drawn with a break between y 296 and 357,
            // and this switch at 165, 326 sits in that break.
            AddInteractiveChild(new SwapSwitch("RelaySwapBusBarA", "RelaySwapBusBarB", 165, 326, 64, 74, config.OnlineStateProvider));

            // Each pin is 24 apart, and 39 more is added after each channel, so channels start 135
            // apart: 332, 356, 380, 404, then 467 and so on, matching the drops in DrawInternal.
            var n = 332;
            for (var x = 0; x < 4; x++)
            {
                for (var i = 0; i < 4; i++)
                {
                    // Arrowheads sit at y 630, the lower end of every vertical drop.
                    AddChild(new ArrowHead("AH", n, 630, 8, 12, true));

                    n = n + 24;
                }
                n = n + 39;
            }
        }

        protected override void DrawInternal(IGraphics g)
        {
            // Moves the origin to the top-left corner so the literal coordinates below apply; it
            // is reversed at the end.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

            #region multi used lines

            // Each input wire runs from x 55 to its own turning column: Vbatt 284, GND 237, bus
            // bar A 189, bus bar B 141.
            SchematicDrawingToolbox.Instance.DrawLine(g, 55, 36, 284, 36); // 0
            SchematicDrawingToolbox.Instance.DrawLine(g, 55, 99, 237, 99); // 1
            SchematicDrawingToolbox.Instance.DrawLine(g, 55, 160, 189, 160); // 2
            SchematicDrawingToolbox.Instance.DrawLine(g, 55, 223, 141, 223); // 3
            // Each rail starts at its input's column and runs to x 979.
            SchematicDrawingToolbox.Instance.DrawLine(g, 284, 367, 979, 367); // 4
            SchematicDrawingToolbox.Instance.DrawLine(g, 237, 415, 979, 415); // 5
            SchematicDrawingToolbox.Instance.DrawLine(g, 189, 462, 979, 462); // 6
            SchematicDrawingToolbox.Instance.DrawLine(g, 141, 509, 979, 509); // 7
            // These verticals join each input wire down to its rail, with the bus bar columns
            // split around the swap switch.
            SchematicDrawingToolbox.Instance.DrawLine(g, 141, 357, 141, 509); // 8
            SchematicDrawingToolbox.Instance.DrawLine(g, 141, 223, 141, 296); // 9
            SchematicDrawingToolbox.Instance.DrawLine(g, 189, 160, 189, 296); // 10
            SchematicDrawingToolbox.Instance.DrawLine(g, 189, 357, 189, 462); // 11
            SchematicDrawingToolbox.Instance.DrawLine(g, 237, 99, 237, 415); // 12
            SchematicDrawingToolbox.Instance.DrawLine(g, 284, 36, 284, 367); // 13
            // Pin k of every channel starts at rail k (y 366, 414, 461 or 509) and ends at 630,
            // giving a staircase per channel.
            SchematicDrawingToolbox.Instance.DrawLine(g, 332, 366, 332, 630); // 14
            SchematicDrawingToolbox.Instance.DrawLine(g, 356, 414, 356, 630); // 15
            SchematicDrawingToolbox.Instance.DrawLine(g, 380, 461, 380, 630); // 16
            SchematicDrawingToolbox.Instance.DrawLine(g, 404, 509, 404, 630); // 17
            SchematicDrawingToolbox.Instance.DrawLine(g, 467, 366, 467, 630); // 18
            SchematicDrawingToolbox.Instance.DrawLine(g, 491, 414, 491, 630); // 19
            SchematicDrawingToolbox.Instance.DrawLine(g, 515, 461, 515, 630); // 20
            SchematicDrawingToolbox.Instance.DrawLine(g, 539, 509, 539, 630); // 21
            SchematicDrawingToolbox.Instance.DrawLine(g, 602, 366, 602, 630); // 22
            SchematicDrawingToolbox.Instance.DrawLine(g, 626, 414, 626, 630); // 23
            SchematicDrawingToolbox.Instance.DrawLine(g, 650, 461, 650, 630); // 24
            SchematicDrawingToolbox.Instance.DrawLine(g, 674, 509, 674, 630); // 25
            SchematicDrawingToolbox.Instance.DrawLine(g, 737, 366, 737, 630); // 26
            SchematicDrawingToolbox.Instance.DrawLine(g, 761, 414, 761, 630); // 27
            SchematicDrawingToolbox.Instance.DrawLine(g, 785, 461, 785, 630); // 28
            SchematicDrawingToolbox.Instance.DrawLine(g, 809, 509, 809, 630); // 29

            // Rebuilds the constructor's x sequence. The dot at 368 + i*47 (368, 415, 462, 509)
            // marks where pin i joins rail i.
            var n = 332;
            for (var x = 0; x < 4; x++)
            {
                for (var i = 0; i < 4; i++)
                {
                    SchematicDrawingToolbox.Instance.DrawConnectionDot(g, n, 368 + i * 47);
                    // Pin i crosses the 3 - i rails below its own. Pin 0 hops at 415, 462 and 509,
                    // and pin 3 has no hops.
                    for (int t = 3 - i, y = 0; y < t; y++)
                    {
                        SchematicDrawingToolbox.Instance.DrawLineHop(g, n, 368 + (i + 1) * 47 + y * 47);
                    }
                    n = n + 24;
                }
                // After the inner loop, n is 96 past the channel start, so n - 60 is the start
                // plus 36. Channel 1 therefore gets x 428 - 60 = 368.
                SchematicDrawingToolbox.Instance.DrawText(g, string.Format(SchematicStrings.Channel, x + 1), n - 60, 643);

                n = n + 39;
            }
            // The rail names sit at the right end, just above rails 367, 415, 462 and 509.
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.ECUVbatt, 910, 340);
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.ECUGND, 910, 387);
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.BusBarA, 910, 434);
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.BusBarB, 910, 481);

            #endregion

            // Restores the translation so drawing that follows on the same graphics object is not
            // shifted.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
    }
}
