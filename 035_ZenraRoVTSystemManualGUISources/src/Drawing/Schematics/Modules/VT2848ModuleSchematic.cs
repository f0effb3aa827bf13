/*
 * Builds the 1870×660 VT2848 module schematic. Four supply inputs enter on the left, with Vbatt
 * and Vext passing through fuses, and feed three horizontal rails that serve twelve output groups
 * of four channels each. The constructor adds labels, connectors, fuses, one switch and two
 * arrowheads per group, and DrawInternal draws the wiring in the same top-left coordinates. Both
 * loops start at x 315 and step by 126, which keeps each switch aligned with its wires.
 */
using System.Globalization;

using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    public class VT2848ModuleSchematic : Schematic
    {

        #region constructors
        public VT2848ModuleSchematic(ModuleSchematicsConfig config) : base(config.ModuleInfo.Name, 0, 0)
        {
            BaseDimensions.Width = 1870;
            BaseDimensions.Height = 660;

            // This comes after the size is set because the offset is half of it, so children use
            // the same top-left coordinates as DrawInternal.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::Vbatt", 45, 74));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND1", 45, 138));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::Vext", 45, 203));
            AddInteractiveChild(new VTSLabel(config.ModuleInfo.Name + "::GND2", 45, 264));

            AddChild(new Connector("Vbatt", 45, 74));
            AddChild(new Connector("ECU GND", 45, 138));
            AddChild(new Connector("Vext", 45, 203));
            AddChild(new Connector("ECU GND", 45, 264));

            AddChild(new Fuse("Fuse1", 203, 74, 40, 18));
            AddChild(new Fuse("Fuse2", 203, 203, 40, 18));

            int tx = 315;
            // Each pass covers four channels: i = 0 gives channels 1 to 4 at tx 315, and i = 11
            // gives channels 45 to 48 at tx 1701.
            for (int i = 0; i < 12; i++)
            {
                
                    int cha = i * 4 + 1;
                    int chb = cha + 3;
                    string tNameCaption = "OutputSource " + cha + " to " + chb; 
                    // The switch sits 15 right of the Vbatt tap. It gets this schematic's Name and
                    // the group index i along with the online state provider.
                    AddChild(new VT2848TwoStateSwitch(tNameCaption, tx + 15, 520, 40, 60, Name, i, config.OnlineStateProvider));
                
                AddChild(new ArrowHead("A1A", tx+16, 580, 8, 12, true));
                AddChild(new ArrowHead("A1A", tx+63, 580,8,12, true));
                tx += 126;
            }


        }
        #endregion
        #region methods

        protected override void DrawInternal(IGraphics g)
        {
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 48, 74, 268, 74);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 48, 138, 143, 138);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 48, 203, 246, 203);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 48, 264, 221, 264);
            // Three rails run to the right edge: Vbatt at y 304, Vext at 368 and ECU GND at 430.
            // Each is fed by a vertical dropping from its input wire.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 268, 304, 1870, 304);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 246, 368, 1870, 368);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 222, 430, 1870, 430);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 222, 264, 222, 343);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 222, 343, 222, 430);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 246, 281, 246, 368);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 246, 203, 246, 282);
            // GND1 drops at x 143 and joins the GND2 wire at the dot, hopping over the Vext wire
            // at y 203, so both grounds share one rail.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 143, 138, 143, 265);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, 268, 74, 268, 304);

            
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 143, 264);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, 143, 264);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, 143, 203);

            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Polyfuse7A, 203, 14, true);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, SchematicStrings.Polyfuse7A, 203, 141, true);

            // Each rail caption sits just above its rail near the right end.
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "Vbatt", 1814, 278, false);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "Vext", 1820, 343, false);
            SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "ECU GND", 1768, 403, false);

            int tx = 315;
            for (int i = 0; i < 12; i++)
            {
                // The Vbatt tap (tx) and the Vext tap (tx+30) stop at y 500 by the switch. The
                // switch output (tx+15) and the ground tap (tx+63) run down to y 580, where the
                // arrowheads sit.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, tx, 304, tx, 500);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, tx + 30, 368, tx + 30, 500);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, tx + 15, 515, tx + 15, 580);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLine(g, tx + 63, 430, tx + 63, 580);

                SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, tx, 304);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, tx + 30, 368);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawConnectionDot(g, tx + 63, 430);
                // Hops mark crossings that are not connections: the tx line over the Vext and GND
                // rails, and the tx+30 line over the GND rail.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, tx, 368);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, tx, 430);
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawLineHop(g, tx + 30, 430);

                int cha = i * 4 + 1;
                int chb = cha + 3;
                // The two-line caption is centred between the arrowheads, e.g. "channels" over "1
                // to 4" at x 354 for the first group.
                SingletonBase<SchematicDrawingToolbox>.Instance.DrawText(g, "channels\r\n" + cha.ToString(CultureInfo.InvariantCulture) + " to " + chb.ToString(CultureInfo.InvariantCulture), tx + 39, 590, true);
                tx += 126;
            }
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }

        #endregion
    }
}
