/*
 * Builds and paints a fixed-size schematic of a module with two DC output paths on the left, two
 * supply inputs on the right and a mode switch in the middle, and marks active whichever part
 * matches the configured channel index. The constructor places labels, connectors, fuses,
 * resistors, switches and current measures as children at fixed coordinates. It marks each one
 * active or not from the channel index, and reads the interconnection mode from the channel state
 * service for the mode switch. DrawInternal then paints the wiring in five sections, switching the
 * shared drawing toolbox between active and inactive pens for each section. Both methods use a
 * 1220 by 1005 layout shifted by half its size, so child positions and wire coordinates line up.
 */
using System.Drawing;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    /// <summary>
    /// Schematic whose children are all created once in the constructor, while DrawInternal paints
    /// the connecting wires on every call.
    /// </summary>
    public class VT7001ModuleSchematic : Schematic
    {
        /// <summary>
        /// Channel to show as active, copied from the config. DrawInternal compares it with 0 to 4
        /// to pick pens for each section, so -1 or any other value paints every section with
        /// inactive pens.
        /// </summary>
        private readonly int mChannelIndex;

        /// <summary>
        /// Needs ModuleInfo.Channels to hold at least five entries, because the names at indexes 0,
        /// 1 and 4 are read below.
        /// </summary>
        public VT7001ModuleSchematic(ModuleSchematicsConfig config)
            : base(config.ModuleInfo.Name, 0, 0)
        {
            // Every coordinate below assumes this 1220 by 1005 area with (0,0) at its top-left
            // corner.
            BaseDimensions.Width = 1220;
            BaseDimensions.Height = 1005;
            mChannelIndex = config.ChannelIndex;

            // Integer division turns 1220/2 and 1005/2 into 610 and 502, so the offset passed is
            // (-610, -502). DrawInternal shifts by the same halves as floats (610.0, 502.5).
            SetAddChildOffset(-BaseDimensions.Width/2, -BaseDimensions.Height/2);

            // The names of channels 0 and 1 build the "VTS::<name>::..." signal names of the two
            // DC paths, and the name of channel 4 builds the signal name of the polarity swap
            // switch. Channels 2 and 3 are not named here.
            var firstDCChannelName = config.ModuleInfo.Channels[0].Name;
            var secondDCChannelName = config.ModuleInfo.Channels[1].Name;
            var polaritySwapChannelName = config.ModuleInfo.Channels[4].Name;
            // Each flag is true for exactly one index: 0 for the first DC path, 1 for the second,
            // 3 for the first supply input, 4 for the second supply input and its swap switch, and
            // -1 for the mode switch. With index 2 none of the children is active, and that index
            // only changes pens in DrawInternal.
            var isFirstDCActive = config.ChannelIndex == 0;
            var isSecondDCActive = config.ChannelIndex == 1;
            var isFirstPSActive = config.ChannelIndex == 3;
            var isSecondPSActive = config.ChannelIndex == 4;
            var isModeSwitchActive = config.ChannelIndex == -1;

            // Add interactive children

            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::ProbeA_1", 54, 46, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::OUT1aux", 54, 110, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND1b", 54, 172, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBVbatt7001", 54, 237, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::BBGND7001", 54, 299, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::OUT1", 54, 362, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND1a", 54, 425, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::ProbeB_1", 54, 488, false, 30));

            // Labels of the second DC path repeat the first block's layout lower down, from y 614
            // to 931, without the two bus bar rows.
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::ProbeA_2", 54, 614, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::OUT2aux", 54, 679, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND2b", 54, 741, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::OUT2", 54, 805, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND2a", 54, 868, false, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::ProbeB_2", 54, 931, false, 30));

            // Right-hand supply input labels at x 1084 pass true where the left column passes
            // false. Each label sits on the same point as a connector added below.
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::SUP1InPlus", 1084, 79, true, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::SUP1InMinus", 1084, 157, true, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::SUP2InPlus", 1084, 347, true, 30));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::SUP2InMinus", 1084, 425, true, 30));

            // Add static connectors

            AddChild(new Connector("probe 1a", 54, 46, isFirstDCActive));
            AddChild(new Connector("OUT1 aux", 54, 110, isFirstDCActive));
            AddChild(new Connector("GND1", 54, 172, isFirstDCActive));
            AddChild(new Connector("bus bar Vbatt", 54, 237, isFirstDCActive));
            // Both bus bar connectors follow the first DC path's flag, and the second path has no
            // bus bar connectors.
            AddChild(new Connector("bus bar GND", 54, 299, isFirstDCActive));
            AddChild(new Connector("OUT1", 54, 362, isFirstDCActive));
            AddChild(new Connector("GND1", 54, 425, isFirstDCActive));
            AddChild(new Connector("probe 1b", 54, 488, isFirstDCActive));

            AddChild(new Connector("probe 2a", 54, 614, isSecondDCActive));
            AddChild(new Connector("OUT2 aux", 54, 679, isSecondDCActive));
            AddChild(new Connector("GND2", 54, 741, isSecondDCActive));
            AddChild(new Connector("OUT2", 54, 805, isSecondDCActive));
            AddChild(new Connector("GND2", 54, 868, isSecondDCActive));
            AddChild(new Connector("probe 2b", 54, 931, isSecondDCActive));

            // Supply input connectors sit at the same four points as the right-hand labels and
            // take the first or second supply flag.
            AddChild(new Connector("+", 1084, 79, isFirstPSActive));
            AddChild(new Connector("-", 1084, 157, isFirstPSActive));
            AddChild(new Connector("+", 1084, 347, isSecondPSActive));
            AddChild(new Connector("-", 1084, 425, isSecondPSActive));

            // Add static subobjects

            AddChild(new Fuse("Fuse", 184, 110, 40, 18, isFirstDCActive));
            // Only the first DC path has this second fuse, on the bus bar Vbatt row at y 237. Its
            // Polyfuse4A text is drawn at (270, 177) in DrawInternal.
            AddChild(new Fuse("Fuse", 270, 237, 40, 18, isFirstDCActive));
            AddChild(new Fuse("Fuse", 184, 679, 40, 18, isSecondDCActive));

            // Resistors sit on the four probe rows (46, 488, 614, 931), and DrawInternal prints
            // the Res486 text above each of them.
            AddChild(new Resistor("Res", 268, 46, 40, 18, isFirstDCActive));
            AddChild(new Resistor("Res", 268, 488, 40, 18, isFirstDCActive));
            AddChild(new Resistor("Res", 268, 614, 40, 18, isSecondDCActive));
            AddChild(new Resistor("Res", 268, 931, 40, 18, isSecondDCActive));

            // Add interactive subobjects

            AddInteractiveChild(new SidewaysRelay("VTS::" + firstDCChannelName + "::AuxActive", 600, 95, 40, 38, config.OnlineStateProvider, true, isFirstDCActive));
            // Each DC path gets one relay on its aux row, keyed by that path's AuxActive signal
            // and given the shared online state provider.
            AddInteractiveChild(new SidewaysRelay("VTS::" + secondDCChannelName + "::AuxActive", 600, 664, 40, 38, config.OnlineStateProvider, true, isSecondDCActive));

            // The view-only switch is kept in a local because the tri-state switch of the same
            // path takes it as a constructor argument, so it has to be created first. Both
            // switches use the same ::Active signal and sit at x 480, on the aux row and on the
            // output row.
            var firstDCViewOnlySwitch = new VT7001ViewOnlySwitch("VTS::" + firstDCChannelName + "::Active", 480, 110, 80, 40, isFirstDCActive);
            AddInteractiveChild(firstDCViewOnlySwitch);
            var secondDCViewOnlySwitch = new VT7001ViewOnlySwitch("VTS::" + secondDCChannelName + "::Active", 480, 679, 80, 40, isSecondDCActive);
            AddInteractiveChild(secondDCViewOnlySwitch);

            AddInteractiveChild(new VT7001TriStateSwitch("VTS::" + firstDCChannelName + "::Active", 480, 362, 80, 40, config.OnlineStateProvider, firstDCViewOnlySwitch, isFirstDCActive));
            AddInteractiveChild(new VT7001TriStateSwitch("VTS::" + secondDCChannelName + "::Active", 480, 805, 80, 40, config.OnlineStateProvider, secondDCViewOnlySwitch, isSecondDCActive));

            // Stays -1 when the returned state is null or does not implement IVT7001ModuleState,
            // so the mode switch then receives -1 instead of a value read from the state.
            var interconnectionMode = -1;
            var moduleState = config.ChannelStateService.GetChannelState(config.ModuleInfo.Name);
            if (moduleState is IVT7001ModuleState)
            {
                interconnectionMode = ((IVT7001ModuleState)moduleState).InterconnectionMode;
            }
            // The mode switch is 175 wide and 840 high, fills the middle column, and is active
            // only for channel index -1.
            AddInteractiveChild(new VT7001ModeSwitch("ModeSwitch", 751, 467, 175, 840, config.OnlineStateProvider, interconnectionMode, isModeSwitchActive));

            // Sits between the second supply input's + and - connectors (y 347 and 425) and
            // follows that input's flag.
            AddInteractiveChild(new SidewaysSwapSwitch("VTS::" + polaritySwapChannelName + "::ReversePolarity", 990, 386, 120, 108, config.OnlineStateProvider, true, isSecondPSActive));

            // Current measures sit on each output row at x 370, between the left connectors and
            // the tri-state switch at x 480.
            AddInteractiveChild(new CurrentMeasure("I1", 370, 362, 35, 35, isFirstDCActive));
            AddInteractiveChild(new CurrentMeasure("I2", 370, 805, 35, 35, isSecondDCActive));
        }

        /// <summary>
        /// Paints the wiring in five sections, one for each channel index from 0 to 4. Each section
        /// starts with a pen selection on the toolbox singleton, and the first and last translates
        /// cancel each other.
        /// </summary>
        protected override void DrawInternal(IGraphics g)
        {
            // Moves the origin by (-610, -502.5), so points given in the 0..1220 by 0..1005 layout
            // are drawn centred on the schematic. The reverse translate at the end must stay
            // paired with this one.
            g.TranslateTransform(-BaseDimensions.Width/2.0f, -BaseDimensions.Height/2.0f);

            // The selected pens stay in effect for every later toolbox call until the next Select
            // call, so each section's drawing must come after its own selection.
            if (mChannelIndex == 0)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();
            }
            else
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            }

            // Channel 0
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 46, 320, 46);
            // Horizontal runs start at the left connectors (x 54) and end on the vertical buses
            // drawn below at x 212, 320, 570, 600 and 630.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 172, 212, 172);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 237, 320, 237);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 299, 212, 299);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 110, 460, 110);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 362, 480, 362);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 425, 664, 425);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 488, 320, 488);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 480, 347, 664, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 480, 377, 570, 377);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 480, 125, 600, 125);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 480, 95, 630, 95);

            // On the vertical buses, x 212 joins the GND rows at 172, 299 and 425, and x 320 joins
            // the probe, bus bar Vbatt and output rows.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 212, 172, 212, 425);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 320, 237, 320, 364);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 320, 46, 320, 235);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 630, 95, 630, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 320, 425, 320, 488);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 570, 377, 570, 425);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 600, 125, 600, 425);

            // Dots mark joins where a horizontal run ends on, or meets, a vertical bus.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 212, 299);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 212, 425);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 320, 237);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 320, 425);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 320, 362);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 570, 425);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 630, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 600, 425);

            // Hops mark crossings without a join. Examples are the x 212 bus crossing the Vbatt
            // row at y 237 and the x 600 bus crossing the y 347 run.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 212, 237);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 212, 362);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 320, 110);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 600, 347);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Polyfuse4A, 184, 51);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Polyfuse4A, 270, 177);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Res486, 268, 8);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Res486, 268, 454);

            // The dashed line at x 480 links the first path's view-only switch row (110) with its
            // tri-state switch row (362), and both switches share one ::Active signal.
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen, 480, 140, 480, 332);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawRedArrow(g, 410, 390, 45, "OUT1");
            

            // Channel 1

            if (mChannelIndex == 1)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();
            }
            else
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            }

            // Wiring of the second path repeats the first path's wiring lower down, without the
            // bus bar rows, their hop, or the second fuse.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 614, 320, 614);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 741, 212, 741);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 931, 320, 931);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 679, 460, 679);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 805, 480, 805);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 54, 868, 664, 868);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 480, 790, 664, 790);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 480, 820, 570, 820);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 480, 694, 600, 694);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 480, 664, 630, 664);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 320, 868, 320, 931);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 570, 820, 570, 868);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 630, 664, 630, 790);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 320, 614, 320, 804);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 212, 741, 212, 868);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 600, 694, 600, 868);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 212, 868);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 320, 805);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 320, 868);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 570, 868);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 630, 790);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 600, 868);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 212, 805);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 320, 679);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 600, 790);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Polyfuse4A, 184, 617);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Res486, 268, 577);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Res486, 268, 894);

            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen, 480, 709, 480, 775);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawRedArrow(g, 410, 835, 45, "OUT2");
            

            // Channel 2

            if (mChannelIndex == 2)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();
            }
            else
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            }

            // The internal supply section uses only lines. The vertical at x 1084 is broken by two
            // short horizontals at y 820 and 830 and ends at a bar at y 894, which is labelled
            // DGND just below.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 839, 790, 1084, 790);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 839, 868, 1084, 868);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1084, 790, 1084, 820);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1084, 830, 1084, 894);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1072, 894, 1096, 894);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1063, 820, 1105, 820);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 1070, 830, 1098, 830);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 1084, 868);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.VT7001PowerSupplyInt, 1120, 810, false);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "DGND", 1084, 900);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawRedArrow(g, 860, 824, 54, "PSInt");


            // Channels 3

            if (mChannelIndex == 3)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();
            }
            else
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            }

            // Wiring of the first supply input runs from x 839 to the + and - connectors at y 79
            // and 157.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 839, 79, 1084, 79);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 839, 157, 1084, 157);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.VT7001PowerSupply1, 1120, 100, false);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawRedArrow(g, 860, 115, 54, "PS1");


            // Channels 4

            if (mChannelIndex == 4)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();
            }
            else
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            }

            // These runs end at the same y as the second input's + and - connectors, so the
            // polarity swap switch placed between them lies on these lines.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 839, 347, 1084, 347);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 839, 425, 1084, 425);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.VT7001PowerSupply2, 1120, 370, false);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawRedArrow(g, 860, 383, 54, "PS2");

            // Leaves active pens selected for the next user of the toolbox, whichever section was
            // drawn last.
            SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();
            // Undoes the first translate with the same float halves, so the graphics transform
            // returns to its state before DrawInternal.
            g.TranslateTransform(BaseDimensions.Width/2.0f, BaseDimensions.Height/2.0f);
        }
    }
}
