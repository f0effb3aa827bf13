using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    /// <summary>
    /// This class presents the user a conceptual schematic of the CANoe Load Simulation
    /// 2516 channel hardware.
    /// </summary>
    public class VT2516ChannelSchematic : Schematic
    {
        /// <summary>
        /// Stores the revision number of the hardware.
        /// </summary>
        private readonly int mRevisionNumber;

        /// <summary>
        /// Constructs the conceptual schematic for an VT2516 channel.
        /// </summary>
        /// <param name="cfg">A helper structure that contains configuration information for
        ///     drawing the channel's schematic.</param>
        public VT2516ChannelSchematic(ChannelSchematicsConfig cfg)
            : base(cfg.ChannelName, 0, 0)
        {
            // Set base physical dimensions
            this.BaseDimensions.Width = 1389;
            // Children are placed in this 1389 x 800 coordinate space, and the constructor and
            // DrawInternal both shift by half of it, so a change here moves every child and line
            // together.
            this.BaseDimensions.Height = 800;

            // Store the revision number.
            this.mRevisionNumber = cfg.HardwareVariant;

            // Set origin of children to center
            this.SetAddChildOffset(-this.BaseDimensions.Width / 2, -this.BaseDimensions.Height / 2);

            // Format the channel index
            string channelNoStr = (cfg.ChannelIndex + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Add all interactive children
            this.AddInteractiveChild(new VTSLabel($"{cfg.ParentModuleName}::LoadRes_{channelNoStr}", 45, 240, false));
            // Each label shares its x/y with the connector added below, so the name lines up with
            // the right terminal; the index is shown 1-based, so index 0 yields "_1".
            this.AddInteractiveChild(new VTSLabel($"{cfg.ParentModuleName}::Probe_{channelNoStr}", 45, 350, false));
            // The ECU line at y 460 is the node where relay lines, the probe branch at x 301 and
            // the load resistor branch at x 434 meet.
            this.AddInteractiveChild(new VTSLabel($"{cfg.ParentModuleName}::Ecu_{channelNoStr}", 45, 460, false));
            // The label names follow the pattern "<module>::<Kind>_<n>", and the same module name
            // prefixed with "VTS::" forms the bus bar's system variable name.
            this.AddInteractiveChild(new VTSLabel($"{cfg.ParentModuleName}::OrgLS_{channelNoStr}", 45, 571, false));

            // Add connectors to the mini-matrix.
            this.AddChild(new Connector("load resistor", 45, 240));
            // Connector y values 240, 350, 460 and 571 are also the y values of the horizontal
            // lines in DrawInternal; moving a connector means moving its line too.
            this.AddChild(new Connector("probe", 45, 350));
            // The fuse child sits at (370, 460), on this terminal's line.
            this.AddChild(new Connector("ECU", 45, 460));
            // The original load/sensor terminal feeds the sideways relay at (256, 571), which uses
            // the same y.
            this.AddChild(new Connector("original load/sensor", 45, 571));

            // Add A2A arrow head
            this.AddChild(new ArrowHead("A2A", 521, 129, 8, 12, false));

            // Add A1A arrow head
            this.AddChild(new ArrowHead("A1A", 585, 129, 8, 12, false));

            // Add A1B arrow head
            this.AddChild(new ArrowHead("A1B", 649, 129, 8, 12, false));

            // Add resistor
            this.AddChild(new Resistor("ResA", 250, 350, 40, 18, true));

            // Add fuse
            this.AddChild(new Fuse("Fuse", 370, 460, 40, 18, true));

            // Add bus bar text
            this.AddChild(
                new BusBarText($"VTS::{cfg.ParentModuleName}::RelaySwapBusBar", 521, 120,
                    SchematicStrings.BusBarA, SchematicStrings.BusBarB, cfg.SysvarProvider));

            // Add side-ways relay
            this.AddInteractiveChild(new SidewaysRelay("RelayOrgComponent", 256, 571, 38, 40, cfg.OnlineStateProvider));

            // Add load resistor relay
            this.AddInteractiveChild(new Relay("RelayLoadResistor", 434, 378, 38, 40, cfg.OnlineStateProvider));

            // Add relay bus bar and draw text description
            this.AddInteractiveChild(new Relay("RelayBusBar", 521, 378, 38, 40, cfg.OnlineStateProvider));

            // Add relay vBatt and draw text description
            this.AddInteractiveChild(new Relay("RelayVBatt", 585, 378, 38, 40, cfg.OnlineStateProvider));

            // Add relay GND and draw text description
            this.AddInteractiveChild(new Relay("RelayGnd", 649, 378, 38, 40, cfg.OnlineStateProvider));

            // Add capacitor depending on revision number
            if (this.mRevisionNumber < 1)
                this.AddChild(new Capacitor("Cap1", 126, 385, 30, 8));

            // Add A/D Converter #1
            this.AddChild(new ADConverter("ADC1", 1120, 256, 112, 112));

            // Add A/D Converter #2
            this.AddChild(new ADConverter("ADC2", 1120, 495, 112, 112, false));

            // Add measurement amplification
            this.AddChild(new OpAmp("OpAmp1", 922, 494, 112, 112));

            // Add terminator subtraction
            this.AddChild(new OpAmpAdd("OpAmp2", 922, 256, 112, 112, false));

            // Add Schmitt Trigger with inverting output
            this.AddChild(new SchmittTrigger("ST", 922, 700, 112, 112));

            // Add Function Generator
            this.AddChild(new DigitalFunctionGenerator("FG", 1295, 256, 160, 200));
        }

        /// <summary>
        /// Draws the channel's schematic.
        /// </summary>
        /// <param name="g">Graphics context to draw to.</param>
        protected override void DrawInternal(IGraphics g)
        {
            // Change origin to center.
            g.TranslateTransform(-this.BaseDimensions.Width / 2f, -this.BaseDimensions.Height / 2f);

            // Only draw capacitor for early hardware revisions.
            if (this.mRevisionNumber < 1)
            {
                // Draw Capacitor and dot for connection
                SchematicDrawingToolbox.Instance.DrawText(g, "3,3nF", 180, 370);
                // The capacitor's top plate sits at (126, 385) from the constructor, so this drop
                // from the probe line at y 350 runs past it to y 413, and the short horizontal at
                // y 413 (126 ± 12) forms the ground symbol under it.
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 126, 350);
                // Only revisions below 1 get this branch, matching the constructor's condition for
                // adding the Cap1 child; both checks must change together.
                SchematicDrawingToolbox.Instance.DrawLine(g, 126, 350, 126, 413);
                SchematicDrawingToolbox.Instance.DrawLine(g, 114, 413, 138, 413);
            }

            // Load resistor
            SchematicDrawingToolbox.Instance.DrawLine(g, 47, 240, 434, 240);

            // ADC2
            SchematicDrawingToolbox.Instance.DrawLine(g, 649, 312, 933, 312);

            // Probe
            SchematicDrawingToolbox.Instance.DrawLine(g, 47, 350, 301, 350); // Left

            // Amplifier
            SchematicDrawingToolbox.Instance.DrawLine(g, 963, 494, 1097, 494);

            // Terminator
            SchematicDrawingToolbox.Instance.DrawLine(g, 821, 526, 900, 526);

            // Original load
            SchematicDrawingToolbox.Instance.DrawLine(g, 47, 571, 434, 571);

            // Schmitt Trigger to line7 / ADC2 Eingang2
            SchematicDrawingToolbox.Instance.DrawLine(g, 774, 667, 884, 667);

            // Schmitt Trigger Ausgang7 to Function Generator Eingang5
            SchematicDrawingToolbox.Instance.DrawLine(g, 947, 700, 1006, 700);

            // Terminator Eingang2 to line9
            SchematicDrawingToolbox.Instance.DrawLine(g, 751, 730, 885, 730);

            // Func Eingang1 to ADC1
            SchematicDrawingToolbox.Instance.DrawLine(g, 774, 256, 1311, 256);

            // ECU
            SchematicDrawingToolbox.Instance.DrawLine(g, 47, 460, 899, 460);

            // Line Verbindung SideRelais -> Line7
            SchematicDrawingToolbox.Instance.DrawLine(g, 301, 350, 301, 460);

            // Line Verbindung LoadResistor -> Line 8 
            SchematicDrawingToolbox.Instance.DrawLine(g, 434, 460, 434, 571);

            // Line Verbindung ADC2 -> BusBar
            SchematicDrawingToolbox.Instance.DrawLine(g, 933, 268, 933, 312);

            // Line Verbindung ADC1 ->OPA1
            SchematicDrawingToolbox.Instance.DrawLine(g, 1122, 516, 1122, 579);

            // Line on the RLP
            SchematicDrawingToolbox.Instance.DrawLine(g, 434, 240, 434, 461);

            // Draw lines connecting to relay bus bars
            SchematicDrawingToolbox.Instance.DrawLine(g, 521, 129, 521, 460);
            // All three relay bus-bar lines start at y 129, the tips of the A2A, A1A and A1B arrow
            // heads, and end on the ECU line at y 460, where matching connection dots are drawn.
            SchematicDrawingToolbox.Instance.DrawLine(g, 585, 129, 585, 460);
            SchematicDrawingToolbox.Instance.DrawLine(g, 649, 129, 649, 460);

            // Draw lines connecting output to first element
            SchematicDrawingToolbox.Instance.DrawLine(g, 774, 256, 774, 460);
            // This continues the vertical at x 774 from the ECU line down to y 667, where the
            // Schmitt trigger input line starts; the dot at (774, 460) marks the junction.
            SchematicDrawingToolbox.Instance.DrawLine(g, 774, 460, 774, 667);
            // The vertical at x 821 crosses the ECU line at y 460 without joining it, so a line
            // hop is drawn there instead of a connection dot.
            SchematicDrawingToolbox.Instance.DrawLine(g, 821, 313, 821, 526);

            // RELAIS -> ADC
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 434, 460);
            // Dots mark real junctions; crossings without a junction, at (774, 312) and (821,
            // 460), get line hops so they are not read as connected.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 521, 460);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 585, 460);
            // The ADC2 line at y 312 leaves the GND bus-bar line here, so this junction is the
            // only dot off the ECU line at x 649.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 649, 312);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 649, 460);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 774, 460);
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 821, 312);

            // Probe
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 301, 460);

            // BusBar -> ADC
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 774, 312);

            // Terminator -> ADC
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 821, 460);

            // VT2516 PWM-Threshold
            SchematicDrawingToolbox.Instance.DrawTextBox(g, SchematicStrings.VT2516PWMThreshold, 630, 730, 250);


            // Messen
            SchematicDrawingToolbox.Instance.DrawTextBox(g, SchematicStrings.VoltageMeasurement, 1117, 607, 250);

            // VT2516 PWM-Messung
            SchematicDrawingToolbox.Instance.DrawTextBox(g, SchematicStrings.VT2516PWMMeasurement, 1117, 700, 250);

            // Battery line
            SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.ECUVbatt, 585, 120);

            // GND line
            SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.ECUGND, 649, 120);

            // Draw correct load in resistor.
            SchematicDrawingToolbox.Instance.DrawText(g, "1.2k\u03A9", 250, 312);

            // Draw correct current value for the fuse.
            SchematicDrawingToolbox.Instance.DrawText(g, "900mA", 370, 422);

            // Restore origin
            g.TranslateTransform(this.BaseDimensions.Width / 2f, this.BaseDimensions.Height / 2f);
        }
    }
}
