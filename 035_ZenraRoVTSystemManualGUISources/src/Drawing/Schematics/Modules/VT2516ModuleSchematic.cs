/*
 * Builds and paints a fixed 1050 by 860 schematic for one module. The constructor places labels,
 * connectors, arrow heads, fuses, a bus-bar caption and two switches at fixed points measured from
 * the top-left corner. DrawInternal paints the wiring in that same coordinate space: lines,
 * connection dots, line hops and captions. The two are matched by hand, so every connector's (45,
 * y) point is also the left end of a drawn line. The stored hardware variant is checked in both
 * places, so the extra fuses and their captions appear together, or not at all.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    /// <summary>
    /// Schematic for one module, drawn as a set of positioned child objects plus the hand-drawn
    /// wiring in DrawInternal.
    /// </summary>
    public class VT2516ModuleSchematic : Schematic
    {
        #region Members

        /// <summary>
        /// Hardware variant read once from the config. Any value above zero adds two fuses in the
        /// constructor and their captions in DrawInternal.
        /// </summary>
        private readonly int mHardwareRevision;

        #endregion

        #region Constructor

        /// <summary>
        /// Passes the module name and two zeros to the base constructor. The size is set
        /// afterwards, so nothing in the base call can depend on it.
        /// </summary>
        public VT2516ModuleSchematic(ModuleSchematicsConfig config) : base(config.ModuleInfo.Name, 0, 0)
        {
            // Width and height must be set before SetAddChildOffset below, because the offset is
            // derived from them.
            BaseDimensions.Width = 1050;
            BaseDimensions.Height = 860;

            mHardwareRevision = config.ModuleInfo.HardwareVariant;

            // Shifts child placement by half the size, matching the shift DrawInternal applies
            // with TranslateTransform, so children and drawn lines share coordinates. This uses
            // integer division (1050/2 = 525, 860/2 = 430), while DrawInternal divides by 2f. Both
            // sizes are even, so the two agree; an odd width such as 1051 would give 525 here
            // against 525.5 there.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // Add interactive children:
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBVbatt", 45, 74, false, 30, null));
            // Each label name joins the module name and a suffix with "::". Every label sits at x
            // = 45 with the same y as a connector added below.
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBVbattProbe", 45, 129, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBGND", 45, 186, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBGNDProbe", 45, 241, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBa", 45, 297, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBb", 45, 351, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::Vbatt1", 45, 429, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::Vbatt2", 45, 486, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::Vbatt3", 45, 539, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::Vbatt4", 45, 595, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND1", 45, 642, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND2", 45, 698, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND3", 45, 754, false, 30, null));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND4", 45, 808, false, 30, null));
            // Connectors mark the left edge. Each (45, y) point is the start of a horizontal line
            // in DrawInternal; for example (45, 74) runs to (513, 74).
            AddChild(new Connector(SchematicStrings.ECUVbatt, 45, 74, true));
            AddChild(new Connector(SchematicStrings.ECUVbattProbe, 45, 129, true));
            AddChild(new Connector(SchematicStrings.ECUGND, 45, 186, true));
            AddChild(new Connector(SchematicStrings.ECUGNDProbe, 45, 241, true));
            AddChild(new Connector(SchematicStrings.BusBarA, 45, 297, true));
            AddChild(new Connector(SchematicStrings.BusBarB, 45, 351, true));
            // All four VBatt connectors end on one rail. The lines at y = 429, 486 and 539 stop at
            // x = 197, and the vertical line at x = 197 from 429 to 595 joins them to the long run
            // at y = 595.
            AddChild(new Connector(SchematicStrings.VBatt, 45, 429, true));
            AddChild(new Connector(SchematicStrings.VBatt, 45, 486, true));
            AddChild(new Connector(SchematicStrings.VBatt, 45, 539, true));
            AddChild(new Connector(SchematicStrings.VBatt, 45, 595, true));
            // The four GND connectors are tied the same way. The vertical at x = 197 spans 642 to
            // 808 and meets the long run at y = 642.
            AddChild(new Connector(SchematicStrings.GND, 45, 642, true));
            AddChild(new Connector(SchematicStrings.GND, 45, 698, true));
            AddChild(new Connector(SchematicStrings.GND, 45, 754, true));
            AddChild(new Connector(SchematicStrings.GND, 45, 808, true));
            // Nine arrow heads at y = 750, three per channel group, sit just below the vertical
            // drops in DrawInternal that end at y = 747.
            AddChild(new ArrowHead("AH", 559, 750, 8, 12, true));
            AddChild(new ArrowHead("AH", 584, 750, 8, 12, true));
            AddChild(new ArrowHead("AH", 607, 750, 8, 12, true));
            AddChild(new ArrowHead("AH", 693, 750, 8, 12, true));
            AddChild(new ArrowHead("AH", 718, 750, 8, 12, true));
            AddChild(new ArrowHead("AH", 740, 750, 8, 12, true));
            AddChild(new ArrowHead("AH", 891, 750, 8, 12, true));
            AddChild(new ArrowHead("AH", 913, 750, 8, 12, true));
            AddChild(new ArrowHead("AH", 938, 750, 8, 12, true));
            // The caption's name is "VTS::" plus the module name plus "::RelaySwapBusBar". It
            // receives both bus-bar strings and the sysvar provider.
            AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar", 1034, 520, SchematicStrings.BusBarA, SchematicStrings.BusBarB, config.SysvarProvider, true));
            // This fuse sits on the line at y = 74 and is captioned at (193, 14) in DrawInternal.
            AddChild(new Fuse("Fuse", 193, 74, 40, 18, true));
            // With variant 0, only the fuse at y = 74 is added. Above zero, fuses also go on the
            // lines at y = 297 and 351, and DrawInternal's matching check adds their captions.
            if (mHardwareRevision > 0)
            {
                AddChild(new Fuse("Fuse", 193, 297, 40, 18, true));
                AddChild(new Fuse("Fuse", 193, 351, 40, 18, true));
            }
            // Both switches are interactive and receive the online-state provider.
            AddInteractiveChild(new VT2516TriStateSwitch("RelayBusBarB", 377, 493, 80, 40, config.OnlineStateProvider));
            AddInteractiveChild(new SwapSwitch("RelaySwapBusBar", "", 290, 424, 64, 74, config.OnlineStateProvider));
        }

        #endregion
        #region Draw internal

        /// <summary>
        /// Works in four passes: lines, then connection dots, then line hops, then text. Dots and
        /// hops are painted after the lines so they land on top of them.
        /// </summary>
        protected override void DrawInternal(IGraphics g)
        {
            // Moves the origin by (-525, -430) so every coordinate below is measured from the
            // top-left corner. The reverse translate at the end undoes this. Without it, the
            // transform stays shifted for anything drawn with this graphics object afterwards.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
            // Draw lines
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.DashedSchematicLinePen, 741, 548, 800, 548);
            // The dashed segments are drawn with the pen directly and fill gaps in the solid runs.
            // At y = 548 the solid run goes from 314 to 740, the dash from 741 to 800, then solid
            // again from 804 to 1088.
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.DashedSchematicLinePen, 764, 595, 827, 595);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.DashedSchematicLinePen, 785, 642, 853, 642);
            // Solid lines go through the toolbox helper rather than a pen. Horizontal lines start
            // at x = 45, where the connectors are.
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 129, 314, 129);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 186, 466, 186);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 241, 314, 241);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 297, 314, 297);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 350, 266, 350);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 429, 197, 429);
            SchematicDrawingToolbox.Instance.DrawLine(g, 401, 478, 464, 478);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 486, 197, 486);
            SchematicDrawingToolbox.Instance.DrawLine(g, 266, 493, 387, 493);
            SchematicDrawingToolbox.Instance.DrawLine(g, 401, 508, 512, 508);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 539, 197, 539);
            SchematicDrawingToolbox.Instance.DrawLine(g, 804, 548, 1088, 548);
            SchematicDrawingToolbox.Instance.DrawLine(g, 829, 595, 1089, 595);
            SchematicDrawingToolbox.Instance.DrawLine(g, 851, 642, 1088, 642);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 698, 197, 698);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 754, 197, 754);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 808, 197, 808);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 74, 513, 74);
            // Three long runs at y = 548, 595 and 642 carry the signals right. Vertical channel
            // drops start one unit below a run, at 549, 596 or 643, and end at 747.
            SchematicDrawingToolbox.Instance.DrawLine(g, 314, 548, 740, 548);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 595, 765, 595);
            SchematicDrawingToolbox.Instance.DrawLine(g, 45, 642, 787, 642);
            SchematicDrawingToolbox.Instance.DrawLine(g, 197, 642, 197, 808);
            SchematicDrawingToolbox.Instance.DrawLine(g, 197, 429, 197, 595);
            SchematicDrawingToolbox.Instance.DrawLine(g, 266, 350, 266, 493);
            SchematicDrawingToolbox.Instance.DrawLine(g, 314, 297, 314, 548);
            SchematicDrawingToolbox.Instance.DrawLine(g, 314, 74, 314, 129);
            SchematicDrawingToolbox.Instance.DrawLine(g, 314, 186, 314, 241);
            // Take the drop at x = 559 as an example. It starts at 549, so it joins the y = 548
            // run, where a dot is drawn. It crosses the runs at 595 and 642, where hops are drawn.
            SchematicDrawingToolbox.Instance.DrawLine(g, 559, 549, 559, 747);
            SchematicDrawingToolbox.Instance.DrawLine(g, 584, 596, 584, 747);
            SchematicDrawingToolbox.Instance.DrawLine(g, 607, 643, 607, 747);
            SchematicDrawingToolbox.Instance.DrawLine(g, 693, 549, 693, 747);
            SchematicDrawingToolbox.Instance.DrawLine(g, 718, 596, 718, 747);
            SchematicDrawingToolbox.Instance.DrawLine(g, 740, 643, 740, 747);
            SchematicDrawingToolbox.Instance.DrawLine(g, 890, 549, 890, 747);
            SchematicDrawingToolbox.Instance.DrawLine(g, 915, 596, 915, 747);
            SchematicDrawingToolbox.Instance.DrawLine(g, 938, 643, 938, 747);
            // Two verticals carry the top feeds down. The one at x = 466 runs from y = 186 to 644
            // and is dotted at 478 and 642. The one at x = 513 runs from y = 74 to 595 and is
            // dotted at 508 and 595.
            SchematicDrawingToolbox.Instance.DrawLine(g, 466, 186, 466, 644);
            SchematicDrawingToolbox.Instance.DrawLine(g, 513, 74, 513, 595);

            // Draw connection dots
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 197, 754);
            // A dot marks each point where two lines are electrically joined, for example the GND
            // rail at (197, 698).
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 197, 539);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 197, 698);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 197, 642);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 197, 486);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 197, 595);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 314, 186);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 314, 74);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 466, 478);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 466, 642);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 513, 508);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 513, 595);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 559, 548);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 584, 595);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 607, 642);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 693, 548);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 718, 595);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 740, 642);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 890, 548);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 915, 595);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 938, 642);

            // Draw line hops
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 314, 493);
            // A hop marks a crossing without a connection. For example, (466, 548) is where the x
            // = 466 vertical passes the y = 548 run without joining it.
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 466, 508);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 466, 548);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 466, 595);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 513, 548);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 559, 595);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 559, 642);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 584, 642);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 693, 595);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 693, 642);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 718, 642);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 890, 595);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 890, 642);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 915, 642);

            // Draw component names
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.ECUVbatt, 1034, 567, true);
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.ECUGND, 1034, 614, true);
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse900mA, 193, 14, true);
            // Same variant check as in the constructor, so the captions appear exactly when the
            // extra fuses do.
            if (mHardwareRevision > 0)
            {
                SchematicDrawingToolbox.Instance.DrawText(g, "polyfuse 900mA", 233, 258, true);
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse900mA, 193, 366, true);
            }
            // Inserts the channel number into the Channel resource format. Only three groups are
            // drawn, captioned 1, 2 and 16 under their middle arrow heads.
            SchematicDrawingToolbox.Instance.DrawText(g, string.Format(SchematicStrings.Channel, 1), 584, 765, true);
            SchematicDrawingToolbox.Instance.DrawText(g, string.Format(SchematicStrings.Channel, 2), 718, 765, true);
            SchematicDrawingToolbox.Instance.DrawText(g, string.Format(SchematicStrings.Channel, 16), 915, 765, true);
            // Reverses the opening translate, so the graphics object leaves this method with the
            // transform it came in with.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }

        #endregion
    }
}
