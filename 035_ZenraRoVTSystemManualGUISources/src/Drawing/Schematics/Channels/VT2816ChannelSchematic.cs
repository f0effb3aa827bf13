/*
 * Builds and draws the schematic of one VT2816 channel, choosing one of three layouts from the
 * channel index. Indices 12 to 15 get the current path, indices below 8 get the voltage path, and
 * every other index (8 to 11 and 16 upward) gets a smaller voltage-only layout. The constructor
 * sizes the schematic and places labels, connectors and components at fixed coordinates.
 * DrawInternal draws the wires, junction dots, line hops and captions for the same layout in the
 * same coordinates. Both methods test mChannelIndex with the same conditions, so wires and
 * children only line up while those conditions stay identical.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    /// <summary>
    /// A class representing the schematics of a VT2816 channel
    /// </summary>
    public class VT2816ChannelSchematic : Schematic
    {
        /// <summary>
        /// Channel index kept from the config so DrawInternal can pick the same layout branch the
        /// constructor built.
        /// </summary>
        private readonly int mChannelIndex;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="cfg"></param>
        public VT2816ChannelSchematic(ChannelSchematicsConfig cfg)
            : base(cfg.ChannelName, 0, 0)
        {
            mChannelIndex = cfg.ChannelIndex;

            // Current-path layout for four channels, where indices 12 and 13 get
            // VT2816FunctionGenerator and 14 and 15 get VT2816FunctionGeneratorWithoutWF.
            if (mChannelIndex >= 12 && mChannelIndex < 16)
            {
                //Current path
                BaseDimensions.Width = 810;
                BaseDimensions.Height = 490;

                // Child coordinates below use a top-left origin, and this offset centres the
                // schematic on its own origin: 810 x 490 gives an offset of (-405, -245), matching
                // the translation DrawInternal applies before drawing wires.
                SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
                // Numbers the current channels from 1, so index 12 gives "1" and index 15 gives
                // "4". Invariant culture keeps the digits independent of the UI language.
                var idx = (cfg.ChannelIndex - 12 + 1).ToString(CultureInfo.InvariantCulture);
                // Each label sits on the same point as the connector it names, and DrawInternal
                // starts wire a at y = 301 and wire b at y = 443 beside these connectors.
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::outa_" + idx, 25, 301, false, 30, null));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::outb_" + idx, 25, 443, false, 30, null));
                AddChild(new Connector("a", 25, 301, true));
                AddChild(new Connector("b", 25, 443, true));


                // These two relays receive the online-state provider, unlike the view-only relays
                // of the other layouts. Their x positions 181 and 245 are where DrawInternal runs
                // the vertical relay wires.
                AddInteractiveChild(new Relay("RelayGnd", 181, 195, 38, 40, cfg.OnlineStateProvider, false));
                AddInteractiveChild(new Relay("RelayDGnd", 245, 195, 38, 40, cfg.OnlineStateProvider, false));
                AddChild(new ArrowHead("AH", 181, 122, 8, 12, false));
                AddChild(new Fuse("Fuse", 110, 301, 40, 18, true));
                AddChild(new ADConverter("ADC", 560, 268, 112, 112, false));
                AddChild(new OpAmpAdd("OpAmpAdd", 364, 301, 112, 112, true));

                //This differs between the 2816 channels
                if (mChannelIndex == 12 || mChannelIndex == 13)
                    AddChild(new VT2816FunctionGenerator("FG", 760, 268, 112, 200));
                else
                    AddChild(new VT2816FunctionGeneratorWithoutWF("FG", 760, 268, 112, 200));
            }
            else if (mChannelIndex < 8)
            {
                //Voltage path
                BaseDimensions.Width = 840;
                BaseDimensions.Height = 500;

                // Same centring as the current path: 840 x 500 shifts children by (-420, -250).
                SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
                // Voltage channels are numbered from their plain index plus one, so index 0 yields
                // "1" and index 7 yields "8".
                var idx = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);
                // The four labels sit on the Vin a, Vin b, Cin a and Cin b connector points added
                // just below.
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::vina_" + idx, 48, 28, false, 30, null));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::vinb_" + idx, 48, 124, false, 30, null));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::cina_" + idx, 48, 344, false, 30, null));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::cinb_" + idx, 48, 456, false, 30, null));

                //Connections
                AddChild(new Connector("Vin a", 48, 28, true));
                AddChild(new Connector("Vin b", 48, 124, true));
                AddChild(new Connector("Cin a", 48, 344, true));
                AddChild(new Connector("Cin b", 48, 456, true));

                //Components
                AddChild(new Fuse("Fuse", 133, 345, 40, 18, true));
                // RelayAGnd sits on the vertical wire at x = 246 that DrawInternal runs from the
                // Vin b line (y = 124) down to y = 229, where the AGND caption is drawn.
                AddInteractiveChild(new RelayViewOnly("RelayAGnd", 246, 170, 38, 40));
                AddChild(new Resistor("Res", 246, 400, 18, 40, true));
                AddChild(new OpAmp("OpAmp", 566, 98, 112, 174));
                AddChild(new ADConverter("ADC", 736, 98, 112, 112, false));
                // Placed at x = 450, where the Vin a and Vin b wires end (x = 452) together with
                // the branch wires at y = 76 and y = 172 coming up from the Cin lines.
                AddInteractiveChild(new VT2816TwinRelayViewOnly("voltage/current relays", 450, 100, 80, 194));
            }
            else
            {
                // Fallback layout for every index not caught above, that is 8 to 11 and 16 or
                // more; it has only the Vin a and Vin b inputs.
                BaseDimensions.Width = 545;
                BaseDimensions.Height = 310;
                SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
                // Same numbering as the voltage path, so index 8 yields "9".
                var idx = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::vina_" + idx, 40, 50, false, 30, null));
                AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::vinb_" + idx, 40, 162, false, 30, null));

                AddChild(new Connector("Vin a", 40, 50, true));
                AddChild(new Connector("Vin b", 40, 162, true));


                AddChild(new OpAmp("OpAmp", 266, 106, 112, 174));
                AddChild(new ADConverter("ADC", 467, 114, 112, 112, false));
                AddInteractiveChild(new RelayViewOnly("RelayAGnd", 143, 215, 38, 40));
            }
        }

        /// <summary>
        /// Contains the drawing itself
        /// </summary>
        /// <param name="g"></param>
        protected override void DrawInternal(Interfaces.IGraphics g)
        {
            // Moves the origin to the top-left corner so the literal coordinates below match the
            // child positions set in the constructor.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);

            if (mChannelIndex >= 12 && mChannelIndex < 16)
            {
                //Current path
                SchematicDrawingToolbox.Instance.DrawLine(g, 389, 332, 460, 332);
                SchematicDrawingToolbox.Instance.DrawLine(g, 387, 268, 766, 268);

                // Wire a runs from the connector at x = 25 through the fuse at x = 110 to the
                // adder, and wire b at y = 443 runs to x = 460, where the vertical from y = 332
                // joins it.
                SchematicDrawingToolbox.Instance.DrawLine(g, 32, 301, 387, 301);
                SchematicDrawingToolbox.Instance.DrawLine(g, 33, 443, 460, 443);

                SchematicDrawingToolbox.Instance.DrawLine(g, 242, 119, 248, 119);

                SchematicDrawingToolbox.Instance.DrawLine(g, 460, 332, 460, 443);
                // The relay verticals run from the arrowhead level y = 119 down to wire b. Where
                // they cross wire a at y = 301 a line hop is drawn, showing no connection, while a
                // dot at y = 443 marks the join.
                SchematicDrawingToolbox.Instance.DrawLine(g, 181, 119, 181, 444);
                SchematicDrawingToolbox.Instance.DrawLine(g, 245, 119, 245, 444);

                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 181, 443);
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 245, 443);
                SchematicDrawingToolbox.Instance.DrawLineHop(g, 181, 301);
                SchematicDrawingToolbox.Instance.DrawLineHop(g, 245, 301);

                // texts
                SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.ECUGND, 181, 110);
                SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.DGND, 245, 110);
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse200mA, 110, 237, true);
            }
            else if (mChannelIndex < 8)
            {
                //Voltage path
                SchematicDrawingToolbox.Instance.DrawLine(g, 357, 76, 452, 76);
                SchematicDrawingToolbox.Instance.DrawLine(g, 578, 98, 720, 98);
                SchematicDrawingToolbox.Instance.DrawLine(g, 388, 172, 452, 172);
                SchematicDrawingToolbox.Instance.DrawLine(g, 230, 229, 261, 229);
                SchematicDrawingToolbox.Instance.DrawLine(g, 475, 52, 530, 52);
                SchematicDrawingToolbox.Instance.DrawLine(g, 475, 148, 530, 148);
                // Vin a and Vin b wires run from the connectors to the twin relay at x = 452. Cin
                // a and Cin b stop at x = 357 and x = 388, where verticals climb to y = 76 and y =
                // 172.
                SchematicDrawingToolbox.Instance.DrawLine(g, 48, 28, 452, 28);
                SchematicDrawingToolbox.Instance.DrawLine(g, 48, 124, 452, 124);
                SchematicDrawingToolbox.Instance.DrawLine(g, 48, 344, 357, 344);
                SchematicDrawingToolbox.Instance.DrawLine(g, 48, 456, 388, 456);
                SchematicDrawingToolbox.Instance.DrawLine(g, 246, 344, 246, 455);
                SchematicDrawingToolbox.Instance.DrawLine(g, 246, 124, 246, 229);
                SchematicDrawingToolbox.Instance.DrawLine(g, 737, 98, 737, 233);
                SchematicDrawingToolbox.Instance.DrawLine(g, 357, 76, 357, 344);
                SchematicDrawingToolbox.Instance.DrawLine(g, 388, 172, 388, 456);
                // Dots mark the T-junctions on the x = 246 shunt and AGND verticals. The x = 357
                // vertical crosses Vin b at y = 124 without joining, so it gets a hop instead.
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 246, 456);
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 246, 344);
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 246, 124);

                SchematicDrawingToolbox.Instance.DrawLineHop(g, 357, 124);

                // texts.
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Polyfuse5A, 133, 280, true);
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Shunt, 294, 376, true);
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.AGND, 245, 230, true);
                SchematicDrawingToolbox.Instance.DrawTextBox(g, SchematicStrings.VoltageMeasurement, 737, 240, 180);
            }
            else
            {
                SchematicDrawingToolbox.Instance.DrawLine(g, 127, 274, 158, 274);
                SchematicDrawingToolbox.Instance.DrawLine(g, 47, 50, 237, 50);
                SchematicDrawingToolbox.Instance.DrawLine(g, 301, 106, 427, 106);
                SchematicDrawingToolbox.Instance.DrawLine(g, 47, 162, 237, 162);
                SchematicDrawingToolbox.Instance.DrawLine(g, 158, 274, 158, 274);
                SchematicDrawingToolbox.Instance.DrawLine(g, 143, 162, 143, 274);
                SchematicDrawingToolbox.Instance.DrawLine(g, 467, 115, 467, 249);
                SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 143, 162);
                SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.AGND, 143, 280, true);
                SchematicDrawingToolbox.Instance.DrawTextBox(g, SchematicStrings.VoltageMeasurement, 467, 253, 180);
            }
            // Reverses the earlier translation so the caller's transform is unchanged after
            // drawing.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
    }
}
