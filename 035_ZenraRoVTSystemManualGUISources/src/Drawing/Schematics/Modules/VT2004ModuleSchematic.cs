/*
 * Builds and draws the VT2004 module schematic. The constructor sets a 1057 by 743 base size and
 * registers the labels, connectors, relay-bound bus bar texts, two swap switches and sixteen
 * arrowheads. DrawInternal then paints the fixed wiring around those children. Both methods use
 * top-left pixel coordinates, shifted by half the size: the children through SetAddChildOffset and
 * the drawing through a matching TranslateTransform. The wiring takes four bus bars from the left
 * connectors down and across to the right, with four channels of four relay taps. The relay x
 * positions are computed the same way in both methods, so a layout change must be made in both.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    /// <summary>
    /// Schematic of the VT2004.
    /// </summary>
    public class VT2004ModuleSchematic : Schematic
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="config">Config to create the schematic with.</param>
        public VT2004ModuleSchematic(ModuleSchematicsConfig config)
            : base(config.ModuleInfo.Name, 0, 0)
        {
            // The base size must be set first, because the child offset below is derived from it.
            BaseDimensions.Width = 1057;
            BaseDimensions.Height = 743;

            /// Recompute from left-top screen coords to global coords.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            /// Set up left bar labels.

            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB1a", 49, 33, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB1b", 49, 111, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB2a", 49, 189, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB2b", 49, 270, false, 30, null));

            /// Set up connectors.

            AddChild(new Connector("bus bar 1a", 41, 33, true));
            AddChild(new Connector("bus bar 1b", 41, 111, true));
            AddChild(new Connector("bus bar 2a", 41, 189, true));
            AddChild(new Connector("bus bar 2b", 41, 270, true));

            // Each text is bound to a system variable named from the module name and a relay, and
            // is given its own bus bar label followed by its swap partner's label. These relay
            // names match the ones used by the two SwapSwitch pairs below.
            AddChild(new BusBarText(
                "VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar1A",
                967, 386,
                SchematicStrings.BusBar1A, SchematicStrings.BusBar1B,
                config.SysvarProvider, true));
            AddChild(new BusBarText(
                "VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar1B",
                967, 434,
                SchematicStrings.BusBar1B, SchematicStrings.BusBar1A,
                config.SysvarProvider, true));
            AddChild(new BusBarText(
                "VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar2A",
                967, 482,
                SchematicStrings.BusBar2A, SchematicStrings.BusBar2B,
                config.SysvarProvider, true));
            AddChild(new BusBarText(
                "VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar2B",
                967, 530,
                SchematicStrings.BusBar2B, SchematicStrings.BusBar2A,
                config.SysvarProvider, true));

            /// Switches

            AddInteractiveChild(new SwapSwitch("RelaySwapBusBar2A", "RelaySwapBusBar2B", 182, 333, 64, 74, config.OnlineStateProvider));
            AddInteractiveChild(new SwapSwitch("RelaySwapBusBar1A", "RelaySwapBusBar1B", 293, 333, 64, 74, config.OnlineStateProvider));

            // The arrowheads mark the foot of the sixteen channel lines at y 678, just above where
            // those lines end at 680. The x step is 24 within a channel and 4*24+39 = 135 between
            // channel starts, giving 387, 522, 657 and 792, the same values DrawInternal draws at.
            int relayX = 387;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    AddChild(new ArrowHead("AH", relayX, 678, 8, 12, true));

                    relayX += 24;
                }

                relayX += 39;
            }
        }

        /// <summary>
        /// Draw the whole schematic.
        /// </summary>
        /// <param name="g">Drawing context.</param>
        protected override void DrawInternal(IGraphics g)
        {
            // Moves the origin to the top left so that the hard-coded coordinates line up with the
            // children placed through the add-child offset.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

            /// training straight lines.

            SchematicDrawingToolbox.Instance.DrawLine(g, 317, 34, 49, 34);
            SchematicDrawingToolbox.Instance.DrawLine(g, 269, 113, 49, 113);
            SchematicDrawingToolbox.Instance.DrawLine(g, 206, 192, 48, 192);
            SchematicDrawingToolbox.Instance.DrawLine(g, 158, 272, 48, 272);

            /// Long crossing training lines.

            SchematicDrawingToolbox.Instance.DrawLine(g, 317, 415, 1035, 415);
            SchematicDrawingToolbox.Instance.DrawLine(g, 269, 462, 1035, 462);
            SchematicDrawingToolbox.Instance.DrawLine(g, 206, 509, 1034, 509);
            SchematicDrawingToolbox.Instance.DrawLine(g, 158, 556, 1034, 556);


            /// vertical and diagonal parts.

            SchematicDrawingToolbox.Instance.DrawLine(g, 158, 272, 158, 556);
            SchematicDrawingToolbox.Instance.DrawLine(g, 206, 193, 206, 509);
            SchematicDrawingToolbox.Instance.DrawLine(g, 269, 113, 269, 462);
            SchematicDrawingToolbox.Instance.DrawLine(g, 317, 34, 317, 415);

            /// Channel Lines.

            /// Row 1 vertical Top Elements.
            SchematicDrawingToolbox.Instance.DrawLine(g, 387, 680, 387, 414);
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 680, 411, 461);
            SchematicDrawingToolbox.Instance.DrawLine(g, 435, 680, 435, 508);
            SchematicDrawingToolbox.Instance.DrawLine(g, 459, 680, 459, 556);

            /// Row 2 vertical Top Elements.
            SchematicDrawingToolbox.Instance.DrawLine(g, 522, 680, 522, 414);
            SchematicDrawingToolbox.Instance.DrawLine(g, 546, 680, 546, 461);
            SchematicDrawingToolbox.Instance.DrawLine(g, 570, 680, 570, 508);
            SchematicDrawingToolbox.Instance.DrawLine(g, 594, 680, 594, 556);

            /// Row 3 vertical Top Elements.
            SchematicDrawingToolbox.Instance.DrawLine(g, 657, 680, 657, 414);
            SchematicDrawingToolbox.Instance.DrawLine(g, 681, 680, 681, 461);
            SchematicDrawingToolbox.Instance.DrawLine(g, 705, 680, 705, 508);
            SchematicDrawingToolbox.Instance.DrawLine(g, 729, 680, 729, 556);

            /// Row 4 vertical Top Elements.
            SchematicDrawingToolbox.Instance.DrawLine(g, 792, 680, 792, 414);
            SchematicDrawingToolbox.Instance.DrawLine(g, 816, 680, 816, 461);
            SchematicDrawingToolbox.Instance.DrawLine(g, 840, 680, 840, 508);
            SchematicDrawingToolbox.Instance.DrawLine(g, 864, 680, 864, 556);

            /// relay marks and line hops below them.

            int relayX = 387;

            for (int i = 0; i < 4; i++)
            {

                for (int j = 0; j < 4; j++)
                {
                    // Relay j of a channel connects to bus bar j, so its dot sits at 415 + j*47.
                    SchematicDrawingToolbox.Instance.DrawConnectionDot(g, relayX, 415 + j * 47);

                    // Below its dot the channel line still crosses the 3 - j lower bus bars, and
                    // each crossing gets a hop. For j = 0 the hops fall at 462, 509 and 556; for j
                    // = 3 there are none.
                    for (int k = 3 - j, z = 0; z < k; z++)
                    {
                        SchematicDrawingToolbox.Instance.DrawLineHop(g, relayX, 415 + (j + 1) * 47 + z * 47);
                    }

                    relayX += 24;
                }

                /// text below them.
                SchematicDrawingToolbox.Instance.DrawText(g, "channel " + (i + 1).ToString(CultureInfo.InvariantCulture), relayX - 60, 690, true);
                relayX += 39;
            }

            // Undoes the initial translation so that later drawing on the same context is not
            // shifted.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
    }
}
