/*
 * Placeholder schematic for a VT2710 RS485 channel: the constructor only fixes a 320 by 455 canvas
 * and the upper-left child offset, adds no children, and DrawInternal writes the no-schematic
 * message.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels
{
    using System.Drawing;

    using global::ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using global::ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
    using Singletons;

    public class VT2710Rs485ChannelSchematic : Schematic
    {
        public VT2710Rs485ChannelSchematic(ChannelSchematicsConfig cfg)
            : base(cfg.ChannelName, 0, 0)
        {
            // Set dimensions:
            BaseDimensions.Width = 320;
            BaseDimensions.Height = 455;

            // The upper left corner is (0, 0).  Use this to install child objects.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);
        }

        protected override void DrawInternal(IGraphics g)
        {
            // No translation is applied, so the origin stays at the schematic centre and centred
            // alignment puts the message in the middle.
            g.DrawString(GeneralStrings.NoSchematicAvailable, Toolbox.Fonts.LargeFont, Brushes.Black, 0, 0, Toolbox.StringFormats.AlignCenterHV);
        }
    }
}
