/*
 * Draws one channel's circuit diagram in a 1200 by 880 frame and lays its interactive parts over
 * it. The constructor adds labelled connectors, arrow heads, relays and bus-bar labels as
 * children. Each is named from the parent module name and a one-based channel number taken from
 * the config. DrawInternal draws the static lines, boxes, dots and texts. Both layers use the same
 * top-left-based coordinates: the children through the add-child offset and the static drawing
 * through a matching graphics translation of half the size.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Piggies
{
    /// <summary>
    /// Schematic with a fixed 1200 by 880 size and position 0, 0 passed to the base; one instance
    /// covers one channel of the config it is built from.
    /// </summary>
    public class Psi5PiggySchematicTrace : Schematic
    {
        /// <summary>
        /// cfg supplies the schematic name, the zero-based channel index, the module name that
        /// prefixes connector and bus-bar variable names, and the providers that relays and bus-bar
        /// labels are given.
        /// </summary>
        public Psi5PiggySchematicTrace(ChannelSchematicsConfig cfg) : base(cfg.ChannelName, 0, 0)
        {
            // These sizes must agree with GeneratedDrawingCode, whose coordinates reach about x
            // 1155 and y 775, and with the half-size shifts used for children and for drawing.
            BaseDimensions.Width = 1200;
            BaseDimensions.Height = 880;

            // Set before any child is added. Integer division halves the sizes here: 1200 / 2 =
            // 600 and 880 / 2 = 440. DrawInternal uses the same values as floats, and they only
            // stay equal while both sizes are even.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // Turns the zero-based index into a one-based suffix, so index 0 gives "1" and names
            // such as ...::SentVdd_1. Invariant culture keeps the digits independent of the
            // current locale.
            string i = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);

            // Each connector sits at x 30, and its y matches the left end (x 7) of one horizontal
            // wire in GeneratedDrawingCode. For example, y 107 is the wire from (411, 107) to (7,
            // 107), so moving a connector means moving that wire too.
            AddConnectorChild(30, 107, cfg.ParentModuleName + "::SentVdd_" + i, "SENT VDD");
            AddConnectorChild(30, 150, cfg.ParentModuleName + "::ProbeA_" + i, "probe 1");
            AddConnectorChild(30, 192, cfg.ParentModuleName + "::ProbeV_" + i, "probe Vsup");
            AddConnectorChild(30, 426, cfg.ParentModuleName + "::EcuPlus_" + i, "ECU+");
            AddConnectorChild(30, 468, cfg.ParentModuleName + "::SensorPlus_" + i, "Sensor+");
            AddConnectorChild(30, 681, cfg.ParentModuleName + "::SensorMinus_" + i, "Sensor-");
            AddConnectorChild(30, 724, cfg.ParentModuleName + "::EcuMinus_" + i, "ECU-");
            AddConnectorChild(30, 766, cfg.ParentModuleName + "::ProbeB_" + i, "probe 2");

            // The four arrow heads sit just above the top ends (y 150) of the vertical wires at x
            // 857, 900, 942 and 985, and the bus-bar labels at y 135 sit above them.
            AddChild(new ArrowHead("A1A", 857 , 145, 8, 12, false));
            AddChild(new ArrowHead("A1B", 900 , 145, 8, 12, false));
            AddChild(new ArrowHead("A2A", 942 , 145, 8, 12, false));
            AddChild(new ArrowHead("A2B", 985 , 145, 8, 12, false));
            // Each relay position matches a blade drawn in GeneratedDrawingCode; for example, the
            // relay at (857, 290) overlays the blade from (857, 294) to (849, 277). All six share
            // the config's online-state provider.
            AddInteractiveChild(new Relay("RelaySensorPlusToSensorGnd", 815 , 600, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelayPsi5Current", 411 , 231, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelaySensorPlusToBusBar1A", 857 , 290, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelaySensorGndToBusBar1B", 900 , 290, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelaySensorPlusToBusBar2A", 942 , 290, 38, 40, cfg.OnlineStateProvider, false));
            AddInteractiveChild(new Relay("RelaySensorGndToBusBar2B", 985 , 290, 38, 40, cfg.OnlineStateProvider, false));
            // Each label gets a variable name built as VTS:: plus module plus RelaySwap... and two
            // captions. The A and B labels of one bus bar get the same pair in reverse order: 1A
            // gets (1A, 1B) and 1B gets (1B, 1A).
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1A", 857, 135, SchematicStrings.BusBar1A, SchematicStrings.BusBar1B, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1B", 900, 135, SchematicStrings.BusBar1B, SchematicStrings.BusBar1A, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2A", 942, 135, SchematicStrings.BusBar2A, SchematicStrings.BusBar2B, cfg.SysvarProvider, false));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2B", 985, 135, SchematicStrings.BusBar2B, SchematicStrings.BusBar2A, cfg.SysvarProvider, false));
        }

        /// <summary>
        /// Draws only the static layer; the two translations must stay equal and opposite so the
        /// caller's transform is the same afterwards.
        /// </summary>
        protected override void DrawInternal(IGraphics g)
        {
            // Set to absolute left-center coordinates (for main X, not X & Y offsets)
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
            // Between the two translations, point (600, 440) of the drawing code lands on the
            // schematic origin. No try/finally surrounds this call, so an exception here skips the
            // restoring translation.
            GeneratedDrawingCode(g);
            // And back to original (value, not incremental!)
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }

        /// <summary>
        /// Static and parameter-free apart from g, so every call draws the same picture with its
        /// origin at the top-left corner of the frame. Boxes are drawn as four separate lines.
        /// Crossings without a joint use DrawLineHop, and joints use DrawConnectionDot.
        /// </summary>
        private static void GeneratedDrawingCode(IGraphics g)
        {
            // Box from x 148 to 191 and y 417 to 434, centred on the y 426 wire and labelled
            // "shunt 1Ω" below it. The wire stops at the box edges 148 and 191, so the box reads
            // as inline.
            SchematicDrawingToolbox.Instance.DrawLine(g, 148, 417, 191, 417);
            SchematicDrawingToolbox.Instance.DrawLine(g, 191, 417, 191, 434);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 191, 434, 148, 434);
            SchematicDrawingToolbox.Instance.DrawLine(g, 148, 434, 148, 417);
            // The dots at x 113 and 219 on the y 426 wire mark where the vertical wires at those x
            // values join it.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 113, 426);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 219, 426);
            SchematicDrawingToolbox.Instance.DrawLine(g, 148, 426, 113, 426);
            SchematicDrawingToolbox.Instance.DrawLine(g, 219, 426, 191, 426);
            // Two more 42 by 17 boxes sit on the y 192 and y 150 wires. Each "486Ω" text is placed
            // about 25 units above its box: text y 159 for the box starting at 184, and text y 114
            // for the box starting at 141.
            SchematicDrawingToolbox.Instance.DrawLine(g, 139, 184, 181, 184);
            SchematicDrawingToolbox.Instance.DrawLine(g, 181, 184, 181, 201);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 181, 201, 139, 201);
            SchematicDrawingToolbox.Instance.DrawLine(g, 139, 201, 139, 184);
            SchematicDrawingToolbox.Instance.DrawLine(g, 113, 426, 7, 426);
            SchematicDrawingToolbox.Instance.DrawText(g, "486Ω", 135, 159, false);
            SchematicDrawingToolbox.Instance.DrawLine(g, 139, 141, 181, 141);
            SchematicDrawingToolbox.Instance.DrawLine(g, 181, 141, 181, 158);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 181, 158, 139, 158);
            SchematicDrawingToolbox.Instance.DrawLine(g, 139, 158, 139, 141);
            // Box on the y 766 wire; its "486Ω" label is at y 733.
            SchematicDrawingToolbox.Instance.DrawLine(g, 177, 758, 134, 758);
            SchematicDrawingToolbox.Instance.DrawLine(g, 134, 758, 134, 775);
            SchematicDrawingToolbox.Instance.DrawLine(g, 134, 775, 177, 775);
            SchematicDrawingToolbox.Instance.DrawLine(g, 177, 775, 177, 758);
            SchematicDrawingToolbox.Instance.DrawLine(g, 134, 766, 7, 766);
            SchematicDrawingToolbox.Instance.DrawText(g, "486Ω", 135, 114, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "486Ω", 133, 733, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "resistance", 1001, 375, false);
            // Each of the four verticals at x 857, 900, 942 and 985 is drawn as pieces. They are a
            // lower segment from 328 to 294, a blade from 294 to 277 shifted 8 to 9 units left,
            // and an upper segment from 277 to 243, continued up to 150 further down.
            SchematicDrawingToolbox.Instance.DrawLine(g, 857, 328, 857, 425);
            
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 857, 425);
            SchematicDrawingToolbox.Instance.DrawLine(g, 857, 294, 849, 277);
            SchematicDrawingToolbox.Instance.DrawLine(g, 857, 277, 857, 243);
            SchematicDrawingToolbox.Instance.DrawLine(g, 857, 328, 857, 294);
            SchematicDrawingToolbox.Instance.DrawLine(g, 900, 294, 891, 277);
            SchematicDrawingToolbox.Instance.DrawLine(g, 900, 277, 900, 243);
            SchematicDrawingToolbox.Instance.DrawLine(g, 900, 328, 900, 294);
            // The x 857 and 942 wires end at dots on y 425, while x 900 and 985 continue down to
            // dots on y 724, so each pair splits between the two lower rails.
            SchematicDrawingToolbox.Instance.DrawLine(g, 942, 328, 942, 425);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 942, 425);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 942, 294, 934, 277);
            SchematicDrawingToolbox.Instance.DrawLine(g, 942, 277, 942, 243);
            SchematicDrawingToolbox.Instance.DrawLine(g, 942, 328, 942, 294);
            SchematicDrawingToolbox.Instance.DrawLine(g, 985, 328, 985, 724);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 985, 724);
            SchematicDrawingToolbox.Instance.DrawLine(g, 985, 294, 976, 277);
            SchematicDrawingToolbox.Instance.DrawLine(g, 985, 277, 985, 243);
            SchematicDrawingToolbox.Instance.DrawLine(g, 985, 328, 985, 294);
            // The y 425 rail crosses the x 900 and x 985 verticals without joining them, so a hop
            // is drawn at each crossing instead of a dot.
            SchematicDrawingToolbox.Instance.DrawLine(g, 857, 425, 942, 425);
            
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 900, 425);
            SchematicDrawingToolbox.Instance.DrawLine(g, 942, 425, 1027, 425);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 985, 425);
            // Box from x 1027 to 1070 on the y 425 rail with a diagonal and a small arrow tip
            // through it, labelled "resistance" at (1001, 375); its right side leads to the dot at
            // x 1112.
            SchematicDrawingToolbox.Instance.DrawLine(g, 1027, 433, 1070, 433);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1070, 433, 1070, 416);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1070, 416, 1027, 416);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1027, 416, 1027, 433);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1065, 409, 1031, 443);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 1031, 443, 1065, 409);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1065, 409, 1064, 408);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1064, 408, 1067, 407);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1067, 407, 1065, 410);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1065, 410, 1065, 409);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1112, 425);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1070, 425, 1112, 425);
            // Two plates at y 592 and 600 between x 1095 and 1129, crossed by a diagonal with an
            // arrow tip, are labelled "capacitance" by the vertical text. The x 1112 wire is drawn
            // in pieces that stop at the plates: from 425 to 592, and from 600 down to 724.
            SchematicDrawingToolbox.Instance.DrawLine(g, 1127, 585, 1096, 617);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 1096, 617, 1127, 585);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1127, 585, 1126, 584);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1126, 584, 1129, 583);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1129, 583, 1129, 587);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1129, 587, 1127, 585);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1129, 600, 1095, 600);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1129, 592, 1095, 592);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1112, 639, 1112, 600);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 1112, 592, 1112, 553);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1112, 553, 1112, 425);
            // Box on the y 426 wire from x 645 to 687, labelled "polyfuse 250mA"; unlike the shunt
            // box, a line is also drawn through its middle.
            SchematicDrawingToolbox.Instance.DrawLine(g, 645, 417, 687, 417);
            SchematicDrawingToolbox.Instance.DrawLine(g, 687, 417, 687, 434);
            SchematicDrawingToolbox.Instance.DrawLine(g, 687, 434, 645, 434);
            SchematicDrawingToolbox.Instance.DrawLine(g, 645, 434, 645, 417);
            SchematicDrawingToolbox.Instance.DrawText(g, "polyfuse 250mA", 593, 387, false);
            SchematicDrawingToolbox.Instance.DrawLine(g, 645, 426, 687, 426);
            SchematicDrawingToolbox.Instance.DrawLine(g, 645, 426, 219, 426);
            SchematicDrawingToolbox.Instance.DrawText(g, "shunt 1Ω", 129, 437, false);
            SchematicDrawingToolbox.Instance.DrawLine(g, 857, 243, 857, 150);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 900, 243, 900, 150);
            SchematicDrawingToolbox.Instance.DrawLine(g, 942, 243, 942, 150);
            SchematicDrawingToolbox.Instance.DrawLine(g, 985, 243, 985, 150);
            // Vertical at x 113 drops from y 277 to the y 426 dot. The horizontal from x 279 hops
            // over the x 219 vertical, which runs from 192 to 426 and joins only at the dot at
            // (219, 320).
            SchematicDrawingToolbox.Instance.DrawLine(g, 113, 277, 113, 426);
            SchematicDrawingToolbox.Instance.DrawLine(g, 279, 277, 113, 277);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 219, 277);
            SchematicDrawingToolbox.Instance.DrawLine(g, 139, 150, 7, 150);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 219, 320);
            SchematicDrawingToolbox.Instance.DrawLine(g, 279, 320, 219, 320);
            SchematicDrawingToolbox.Instance.DrawLine(g, 181, 192, 219, 192);
            SchematicDrawingToolbox.Instance.DrawLine(g, 219, 192, 219, 426);
            // DrawRect takes x, y, width and height, so (506, 596, 202, 43) spans x 506 to 708.
            // The line from the triangle tip at (471, 618) enters it at its left edge.
            SchematicDrawingToolbox.Instance.DrawRect(g, 506, 596, 202, 43);
            SchematicDrawingToolbox.Instance.DrawText(g, "sync pulse detection", 512, 603, false);
            SchematicDrawingToolbox.Instance.DrawLine(g, 471, 618, 506, 618);
            SchematicDrawingToolbox.Instance.DrawLine(g, 139, 192, 7, 192);
            SchematicDrawingToolbox.Instance.DrawLine(g, 327, 634, 386, 634);
            SchematicDrawingToolbox.Instance.DrawRect(g, 668, 284, 132, 68);
            SchematicDrawingToolbox.Instance.DrawText(g, "data", 714, 290, false);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 411, 298);
            SchematicDrawingToolbox.Instance.DrawLine(g, 364, 298, 411, 298);
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 298, 411, 298);
            SchematicDrawingToolbox.Instance.DrawLine(g, 386, 600, 327, 600);
            SchematicDrawingToolbox.Instance.DrawLine(g, 327, 600, 327, 468);
            SchematicDrawingToolbox.Instance.DrawLine(g, 219, 724, 219, 681);
            SchematicDrawingToolbox.Instance.DrawLine(g, 219, 681, 7, 681);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 900, 724);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 900, 328, 900, 724);
            SchematicDrawingToolbox.Instance.DrawLine(g, 900, 724, 985, 724);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 219, 724);
            SchematicDrawingToolbox.Instance.DrawLine(g, 219, 724, 815, 724);
            SchematicDrawingToolbox.Instance.DrawLine(g, 177, 766, 219, 766);
            SchematicDrawingToolbox.Instance.DrawLine(g, 219, 766, 219, 724);
            SchematicDrawingToolbox.Instance.DrawLine(g, 985, 724, 1112, 724);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1112, 724, 1112, 639);
            // Triangle with its tip at (645, 318), base at x 560 and a small step-shaped glyph
            // inside. The tip wires right to the "data" box at x 668, and the base is fed at y 298
            // and y 347.
            SchematicDrawingToolbox.Instance.DrawLine(g, 560, 360, 645, 318);
            SchematicDrawingToolbox.Instance.DrawLine(g, 645, 318, 560, 276);
            SchematicDrawingToolbox.Instance.DrawLine(g, 560, 276, 560, 360);
            SchematicDrawingToolbox.Instance.DrawLine(g, 592, 306, 592, 332);
            SchematicDrawingToolbox.Instance.DrawLine(g, 592, 332, 579, 332);
            SchematicDrawingToolbox.Instance.DrawLine(g, 579, 332, 579, 306);
            SchematicDrawingToolbox.Instance.DrawLine(g, 579, 306, 592, 306);
            SchematicDrawingToolbox.Instance.DrawLine(g, 566, 332, 579, 332);
            SchematicDrawingToolbox.Instance.DrawLine(g, 592, 306, 605, 306);
            // Triangle of the same shape with its tip at (471, 618), feeding the sync pulse
            // detection box. Its inputs at y 600 and y 634 come from x 327, and the y 600 one
            // continues down to the y 468 wire.
            SchematicDrawingToolbox.Instance.DrawLine(g, 386, 660, 471, 618);
            SchematicDrawingToolbox.Instance.DrawLine(g, 471, 618, 386, 575);
            SchematicDrawingToolbox.Instance.DrawLine(g, 386, 575, 386, 660);
            SchematicDrawingToolbox.Instance.DrawLine(g, 419, 604, 419, 631);
            SchematicDrawingToolbox.Instance.DrawLine(g, 419, 631, 406, 631);
            SchematicDrawingToolbox.Instance.DrawLine(g, 406, 631, 406, 604);
            SchematicDrawingToolbox.Instance.DrawLine(g, 406, 604, 419, 604);
            SchematicDrawingToolbox.Instance.DrawLine(g, 393, 631, 406, 631);
            SchematicDrawingToolbox.Instance.DrawLine(g, 419, 604, 432, 604);
            SchematicDrawingToolbox.Instance.DrawLine(g, 668, 318, 645, 318);
            // Third triangle, with base x 279 and tip (364, 298). The tip runs to the dot at (411,
            // 298), which also joins the x 411 relay wire and the line to the upper-right
            // triangle.
            SchematicDrawingToolbox.Instance.DrawLine(g, 279, 341, 364, 298);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 364, 298, 279, 256);
            SchematicDrawingToolbox.Instance.DrawLine(g, 279, 256, 279, 341);
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 298, 560, 298);
            // Box from x 360 to 509 holding the "send current" and "trigger level" texts; its
            // right edge at 509 wires to the upper-right triangle at y 347.
            SchematicDrawingToolbox.Instance.DrawRect(g, 360, 320, 149, 55);
            SchematicDrawingToolbox.Instance.DrawLine(g, 509, 347, 560, 347);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 815, 426);
            SchematicDrawingToolbox.Instance.DrawLine(g, 687, 426, 815, 426);
            SchematicDrawingToolbox.Instance.DrawLine(g, 815, 427, 815, 426);
            SchematicDrawingToolbox.Instance.DrawLine(g, 815, 426, 857, 426);
            // Blade for the relay at (815, 600), drawn with the same three-part pattern as the
            // bus-bar relays. Its wire joins the y 426 line above and the y 724 rail below at
            // dots.
            SchematicDrawingToolbox.Instance.DrawLine(g, 815, 604, 806, 587);
            SchematicDrawingToolbox.Instance.DrawLine(g, 815, 587, 815, 553);
            SchematicDrawingToolbox.Instance.DrawLine(g, 815, 639, 815, 604);
            SchematicDrawingToolbox.Instance.DrawLine(g, 815, 426, 815, 553);
            SchematicDrawingToolbox.Instance.DrawLine(g, 219, 724, 7, 724);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 815, 724);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 815, 724, 900, 724);
            SchematicDrawingToolbox.Instance.DrawLine(g, 815, 639, 815, 724);
            // DrawTextV sets the text vertically beside the x 815 wire; the same call labels the
            // capacitor further down.
            SchematicDrawingToolbox.Instance.DrawTextV(g, "short circuit", 775, 653);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 327, 468);
            SchematicDrawingToolbox.Instance.DrawLine(g, 327, 468, 7, 468);
            // From the x 1112 dot the line runs right to x 1155 and down to y 468, linking the
            // upper rail to the y 468 wire at the right edge.
            SchematicDrawingToolbox.Instance.DrawLine(g, 1112, 425, 1155, 425);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1155, 425, 1155, 468);
            
            // The y 468 line is split at x 808 and 822, leaving a 14-unit gap around x 815 where
            // that hop is drawn. The hops at 900, 985 and 1112 are drawn over the unbroken part.
            SchematicDrawingToolbox.Instance.DrawLine(g, 808, 468, 327, 468);
            SchematicDrawingToolbox.Instance.DrawLine(g, 1155, 468, 822, 468);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 1112, 468);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 985, 468);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 900, 468);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 815, 468);
            SchematicDrawingToolbox.Instance.DrawText(g, "acquisition", 685, 319, false);
            SchematicDrawingToolbox.Instance.DrawTextV(g, "capacitance", 1073, 652);
            // Blade for the relay at (411, 231), same pattern. The wire above it runs in pieces up
            // through the dot at (411, 150) on the y 150 wire to y 107, where it turns left to the
            // connector.
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 243, 402, 226);
            
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 226, 411, 192);
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 277, 411, 243);
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 298, 411, 277);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 411, 150);
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 213, 411, 150);
            SchematicDrawingToolbox.Instance.DrawLine(g, 181, 150, 411, 150);
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 150, 411, 150);
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 192, 411, 107);
            SchematicDrawingToolbox.Instance.DrawLine(g, 411, 107, 7, 107);
            SchematicDrawingToolbox.Instance.DrawText(g, "send current  ", 373, 319, false);
            SchematicDrawingToolbox.Instance.DrawText(g, "trigger level", 378, 347, false);
            // Last box, from x 95 to 327 and y 612 to 656, labelled "sync pulse trigger level".
            // Its right edge at x 327 is where the y 634 input of the lower triangle starts.
            SchematicDrawingToolbox.Instance.DrawRect(g, 95, 612, 232, 44);
            SchematicDrawingToolbox.Instance.DrawText(g, "sync pulse trigger level", 105, 620, false);
        }
    }
}
