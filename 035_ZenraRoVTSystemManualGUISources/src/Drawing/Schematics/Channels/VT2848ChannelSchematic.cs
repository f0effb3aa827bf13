/*
 * Builds and draws the schematic of one VT2848 digital channel in a single fixed 740 x 690 layout.
 * The constructor adds the I/O label and connector, fuse, arrowheads, Schmitt trigger, transistor
 * block and a function generator. DrawInternal draws the wires and captions between these parts in
 * the same top-left coordinates. The channel index picks variants: indices below 32 get a function
 * generator without PWM, and indices below 16 get a different measurement caption.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    /// <summary>
    /// Class containg the schematics of a 2848 channel
    /// </summary>
    public class VT2848ChannelSchematic : Schematic
    {
        /// <summary>
        /// Kept for DrawInternal, which chooses the measurement caption from it.
        /// </summary>
        private readonly int mChannelIndex;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cfg"></param>
        public VT2848ChannelSchematic(ChannelSchematicsConfig cfg)
            : base(cfg.ChannelName, 0, 0)
        {
            BaseDimensions.Width = 740;
            BaseDimensions.Height = 690;
            mChannelIndex = cfg.ChannelIndex;
            // Shifts children by (-370, -345) so the schematic is centred on its origin;
            // DrawInternal applies the same translation before drawing.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
            // Channels are numbered from 1, so index 0 gives the label suffix "1".
            var idx = (cfg.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);
            AddInteractiveChild(new VTSLabel(cfg.ParentModuleName + "::VT2848ch_" + idx, 46, 424, false, 30, null));
            AddChild(new Connector("digital I/O", 46, 424, true));

            AddChild(new Fuse("Fuse", 155, 424, 40, 18, true));
            // The arrowheads at x = 371 and x = 474 top the vertical wires DrawInternal draws down
            // to y = 414, with their captions at y = 130.
            AddChild(new ArrowHead("AH1", 371, 145, 8, 12, false));
            AddChild(new ArrowHead("AH2", 474, 145, 8, 12, false));
            AddChild(new SchmittTrigger("ST", 410, 590, 112, 112));
            //This differs between the 48 channels
            if (cfg.ChannelIndex < 32)
                AddChild(new DigitalFunctionGeneratorWithoutPWM("FG", 608, 304, 160, 200));
            else
                AddChild(new DigitalFunctionGenerator("FG", 608, 304, 160, 200));
            AddChild(new TransistorBlock("TB", 383, 304, 50, 168));
        }

        /// <summary>
        /// Draws the schematic itself
        /// </summary>
        /// <param name="g"></param>
        protected override void DrawInternal(Interfaces.IGraphics g)
        {
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
            SchematicDrawingToolbox.Instance.DrawLine(g, 371, 414, 473, 414);
            SchematicDrawingToolbox.Instance.DrawLine(g, 46, 424, 237, 424);
            SchematicDrawingToolbox.Instance.DrawLine(g, 237, 560, 387, 560);
            SchematicDrawingToolbox.Instance.DrawLine(g, 435, 590, 624, 590);
            SchematicDrawingToolbox.Instance.DrawLine(g, 237, 304, 640, 304);
            SchematicDrawingToolbox.Instance.DrawLine(g, 182, 620, 387, 620);
            SchematicDrawingToolbox.Instance.DrawLine(g, 640, 304, 640, 305);
            SchematicDrawingToolbox.Instance.DrawLine(g, 237, 304, 237, 560);
            SchematicDrawingToolbox.Instance.DrawLine(g, 371, 145, 371, 414);
            SchematicDrawingToolbox.Instance.DrawLine(g, 474, 145, 474, 414);
            // The dot marks where the input wire ending at x = 237 meets the vertical from y = 304
            // to y = 560. The hop at (474, 304) shows that vertical crossing the y = 304 wire
            // without connecting.
            SchematicDrawingToolbox.Instance.DrawConnectionDot(g, 237, 424);
            SchematicDrawingToolbox.Instance.DrawLineHop(g, 474, 304);

            SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.VBattVext, 371, 130);
            SchematicDrawingToolbox.Instance.DrawTextV(g, SchematicStrings.ECUGND, 474, 130);
            SchematicDrawingToolbox.Instance.DrawText(g, SchematicStrings.Fuse200mA, 155, 360, true);
            SchematicDrawingToolbox.Instance.DrawTextBox(g, SchematicStrings.VT2516PWMThreshold, 150, 620, 180);
            // Indices 0 to 15 get one caption and all higher indices the other, a split separate
            // from the 32 boundary used for the function generator.
            SchematicDrawingToolbox.Instance.DrawTextBox(g, (mChannelIndex < 16) ? SchematicStrings.VT2516PWMMeasurement : SchematicStrings.VT2516PWMMeasurementOnly, 660, 590, 220);
            // Undoes the opening translation so the caller's transform is unchanged.
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }
    }
}
