/*
 * Builds and draws the schematic for one channel of a PSI5 sensor-simulation piggy on a 1300 by
 * 850 canvas whose hard-coded coordinates run from its top-left corner. The constructor adds the
 * live children: connectors named after the parent module and channel, relays tied to the
 * online-state provider, arrowheads, and bus bar labels read through the sysvar provider.
 * DrawInternal moves the origin by half the canvas so the static wiring is centered on the
 * schematic's position, then GeneratedDrawingCode draws the fixed lines, junction dots, boxes and
 * labels. Child positions and static wiring share the same literal coordinates, so a symbol moved
 * in one place must be moved in the other.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Piggies
{
    /// <summary>
    /// Schematic for one sensor-simulation channel, built from a ChannelSchematicsConfig; all
    /// geometry is fixed and only relay states and bus bar labels change at run time.
    /// </summary>
    public class Psi5PiggySchematicSensorSim : Schematic
    {
        /// <summary>
        /// The base is given the channel name and a position of 0, 0; the canvas size is set
        /// afterwards in the body.
        /// </summary>
        public Psi5PiggySchematicSensorSim(ChannelSchematicsConfig cfg)
            : base(cfg.ChannelName, 0, 0)
        {
            BaseDimensions.Width = 1300;
            BaseDimensions.Height = 850;
            // The offset is set before any child is added, and with the sizes above it comes to
            // -650, -425. DrawInternal translates the static wiring by the same amounts, so
            // children and wiring stay in one coordinate frame.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // ChannelIndex is shifted by one for the name suffix, so index 0 yields "1" and names
            // such as "<module>::SentVdd_1". The invariant culture keeps the digits free of locale
            // formatting.
            string chIdx = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);
            // All six connectors sit at x 30, and each y matches a wire that GeneratedDrawingCode
            // runs to x 6: 150 for SENT VDD, 192 for probe 1, 235 for probe Vsup, 447 for ECU+,
            // 745 for ECU- and 787 for probe 2.
            AddConnectorChild(30, 150, cfg.ParentModuleName + "::SentVdd_"   + chIdx, "SENT VDD");
            AddConnectorChild(30, 192, cfg.ParentModuleName + "::ProbeA_"    + chIdx, "probe 1");
            AddConnectorChild(30, 235, cfg.ParentModuleName + "::ProbeV_"    + chIdx, "probe Vsup");
            AddConnectorChild(30, 447, cfg.ParentModuleName + "::EcuPlus_"   + chIdx, "ECU+");
            AddConnectorChild(30, 745, cfg.ParentModuleName + "::EcuMinus_"  + chIdx, "ECU-");
            AddConnectorChild(30, 787, cfg.ParentModuleName + "::ProbeB_"    + chIdx, "probe 2");

            // The four arrowheads sit at the tops of the bus columns at x 559, 601, 644 and 686,
            // where the vertical wires stop at y 171.
            AddChild(new ArrowHead ("A1A", 559, 165,  8, 12));
            AddChild(new ArrowHead ("A1B", 601, 165,  8, 12));
            AddChild(new ArrowHead ("A2A", 644, 165,  8, 12));
            AddChild(new ArrowHead ("A2B", 686, 165,  8, 12));

            // Each relay is placed over a contact drawn in GeneratedDrawingCode: this one over the
            // short-circuit contact at x 516, and the next over the contact at x 410 fed by the
            // triangle symbol.
            AddInteractiveChild(new Relay("RelaySensorPlusToSensorGnd", 516, 577, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay("RelayPsi5Current",           410, 255, 38, 40, cfg.OnlineStateProvider));

            // One relay per bus column, at y 297, over the slanted contact segments drawn between
            // y 298 and 315. The 1A and 2A relays sit on the plus rail and the 1B and 2B relays on
            // the ground rail.
            AddInteractiveChild(new Relay("RelaySensorPlusToBusBar1A",  559, 297, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay("RelaySensorGndToBusBar1B",   601, 297, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay("RelaySensorPlusToBusBar2A",  644, 297, 38, 40, cfg.OnlineStateProvider));
            AddInteractiveChild(new Relay("RelaySensorGndToBusBar2B",   686, 297, 38, 40, cfg.OnlineStateProvider));

            // Unlike the connector names, these keys carry the "VTS::" prefix. Each label is given
            // its own bar name and the opposite one of its pair, so the 1A column gets 1A then 1B
            // and the 1B column gets 1B then 1A.
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1A", 559, 155, SchematicStrings.BusBar1A, SchematicStrings.BusBar1B, cfg.SysvarProvider));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar1B", 601, 155, SchematicStrings.BusBar1B, SchematicStrings.BusBar1A, cfg.SysvarProvider));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2A", 644, 155, SchematicStrings.BusBar2A, SchematicStrings.BusBar2B, cfg.SysvarProvider));
            AddChild(new BusBarText("VTS::" + cfg.ParentModuleName + "::RelaySwapBusBar2B", 686, 155, SchematicStrings.BusBar2B, SchematicStrings.BusBar2A, cfg.SysvarProvider));
        }

        /// <summary>
        /// Draws the static wiring. Children added through the Add calls are not drawn here.
        /// </summary>
        protected override void DrawInternal(IGraphics g)
        {
            // The literal coordinates start at the top-left corner, so shifting by half the canvas
            // (650, 425) centers the drawing. With these even sizes this equals the integer offset
            // given to SetAddChildOffset.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
            GeneratedDrawingCode(g);
            // Undoes the shift so that anything drawn later on the same graphics object is not
            // offset. This works only because GeneratedDrawingCode leaves the transform as it
            // found it.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
        /// <summary>
        /// A static list of draw calls on the toolbox singleton with literal coordinates; it reads
        /// no instance state, so every channel draws identical wiring.
        /// </summary>
        private static void GeneratedDrawingCode(IGraphics g)
        {
            // Box from x 146 to 188 on the ECU+ line at y 447, labeled "shunt 1Ω". The next lines
            // join its ends to the junctions at x 114 and 218.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  146,  439,  188,  439);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  188,  439,  188,  456);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  188,  456,  146,  456);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  146,  456,  146,  439);

            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  114,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  218,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  146,  447,  114,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  218,  447,  188,  447);

            // Resistor box on the probe Vsup wire at y 235. The boxes at y 184 and at y 779 sit on
            // the probe 1 and probe 2 wires, and each of the three gets a "486Ω" label nearby.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  137,  226,  180,  226);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  180,  226,  180,  243);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  180,  243,  137,  243);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  137,  243,  137,  226);

            // Runs from the shunt's left junction to the ECU+ connector at x 6.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  114,  447,    6,  447);

            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "486Ω",  134,  201,  false);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  137,  184,  180,  184);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  180,  184,  180,  201);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  180,  201,  137,  201);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  137,  201,  137,  184);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  176,  779,  134,  779);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  134,  779,  134,  796);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  134,  796,  176,  796);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  176,  796,  176,  779);

            // Joins the right end of the probe 2 resistor to the probe 2 connector at y 787.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  134,  787,    6,  787);

            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "486Ω",  134,  159,  false);
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "486Ω",  130,  752,  false);

            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "resistance",  700,  399,  false);

            // Plus-rail column at x 559. It drops from the relay contact to the rail at y 446, and
            // the slanted segment from (559, 315) to (550, 298) draws the open contact under
            // RelaySensorPlusToBusBar1A.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  559,  349,  559,  446);
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  559,  446);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  559,  315,  550,  298);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  559,  298,  559,  264);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  559,  349,  559,  315);

            // Ground-side column at x 601, built the same way but running down to the ground rail
            // at y 745.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  601,  349,  601,  745);
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  601,  745);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  601,  315,  593,  298);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  601,  298,  601,  264);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  601,  349,  601,  315);

            // Second plus-side column at x 644, matching RelaySensorPlusToBusBar2A.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  644,  349,  644,  446);
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  644,  446);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  644,  315,  635,  298);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  644,  298,  644,  264);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  644,  349,  644,  315);

            // Second ground-side column at x 686, matching RelaySensorGndToBusBar2B.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  686,  349,  686,  745);
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  686,  745);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  686,  315,  678,  298);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  686,  298,  686,  264);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  686,  349,  686,  315);

            // Plus rail at y 446. The hops at x 601 and 686 show the ground columns crossing it
            // without a connection.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  559,  446,  644,  446);
            Singletons.SchematicDrawingToolbox.Instance.DrawLineHop(g,  601,  446);

            // Ground rail at y 745, joining the two ground-side columns.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  601,  745,  686,  745);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  644,  446,  729,  446);
            Singletons.SchematicDrawingToolbox.Instance.DrawLineHop(g,  686,  446);

            // Box from x 729 to 771 on the plus rail with a diagonal arrow through it, the
            // variable-resistance symbol labeled "resistance".
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  729,  455,  771,  455);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  771,  455,  771,  438);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  771,  438,  729,  438);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  729,  438,  729,  455);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  766,  430,  732,  464);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  732,  464,  766,  430);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  766,  430,  765,  429);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  765,  429,  768,  428);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  768,  428,  767,  431);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  767,  431,  766,  430);

            // The junction at x 814 on the plus rail feeds the vertical capacitor branch below it.
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  814,  446);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  771,  446,  814,  446);

            // Diagonal arrow across two plates at y 570 and 579, the adjustable capacitance
            // between the plus rail (y 446) and the ground rail (y 745) on column x 814.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  829,  564,  797,  596);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  797,  596,  829,  564);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  829,  564,  827,  563);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  827,  563,  831,  562);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  831,  562,  830,  566);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  830,  566,  829,  564);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  831,  579,  797,  579);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  831,  570,  797,  570);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  814,  617,  814,  579);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  814,  570,  814,  532);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  814,  532,  814,  446);

            // Ends the capacitor branch on the ground rail at x 814 and continues that rail to x
            // 1090.
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  814,  745);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  686,  745,  814,  745);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  814,  617,  814,  745);

            // Box from x 346 to 389 on the ECU+ line at y 447, labeled "polyfuse 250mA"; the line
            // through its middle carries the wire across it.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  346,  439,  389,  439);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  389,  439,  389,  456);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  389,  456,  346,  456);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  346,  456,  346,  439);

            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "polyfuse 250mA",  292,  408,  false);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  346,  447,  389,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  346,  447,  218,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "shunt 1Ω",  123,  458,  false);

            // Ground rail extended to x 1090, the bottom of both current-load boxes.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  814,  745, 1090,  745);
            // Upper parts of the four bus columns, running from y 264 to the arrowheads at y 171.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  559,  264,  559,  171);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  601,  264,  601,  171);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  644,  264,  644,  171);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  686,  264,  686,  171);

            // Switching element in the send path, drawn as a gate bar at x 1062, a broken channel
            // of three short segments at x 1067 and a small arrow near y 532. It is wired between
            // x 1090 at y 481 (up to the plus rail) and y 583 (down to the send load).
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1090,  551, 1090,  532);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1090,  532, 1067,  532);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1086,  532, 1067,  532);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1014,  551, 1062,  551);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1062,  551, 1062,  513);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1067,  513, 1090,  513);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1090,  513, 1090,  481);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1067,  551, 1090,  551);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1090,  551, 1090,  583);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1067,  507, 1067,  519);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1067,  538, 1067,  526);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1067,  557, 1067,  546);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1087,  537, 1077,  532);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1077,  532, 1087,  527);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1087,  527, 1087,  537);

            // Send current-load box; current reaches it only through the switching element above.
            Singletons.SchematicDrawingToolbox.Instance.DrawRect(g, 1048,  617,   85,   85);

            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "data",  918,  523,  false);

            // Idle current-load box, wired straight from the plus rail (x 1218, y 446) to the
            // ground rail, so its current does not depend on the switch.
            Singletons.SchematicDrawingToolbox.Instance.DrawRect(g, 1175,  617,   85,   85);
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1090,  745);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1218,  702, 1218,  745);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1218,  745, 1090,  745);

            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 1090,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1090,  446, 1218,  446);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1218,  446, 1218,  616);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1090,  481, 1090,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1090,  583, 1090,  617);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1090,  745, 1090,  702);

            // Modulation box labeled "data". Its output at x 1005 runs along y 551 to the gate bar
            // at x 1062, so it drives the switch in front of the send load.
            Singletons.SchematicDrawingToolbox.Instance.DrawRect(g, 0872,  519,  134,   64);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1014,  551, 1005,  551);

            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "send", 1068,  620,  false);

            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "idle", 1201,  620,  false);

            // Upper input of the triangle, taken from the junction at (114, 447), left of the
            // shunt. The hop at x 218 shows it crossing the vertical wire there without joining
            // it.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  114,  298,  114,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  261,  298,  114,  298);
            Singletons.SchematicDrawingToolbox.Instance.DrawLineHop(g,  218,  298);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  137,  192,    6,  192);

            // Lower input of the triangle, tapped at (218, 341) from the wire that runs down to
            // the shunt's right junction at (218, 447). Together the two inputs span the 1 Ω
            // shunt.
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  218,  341);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  261,  341,  218,  341);

            // The probe Vsup resistor's right end drops along x 218 to the shunt's right junction.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  180,  235,  218,  235);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  218,  235,  218,  447);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  137,  235,    6,  235);

            // Triangle with inputs at y 298 and 341 and its output point at (345, 319). The output
            // runs right to x 410 and up through the RelayPsi5Current contact.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  261,  361,  345,  319);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  345,  319,  261,  276);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  261,  276,  261,  361);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  410,  298,  410,  319);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  410,  319,  345,  319);

            // Short-circuit branch at x 516, from the ECU+ line at y 447 through the
            // RelaySensorPlusToSensorGnd contact (slanted from 583 to 566) down to the ground rail
            // at y 745.
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  516,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  516,  583,  508,  566);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  516,  566,  516,  532);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  516,  617,  516,  583);

            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  516,  745);
            Singletons.SchematicDrawingToolbox.Instance.DrawTextV(g,  "short circuit",  464,  629);

            // Continues the ECU+ line from the polyfuse to the short-circuit junction at x 516.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  516,  447,  389,  447);
            // The bus rail is drawn at y 446 and the connector line at y 447; this one-unit step
            // at x 559 joins them. The step at x 1090 further down does the same on the right.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  559,  446,  559,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  559,  447,  516,  447);

            // Ground rail continued left through the short-circuit junction to the ECU- connector
            // at x 6.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  601,  745,  516,  745);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  516,  745,    6,  745);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  516,  532,  516,  447);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  516,  745,  516,  617);

            // Box labeled "sync pulse" and "detection", fed at y 320 from the tip of the triangle
            // at (1111, 320).
            Singletons.SchematicDrawingToolbox.Instance.DrawRect(g, 1143,  286,  117,   68);
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "sync pulse", 1153,  293,  false);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1111,  320, 1119,  320);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1119,  320, 1119,  320);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1119,  320, 1143,  320);

            // Box labeled "sync pulse" and "trigger level"; its output at y 342 goes to the lower
            // input of the triangle at x 1026.
            Singletons.SchematicDrawingToolbox.Instance.DrawRect(g,  873,  314,  123,   55);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  997,  342, 1026,  342);

            // Small step shape drawn on the trigger-level input, between x 1032 and 1071.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1058,  310, 1058,  337);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1058,  337, 1045,  337);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1045,  337, 1045,  310);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1045,  310, 1058,  310);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1032,  337, 1045,  337);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1058,  310, 1071,  310);

            // Triangle from x 1026 to its tip at (1111, 320); its upper input at y 298 comes from
            // the plus rail through the wire added below.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1026,  363, 1111,  320);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1111,  320, 1026,  278);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1026,  278, 1026,  363);

            // Plus rail extended from the capacitor junction to x 1090, where it meets the
            // idle-load wire and the switch branch.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  814,  446, 1090,  446);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g, 1090,  446, 1090,  447);

            // Ground junction at x 516 taken down to y 787 and left to the probe 2 resistor, so
            // probe 2 reads the ground side.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  516,  745,  516,  787);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  516,  787,  176,  787);

            // Taps the plus rail at x 814 up to y 298 and across to the upper input of the
            // sync-pulse triangle.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  814,  446,  814,  298);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  814,  298, 1026,  298);

            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "detection",   1159,  323,  false);
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "modulation",   887,  548,  false);
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "current",     1057,  646,  false);
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "load",        1071,  671,  false);
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "current",     1184,  646,  false);
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "load",        1199,  671,  false);

            // Vertical label beside the capacitor branch at x 814.
            Singletons.SchematicDrawingToolbox.Instance.DrawTextV(g,  "capacitance",  774,  631);

            // Open contact under RelayPsi5Current at x 410, slanted between y 264 and 247, between
            // the triangle's output at y 319 and the junction at y 192.
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  410,  264,  402,  247);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  410,  247,  410,  213);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  410,  298,  410,  264);

            // Junction at (410, 192) that ties the RelayPsi5Current column to the probe 1 resistor
            // on the left and, through the wire up to y 150, to the SENT VDD connector.
            Singletons.SchematicDrawingToolbox.Instance.DrawConnectionDot(g,  410,  192);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  410,  256,  410,  192);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  410,  192,  180,  192);

            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  410,  192,  410,  150);
            Singletons.SchematicDrawingToolbox.Instance.DrawLine(g,  410,  150,    6,  150);

            // Labels for the trigger-level box drawn from x 873 to 996.
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "sync pulse",    885,  315,  false);
            Singletons.SchematicDrawingToolbox.Instance.DrawText(g,  "trigger level", 880,  341,  false);
        }
        }
}
