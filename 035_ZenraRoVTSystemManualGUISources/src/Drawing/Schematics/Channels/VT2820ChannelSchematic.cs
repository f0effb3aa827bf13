/*
 * Builds one VT2820 channel schematic in one of two layouts chosen by channel index. Indexes 0 to
 * 11 get a 320×455 drawing with connectors a and b, a series relay, and two relays feeding bus
 * bars A and B. Every higher index gets a 225×300 drawing with connectors a, b and c and one
 * flipped switch. The constructor adds the child parts, and DrawInternal draws the wires and
 * captions in the same top-left coordinates.
 */
using System.Globalization;

using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    public class VT2820ChannelSchematic : Schematic
    {
        #region constructors
        public VT2820ChannelSchematic(ChannelSchematicsConfig cfg)
            : base(cfg.ChannelName, 0, 0)
        {
            mChannelIndex = cfg.ChannelIndex;
            // The cut-off of 12 must match the tests in DrawInternal, or the drawn wires and the
            // child parts would come from different layouts.
            if (mChannelIndex < 12)
            {
                BaseDimensions.Width = 320;
                BaseDimensions.Height = 455;
            }
            else
            {
                BaseDimensions.Width = 225;
                BaseDimensions.Height = 300;
            }

            // This runs after the size is set because the offset is half of it. Children are then
            // placed by top-left coordinates: a connector at (24, 281) in the large layout ends up
            // at (24−160, 281−227) from the centre.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            if (mChannelIndex < 12)
            {
                // Channel numbers in label names are one-based and culture-independent, so index 0
                // gives names ending in "VT2820a_1" and "VT2820b_1".
                string tChNr = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);

                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VT2820a_" + tChNr, 24, 281));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VT2820b_" + tChNr, 24, 407));
                AddChild(new Connector("a", 24, 281));
                AddChild(new Connector("b", 24, 407));

                AddChild(new ArrowHead("AH", 278, 122, 8, 12));
                AddChild(new ArrowHead("AH", 340, 122, 8, 12));

                // Only the relays get the online state provider; the connectors, arrowheads and
                // fuse are passive.
                AddInteractiveChild(new Relay("Relay", 222, 340, 38, 40, cfg.OnlineStateProvider));
                AddInteractiveChild(new Relay("RelayBusBarA", 278, 200, 38, 40, cfg.OnlineStateProvider));
                AddInteractiveChild(new Relay("RelayBusBarB", 340, 200, 38, 40, cfg.OnlineStateProvider));
                AddChild(new Fuse("Fuse", 110, 281, 40, 18));
            }
            else
            {
                string tChNr = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VT2820a_" + tChNr, 24, 74));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VT2820b_" + tChNr, 24, 203));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VT2820c_" + tChNr, 24, 259));
                AddChild(new Connector("a", 24, 74));
                AddChild(new Connector("b", 24, 203));
                AddChild(new Connector("c", 24, 259));

                // The small layout has this single switch in place of the three relays.
                AddInteractiveChild(new FlippedTwoStateSwitch("Relay", 240, 136, 40, 60, cfg.OnlineStateProvider));

                AddChild(new Fuse("Fuse", 108, 74, 40, 18));
            }
        }

        #endregion
        #region schematic drawing

        protected override void DrawInternal(IGraphics g)
        {
            // Moves the origin to the top-left corner, so the literal coordinates below share the
            // space the children were placed in.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
            if (mChannelIndex < 12)
            {
                // Connector a's wire runs across to bus bar B at x 340. Dots mark where it
                // branches down to the series relay at x 222 and up bus bar A at x 278.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 24, 281, 340, 281);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 24, 407, 222, 407);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 222, 281, 222, 407);
                // The bus bar verticals rise to y 122, where the arrowheads from the constructor
                // sit.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 278, 122, 278, 281);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 340, 122, 340, 281);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 222, 281);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 278, 281);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextV(g, SchematicStrings.BusBarA, 278,
                    116);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawTextV(g, SchematicStrings.BusBarB, 340,
                    116);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Polyfuse7A, 110,
                    216, true);
            }
            else
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 24, 74, 240, 74);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 24, 203, 225, 203);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 24, 259, 255, 259);
                // These verticals join the b and c wires to the switch at x 225 and 255, and the a
                // wire drops at x 240.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 225, 156, 225, 203);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 255, 156, 255, 259);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 240, 74, 240, 122);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Polyfuse7A, 108,
                    7, true);
            }
            // Reverses the first translation so the caller's transform ends as it began; without
            // it, later drawing would be shifted by half the size.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
        #endregion

        /// <summary>
        /// Set once in the constructor and read on every repaint to pick the same layout again.
        /// </summary>
        private readonly int mChannelIndex;
    }
}
