/*
 * Draws the same 1011 by 695 four-input, four-rail layout, but shows only two channel groups of
 * four drops, labelled 1 and 6, with "..." between them. A second swap switch is added for Vbatt
 * and GND. The rail names are BusBarText children tied to relay system variables instead of fixed
 * text. The constructor and DrawInternal shift coordinates by half the base size in the same way,
 * and DrawInternal undoes its shift before returning.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    public class VT6306ModuleSchematic : Schematic
    {
        public VT6306ModuleSchematic(ModuleSchematicsConfig config) : base(config.ModuleInfo.Name)
        {
            BaseDimensions.Width = 1011;
            BaseDimensions.Height = 695;

            // Integer halves give -505, -347, while DrawInternal translates by -505.5, -347.5.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height /2);

            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::ECUVbatt", 50, 36));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::ECUGND", 50, 99));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBa", 50, 160));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBb", 50, 223));

            AddChild(new Connector(SchematicStrings.ECUVbatt, 50, 36, true));
            AddChild(new Connector(SchematicStrings.ECUGND, 50, 99, true));
            AddChild(new Connector(SchematicStrings.BusBarA, 50, 160, true));
            AddChild(new Connector(SchematicStrings.BusBarB, 50, 223, true));

            AddInteractiveChild(new SwapSwitch("RelaySwapBusBarA", "RelaySwapBusBarB", 165, 326, 64, 74, config.OnlineStateProvider));
            // This switch sits at x 260, between the GND and Vbatt columns at x 237 and 284.
            AddInteractiveChild(new SwapSwitch("RelaySwapVBatt", "RelaySwapGnd", 260, 216, 64, 74, config.OnlineStateProvider));
            // The gap after each group is 239 instead of 39, so the second group starts 96 + 239 =
            // 335 later: 332–404, then 667, 691, 715 and 739.
            int n = 332;
            for (var x = 0; x < 2; x++)
            {
                for (var i = 0; i < 4; i++)
                {
                    AddChild(new ArrowHead("AH", n, 630, 8, 12, true));

                    n = n + 24;
                }
                n = n + 239;
            }
            // Each name is built on the "VTS::<module>::<relay>" variable and placed at the same
            // spot as the fixed rail texts of VT6104. Each is given its own name, its swap
            // partner's name and the sysvar provider.
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBarA", 910, 434, SchematicStrings.BusBarA, SchematicStrings.BusBarB, config.SysvarProvider, true));
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBarB", 910, 481, SchematicStrings.BusBarB, SchematicStrings.BusBarA, config.SysvarProvider, true));
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapVBatt", 910, 340, SchematicStrings.ECUVbatt, SchematicStrings.ECUGND, config.SysvarProvider, true));
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapGnd", 910, 387, SchematicStrings.ECUGND, SchematicStrings.ECUVbatt, config.SysvarProvider, true));
        }

        protected override void DrawInternal(IGraphics g)
        {
            // Moves the origin to the top-left corner for the literal coordinates below; it is
            // reversed at the end.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

            #region multi used lines

            SchematicDrawingToolbox.Instance.DrawLine(g, 55, 36, 284, 36); // 0
            SchematicDrawingToolbox.Instance.DrawLine(g, 55, 99, 237, 99); // 1
            SchematicDrawingToolbox.Instance.DrawLine(g, 55, 160, 189, 160); // 2
            SchematicDrawingToolbox.Instance.DrawLine(g, 55, 223, 141, 223); // 3
            SchematicDrawingToolbox.Instance.DrawLine(g, 284, 367, 979, 367); // 4
            SchematicDrawingToolbox.Instance.DrawLine(g, 237, 415, 979, 415); // 5
            SchematicDrawingToolbox.Instance.DrawLine(g, 189, 462, 979, 462); // 6
            SchematicDrawingToolbox.Instance.DrawLine(g, 141, 509, 979, 509); // 7
            SchematicDrawingToolbox.Instance.DrawLine(g, 141, 357, 141, 509); // 8
            SchematicDrawingToolbox.Instance.DrawLine(g, 141, 223, 141, 296); // 9
            SchematicDrawingToolbox.Instance.DrawLine(g, 189, 160, 189, 296); // 10
            SchematicDrawingToolbox.Instance.DrawLine(g, 189, 357, 189, 462); // 11
            SchematicDrawingToolbox.Instance.DrawLine(g, 237, 99, 237, 415); // 12
            SchematicDrawingToolbox.Instance.DrawLine(g, 284, 36, 284, 367); // 13
            // These are the first group's drops; the loop below also draws a drop for every pin,
            // including these four.
            SchematicDrawingToolbox.Instance.DrawLine(g, 332, 366, 332, 630); // 14
            SchematicDrawingToolbox.Instance.DrawLine(g, 356, 414, 356, 630); // 15
            SchematicDrawingToolbox.Instance.DrawLine(g, 380, 461, 380, 630); // 16
            SchematicDrawingToolbox.Instance.DrawLine(g, 404, 509, 404, 630); // 17

            // Rebuilds the constructor's x sequence, so dots, drops and hops line up with the
            // arrowheads.
            int n = 332;
            for (int x = 0; x < 2; x++)
            {
                for (var i = 0; i < 4; i++)
                {
                    SchematicDrawingToolbox.Instance.DrawConnectionDot(g, n, 368+i*47);
                    // This draws each drop from its dot on rail i down to 630, and it is the only
                    // source of the second group's drops.
                    SchematicDrawingToolbox.Instance.DrawLine(g, n, 368 + i * 47, n, 630);
                    // Pin i crosses the 3 - i rails below its own, so pin 0 gets three hops and
                    // pin 3 gets none.
                    for (int t = 3 - i, y = 0; y < t; y++)
                    {
                        SchematicDrawingToolbox.Instance.DrawLineHop(g, n, 368 + (i + 1) * 47 + y * 47);
                    }
                    n = n + 24;
                }
                // The number x*5 + 1 gives channels 1 and 6. At n - 60 this places them at x 368
                // and 763 - 60 = 703.
                SchematicDrawingToolbox.Instance.DrawText(g, string.Format(SchematicStrings.Channel, x * 5 + 1), n - 60, 643);

                n = n + 239;
            }

            // The "..." sits at x 530 on the label row, between the first group ending at 404 and
            // the second starting at 667.
            SchematicDrawingToolbox.Instance.DrawText(g, "...", 530, 643);

            #endregion

            // Restores the translation so later drawing on the same graphics object is not
            // shifted.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
    }
}
