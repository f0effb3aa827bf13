/*
 * Builds and paints the schematic of one module: two bus bars, each entering through a fuse, feed
 * paired channel wires that end in arrowheads. The constructor sets a 720 by 500 frame and adds
 * the labels, connectors, fuses and arrowheads as child objects. DrawInternal paints the wiring
 * between them with the shared SchematicDrawingToolbox, so its active or inactive pen selection
 * decides the colours. Both parts use the same top-left-origin coordinates, so a child and the
 * wire that meets it share numbers, e.g. connector and bus bar a at (36, 74).
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    /// <summary>
    /// Represents the schematic of the VT2820 module.
    /// </summary>
    public class VT2820ModuleSchematic : Schematic
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VT2820ModuleSchematic"/> class.
        /// </summary>
        /// <param name="config">Configuration necessary to draw the schematic.</param>
        public VT2820ModuleSchematic(ModuleSchematicsConfig config)
            : base(config.ModuleInfo.Name, 0, 0)
        {
            // The frame covers the drawing: the rails run to x 720 and the channel captions sit at
            // y 460.
            BaseDimensions.Width = 720;
            BaseDimensions.Height = 500;

            // Uses half the frame, (-360, -250), the same shift DrawInternal applies, so the child
            // coordinates below line up with the painted wires.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // The label and connector for each bus bar share one point, and it is also where that
            // bus bar's wire starts.
            AddInteractiveChild(new VTSLabel($"{config.ModuleInfo.Name}::BBa", 36, 74, false, 30, null));

            AddInteractiveChild(new VTSLabel($"{config.ModuleInfo.Name}::BBb", 36, 161, false, 30, null));

            AddChild(new Connector("bus bar a", 36, 74, true));
            AddChild(new Connector("bus bar b", 36, 161, true));

            AddChild(new Fuse("Fuse1", 150, 74, 40, 18, true));
            AddChild(new Fuse("Fuse2", 150, 161, 40, 18, true));

            AddChild(new ArrowHead("AH", 285, 448, 8, 12, true));
            AddChild(new ArrowHead("AH", 310, 448, 8, 12, true));

            AddChild(new ArrowHead("AH", 419, 448, 8, 12, true));
            AddChild(new ArrowHead("AH", 444, 448, 8, 12, true));

            AddChild(new ArrowHead("AH", 578, 448, 8, 12, true));
            AddChild(new ArrowHead("AH", 603, 448, 8, 12, true));
        }

        /// <summary>
        /// Draws this schematics.
        /// </summary>
        /// <param name="g">Graphics handle.</param>
        protected override void DrawInternal(IGraphics g)
        {
            g.TranslateTransform(-(BaseDimensions.Width / 2f), -(BaseDimensions.Height / 2f));

            // The dashed pieces bridge the solid rail gaps between channel 2 (x 444) and channel
            // 12 (x 578): at y 271 the solid wire stops at 452 and restarts at 530.
            g.DrawLine(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen,
                485 - 33,
                271 + 0,
                552 - 21,
                271);
            g.DrawLine(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen,
                507 - 33,
                322 + 0,
                574 - 21,
                322);

            // Each bus bar runs through its fuse at x 150, then turns down: a at x 229 to rail y
            // 271, b at x 198 to rail y 322.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 36, 74, 229, 74);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 36, 161, 198, 161);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 229, 271, 485 - 33, 271);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 530, 271, 720, 271);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 555, 322, 720, 322);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 197, 322, 507 - 33, 322);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 198, 161, 198, 322);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 229, 74, 229, 272);

            // Each channel takes one wire from rail a (left) and one from rail b, 25 apart, ending
            // at the arrowheads at y 448.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 285, 273, 285, 448);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 310, 321, 310, 448);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 419, 273, 419, 448);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 444, 321, 444, 448);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 578, 273, 578, 448);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 603, 321, 603, 448);

            // The dots mark where each channel wire leaves its rail.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 285, 271);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 310, 322);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 419, 271);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 444, 322);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 578, 271);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 603, 322);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, Resources.Strings.SchematicStrings.BusBarA, 668, 244, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, Resources.Strings.SchematicStrings.BusBarB, 668, 291, true);

            // Each caption is centered between its wire pair, e.g. (285 + 310) / 2 = 297.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, string.Format(Resources.Strings.SchematicStrings.Channel, 1), 297, 460, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, string.Format(Resources.Strings.SchematicStrings.Channel, 2), 431, 460, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, string.Format(Resources.Strings.SchematicStrings.Channel, 12), 590, 460, true);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, Resources.Strings.SchematicStrings.Polyfuse7A, 150, 14, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, Resources.Strings.SchematicStrings.Polyfuse7A, 150, 101, true);

            // A rail-a channel wire crosses rail b here. The hop runs after all the lines because
            // it paints a 20 px white square over the crossing before drawing the arc; any line
            // drawn later would cross the arc.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 285, 322);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 419, 322);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 578, 322);

            // The transform is cumulative, so skipping this would shift whatever the caller draws
            // next.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
    }
}
