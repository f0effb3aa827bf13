/*
 * Builds and paints a fixed 1600 by 800 module schematic: four bus bar inputs on the left run
 * through fused boxes to four two-contact switch symbols. The switch outputs feed four horizontal
 * rails, which run right through four groups of six vertical taps labelled as piggy channels. The
 * constructor adds the live parts as children: labels, connectors, bus bar texts tied to system
 * variables through the sysvar provider, switches tied to the online state provider, and 24 arrow
 * heads. DrawInternal paints the static wiring. Both use one coordinate space with its origin at
 * the top-left corner, and each shifts it by half the size so the drawing is centred on the
 * schematic's own origin.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
	public class VT2710ModuleSchematic : Schematic
	{
		/// <summary>
		/// Everything is placed at construction, so the layout never changes afterwards. Only the
		/// state shown by the bus bar texts and switches can vary, and that comes from the
		/// providers in the config.
		/// </summary>
		public VT2710ModuleSchematic(ModuleSchematicsConfig config) : base(config.ModuleInfo.Name)
		{

			// These sizes also drive both half-size shifts below, so changing them moves every
			// child and every drawn line together.
			BaseDimensions.Width = 1600;
			BaseDimensions.Height = 800;
			// Children are then given in top-left coordinates and shifted by (-800, -400). For
			// example, the label placed at (20, 71) ends up at (-780, -329) relative to the
			// centre, the same place the generated line at y 71 is drawn after the translation in
			// DrawInternal.
			SetAddChildOffset((-BaseDimensions.Width / 2), (-BaseDimensions.Height / 2));

			// The four labels sit at x 20, spaced 85 apart (71, 156, 241, 326), which are exactly
			// the y values of the input lines drawn from x 1 to x 184.
			AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB1a", 20, 71, false));
			AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB1b", 20, 156, false));
			AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB2a", 20, 241, false));
			AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BB2b", 20, 326, false));

			// The connectors share the labels' coordinates, so each input end has both a clickable
			// label and a connector symbol on the same point.
			AddChild(new Connector("bus bar 1a", 20, 71, true));
			AddChild(new Connector("bus bar 1b", 20, 156, true));
			AddChild(new Connector("bus bar 2a", 20, 241, true));
			AddChild(new Connector("bus bar 2b", 20, 326, true));

			// The variable name is the module name wrapped as "VTS::<name>::RelaySwap...". Each
			// text gets its own bus bar string and its partner's, plus the sysvar provider. The y
			// values 455, 505, 555 and 605 put each text about 25 units above one of the four
			// rails (479, 530, 581, 632) where they end at x 1570.
			AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar1A", 1510, 455, SchematicStrings.BusBar1A, SchematicStrings.BusBar1B, config.SysvarProvider));
			AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar1B", 1510, 505, SchematicStrings.BusBar1B, SchematicStrings.BusBar1A, config.SysvarProvider));
			AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar2A", 1510, 555, SchematicStrings.BusBar2A, SchematicStrings.BusBar2B, config.SysvarProvider));
			AddChild(new BusBarText("VTS::" + config.ModuleInfo.Name + "::RelaySwapBusBar2B", 1510, 605, SchematicStrings.BusBar2B, SchematicStrings.BusBar2A, config.SysvarProvider));

			// The x values 545, 460, 375 and 281 match the pivot x of the switch symbols painted
			// in the generated code, and y 220 and 390 fall inside those symbols' height. Every
			// switch is 40 by 60.
			AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar1B", 545, 220, 40, 60, config.OnlineStateProvider));
			// Only the switches at 460 and 281 receive the extra true argument. These are the two
			// whose painted blade leans toward the left contact.
			AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar1A", 460, 220, 40, 60, config.OnlineStateProvider, true));
			AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar2B", 375, 390, 40, 60, config.OnlineStateProvider));
			AddInteractiveChild(new TwoStateSwitch("RelaySwapBusBar2A", 281, 390, 40, 60, config.OnlineStateProvider, true));

			// Start x of the first arrow, equal to the first vertical tap at x 634.
			float currentPosition = 634;

			// Four groups of six arrow heads give one per vertical tap, 24 in all.
			for (int j = 0; j < 4; j++)
			{
				for (int i = 0; i < 6; i++)
				{
					// The float position is truncated to an int. In the first group 634, 659.505,
					// 685.01, 710.515, 736.02 and 761.525 become 634, 659, 685, 710, 736 and 761.
					// The y of 766 sits just below the taps, which end at 763.
					AddChild(new ArrowHead("AH", (int)currentPosition, 766, 8, 12));
					// A step of 25.505 averages the painted tap spacing, which alternates between
					// 25 and 26 (634, 660, 685, 711, 736, 762).
					currentPosition += 25.505f;
				}
				// After six steps the position is 787.03. Adding the 43-unit gap gives 830.03, so
				// the second group starts at 830. Later groups start at about 1026 and 1222, one
				// unit right of the painted taps at 1025 and 1221, because the fractional steps
				// accumulate.
				currentPosition += 43;
			}
		}

		/// <summary>
		/// The translation pairs with the child offset set in the constructor, so the absolute
		/// coordinates in GeneratedDrawingCode land in the same place as the children.
		/// </summary>
		protected override void DrawInternal(IGraphics g)
		{
			g.TranslateTransform(-BaseDimensions.Width / 2.0f, -BaseDimensions.Height / 2.0f);
			GeneratedDrawingCode(g);
			// Applying the opposite translation leaves g as the caller passed it. Without it,
			// anything drawn on g afterwards would be shifted by (-800, -400).
			g.TranslateTransform(BaseDimensions.Width / 2.0f, BaseDimensions.Height / 2.0f);
		}

		/// <summary>
		/// All coordinates are absolute within the 1600 by 800 area and rely on the translation
		/// applied by DrawInternal. The method only issues calls to the shared drawing toolbox and
		/// keeps no state. A connection dot marks a joint, while a line hop marks where a
		/// horizontal crosses a vertical without joining it.
		/// </summary>
		static private void GeneratedDrawingCode(IGraphics g)
		{
			//Generated Code
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 855, 530, 855, 528);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 855, 530, 660, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 736, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 830, 530);
			// In the first channel group, the four taps rise from y 763 to one rail each: 634 to
			// 479, 660 to 530, 685 to 581 and 711 to 632. The dots mark where each one joins its
			// rail.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 634, 763, 634, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 660, 763, 660, 531);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 685, 763, 685, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 711, 763, 711, 633);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 634, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 660, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 685, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 711, 632);
			// The switch symbol at 281 has its pivot line from 445 up to 419, contacts at x 264
			// and 298 from y 360 to 385, and a blade drawn toward the left contact.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 281, 445, 281, 419);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 264, 360, 264, 385);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 281, 419, 264, 385);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 298, 360, 298, 385);
			// The switch at 375 is drawn the same way, but its blade leans to the right contact at
			// 392.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 375, 445, 375, 419);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 358, 360, 358, 385);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 375, 419, 392, 385);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 392, 360, 392, 385);
			// The switches at 460 and 545 repeat the pattern higher up, with contacts from y 190
			// to 215. The blade at 460 leans left and the blade at 545 leans right.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 460, 275, 460, 249);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 443, 190, 443, 215);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 460, 249, 443, 215);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 477, 190, 477, 215);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 545, 275, 545, 249);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 528, 190, 528, 215);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 545, 249, 562, 215);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 562, 190, 562, 215);
			// The pivots of the upper switches continue down to the rails: 460 to 479 and 545 to
			// 530. The lower switches are continued the same way further on, with 281 going to 581
			// and 375 to 632.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 460, 275, 460, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 545, 275, 545, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 545, 530, 660, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 634, 530);
			// The input at y 326 branches to x 296 and x 390, which are the right contacts of the
			// two lower switches. The hop at 360 lets it pass the vertical from the other input.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 296, 360, 296, 326);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 390, 360, 390, 326);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 390, 326, 296, 326);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 360, 326);
			// The input at y 241 feeds x 266 and x 360, the left contacts of the lower switches,
			// with a dot where it joins at 266.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 266, 360, 266, 241);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 360, 360, 360, 241);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 360, 241, 266, 241);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 266, 241, 226, 241);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 296, 326);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 266, 241);
			// The input at y 156 reaches x 475, the right contact of the switch at 460. It is
			// split around x 445 (452 to 438), and a hop is drawn in the gap because the vertical
			// from y 71 passes through there.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 475, 190, 475, 156);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 475, 156, 452, 156);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 438, 156, 226, 156);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 445, 156);
			// The input at y 71 drops at x 445 to the left contact of the switch at 460.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 445, 190, 445, 71);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 445, 71, 226, 71);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 475, 156);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 445, 71);
			// These are the input stubs from the connectors at x 1 to the left edge of the fuse
			// boxes at x 184.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 184, 71, 1, 71);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 184, 156, 1, 156);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 184, 241, 1, 241);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 184, 326, 1, 326);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 736, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 762, 763, 762, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 762, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 460, 479, 634, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 545, 479);
			// Each box is 43 by 17 with its top 9 above its line, so it is centred vertically on
			// inputs 71, 156, 241 and 326. The lines drawn right after carry the path through the
			// box to x 226.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawRect(g, 184, 62, 43, 17);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawRect(g, 184, 147, 43, 17);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawRect(g, 184, 232, 43, 17);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawRect(g, 184, 317, 43, 17);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 184, 71, 226, 71);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 184, 156, 226, 156);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 184, 241, 226, 241);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 184, 326, 226, 326);
			// The second channel group mirrors the first starting at x 830. It has four taps to
			// the rails and two extra taps, at 932 to rail 479 and at 957 to rail 581. The third
			// group (from 1025) and the fourth group (from 1221) repeat this layout.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 763, 830, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 855, 763, 855, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 881, 763, 881, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 906, 763, 906, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 830, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 855, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 881, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 906, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 932, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 932, 763, 932, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 957, 763, 957, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 957, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1025, 763, 1025, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1051, 763, 1051, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1076, 763, 1076, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1102, 763, 1102, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1025, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1051, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1076, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1102, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1128, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1128, 763, 1128, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1153, 763, 1153, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1153, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1221, 763, 1221, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1247, 763, 1247, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1272, 763, 1272, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1298, 763, 1298, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1221, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1247, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1272, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1298, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1323, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1323, 763, 1323, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1349, 763, 1349, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1349, 581);
			// The rail at y 479 is drawn in pieces between the taps that join it, so each joint
			// falls at the end of a segment.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 830, 479, 932, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 932, 479, 1025, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1025, 479, 1128, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1127, 479, 1221, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1221, 479, 1323, 479);
			// The rail at y 530 joins only the second tap of each group, so hops are drawn
			// wherever it crosses the taps that belong to other rails.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1051, 530, 855, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 932, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1025, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1247, 530, 1051, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1128, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1221, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 881, 581, 957, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 932, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1076, 581, 957, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1025, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1051, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1076, 581, 1153, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1128, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1272, 581, 1153, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1221, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1247, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1272, 581, 1349, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1323, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1102, 632, 906, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 932, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 957, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1025, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1051, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1076, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1298, 632, 1102, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1128, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1153, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1221, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1247, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1272, 632);
			// The four rails end at x 1570, just past where the bus bar texts at x 1510 sit above
			// them.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1323, 479, 1570, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1247, 530, 1570, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1323, 530);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1349, 581, 1570, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1570, 581, 1570, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1570, 632, 1298, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1323, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 1349, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "polyfuse", 170, 1, false);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "900mA", 175, 286, false);
			// The input at y 71 also continues right to x 530, the left contact of the switch at
			// 545. The input at y 156 reaches that switch's right contact at 560, hopping over the
			// 530 vertical.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 445, 71, 530, 71);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 530, 71, 530, 190);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 560, 190, 560, 156);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 560, 156, 474, 156);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 530, 156);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 296, 326, 225, 326);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 266, 326);
			// The pivot at 281 runs down to rail 581 and across to the first group. The segment
			// stops at 627 and resumes at 641 around the tap at 634, with a hop drawn there.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 281, 445, 281, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 281, 581, 627, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 641, 581, 685, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 375, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 634, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 660, 581);
			// The pivot at 375 feeds rail 632 the same way, passing the taps at 634, 660 and 685
			// with hops.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 375, 445, 375, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 375, 632, 627, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 711, 632, 641, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 634, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 660, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 685, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 634, 479, 736, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 736, 479, 830, 479);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 881, 581, 762, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 830, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 855, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 685, 581, 762, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 736, 581);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 906, 632, 711, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 736, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 762, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 830, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 855, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 881, 632);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "900mA", 175, 201, false);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "900mA", 176, 116, false);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "900mA", 175, 31, false);
			// The channel names sit at y 772 under each group of arrow heads, near the left tap of
			// each group.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "piggy channel 1", 624, 772, false);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "piggy channel 2", 822, 772, false);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "piggy channel 3", 1016, 772, false);
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "piggy channel 4", 1211, 772, false);
			// This is the fifth tap of the first group, at x 736, which joins rail 479 at the dot
			// drawn earlier.
			SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 736, 764, 736, 478);
			//End of gererated Code
		}
	}
}
