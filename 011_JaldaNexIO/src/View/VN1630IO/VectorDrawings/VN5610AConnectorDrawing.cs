/*
 * Draws the VN5610A connector as a round plug with one digital IO pin and a digital ground
 * reference, without using the nine-pin base drawing. The constructor adds every vector object:
 * the title, the plug outline with its notch and dividing line, and two marker circles. It then
 * adds a label above the plug for the first digital pin and a fixed label below it for ground. The
 * pin label joins the name with a ModeToString text, and a disabled pin is drawn with the inactive
 * paint. cfg.DigiIOPins must not be empty, since First() throws on an empty sequence.
 */
using System;
using System.Drawing;
using System.Linq;
using JaldaNex.IO.Properties;
using JaldaNex.IO.VN1630IO;
using JaldaNex.IO.View.VectorGraphics;
using JaldaNex.IO.View.VectorGraphics.Common;
using JaldaNex.IO.View.VectorGraphics.Common.Primitives;
using VectorText = ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives.VectorText;

namespace JaldaNex.IO.View.VN1630IO.VectorDrawings
{
    /// <summary>
    /// Drawing for VN5610A
    /// </summary>
    class VN5610AConnectorDrawing: VectorDrawing
    {
        private readonly IVN1630IOConfig mCfg;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cfg"></param>
        public VN5610AConnectorDrawing(IVN1630IOConfig cfg)
        {
            mCfg = cfg;
            // This is the same canvas centre as the nine-pin drawings, and every shape below is
            // placed relative to it.
            var mid = new PointF(700f, 450f);

            // Header string
            var txtHead = new VectorText(new PointF(10f, 40f),
                string.Format(LocalStrings.ConnectorDrawingTitle, VN1600Variants.Variants[cfg.Variant].DisplayName),
                VectorText.Alignment.Near, VectorText.Alignment.Near)
            {
                Font = ConnectorDrawingToolbox.TitleFont
            };
            AddVectorObject(txtHead);

            // Base circle(plug)
            AddVectorObject(new VectorCircle(mid, 150f)
            {Paint = ConnectorDrawingToolbox.ConnectorPaintActive});

            // Inner part of plug (notch)
            AddVectorObject(new VectorCircleSegment(mid, 130f, 180f, 180f)
            {Paint = ConnectorDrawingToolbox.ConnectorPaintActive});

            // Seperating line
            AddVectorObject(new VectorLine(new PointF(mid.X - 130f, mid.Y), new PointF(mid.X + 130f, mid.Y))
            {Paint = ConnectorDrawingToolbox.ConnectorPaintActive});

            // Two indicator circles (top & bottom)
            AddVectorObject(new VectorCircle(new PointF(mid.X, mid.Y - 80f), 20f)
            {Paint = ConnectorDrawingToolbox.ConnectorPaintActive});
            // The markers sit 80 above and below the centre, inside the 150-radius outline. The
            // pin label goes at y 270 and the ground label at y 630, each 30 outside the outline's
            // top (300) and bottom (600).
            AddVectorObject(new VectorCircle(new PointF(mid.X, mid.Y + 80f), 20f)
            {Paint = ConnectorDrawingToolbox.ConnectorPaintActive});

            // Digital IO pin
            AddVectorObject(
                CreatePinDescriptor(cfg.DigiIOPins.First().Name, cfg.DigiIOPins.First().Mode,
                    new PointF(mid.X, mid.Y - 180f)));

            // Reference pin
            AddVectorObject(new VectorText(new PointF(mid.X, mid.Y + 180f),
                "Digital GND",
                VectorText.Alignment.Center, VectorText.Alignment.Center)
            {Font = ConnectorDrawingToolbox.ConnectorFont});
        }

        /// <summary>
        /// Create a pin descriptor. This is simply a text with pin name and function.
        /// </summary>
        /// <param name="name">Pin name.</param>
        /// <param name="mode">Pin mode.</param>
        /// <param name="position">Position of the text.</param>
        /// <returns>The required <see cref="VectorObject"/></returns>
        private VectorObject CreatePinDescriptor(string name, IOMode mode, PointF position)
        {
            // The label is the name followed by the mode in parentheses. For example, a pin named
            // DOUT in Function2 reads "DOUT (" plus the IoModeDisplayName_OutputPpActivationLine
            // text plus ")". An unlisted mode leaves empty parentheses.
            var compTxt = name + " (" + ModeToString(mode) + ")";
            var txt = new VectorText(position, compTxt,
                VectorText.Alignment.Center, VectorText.Alignment.Center)
            {
                Font = ConnectorDrawingToolbox.ConnectorFont
            };
            // Only disabled pins get an explicit paint; other modes keep VectorText's default
            // paint.
            if (mode == IOMode.Disabled)
                txt.Paint = ConnectorDrawingToolbox.ConnectorPaintInactive;
            return txt;
        }

        /// <summary>
        /// Convert the mode to string.
        /// </summary>
        /// <param name="mode">Mode to convert.</param>
        /// <returns>String representation of mode.</returns>
        private string ModeToString(IOMode mode)
        {
            // Unlike the VN1630 drawing, Function3 maps to IoModeDisplayName_InOut here, and
            // Function2 gives the activation-line text rather than IoModeDisplayName_OutputOc.
            switch (mode)
            {
                case IOMode.Disabled:
                    return LocalStrings.IoModeDisplayName_Disabled;
                case IOMode.Function1:
                    return LocalStrings.IoModeDisplayName_Input;
                case IOMode.Function2:
                    return LocalStrings.IoModeDisplayName_OutputPpActivationLine;
                case IOMode.Function3:
                    return LocalStrings.IoModeDisplayName_InOut;
            }
            // An empty result leaves "()" in the pin label.
            return string.Empty;
        }
    }
}
