using System;
using System.Drawing;
using System.Globalization;
using JaldaNex.IO.Properties;
using JaldaNex.IO.VN1630IO;
using JaldaNex.IO.View.VectorGraphics;
using JaldaNex.IO.View.VectorGraphics.Common;
using JaldaNex.IO.View.VectorGraphics.Common.Primitives;
using VectorText = ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives.VectorText;

namespace JaldaNex.IO.View.VN1630IO.VectorDrawings
{
    /// <summary>
    /// Base drawing class for VN1630
    /// </summary>
    internal abstract class VN1630ConnectorDrawingBase : VectorDrawing
    {
        #region Methods

        /// <summary>
        /// Get pin information at specified index. This info is required for drawing.
        /// </summary>
        /// <param name="connectorPinIndex">Connector pin index.</param>
        /// <param name="cfg">IO configuration.</param>
        /// <returns>Drawing information for the pin.</returns>
        protected abstract PinDrawingInfo GetPinInfoAt(int connectorPinIndex, IVN1630IOConfig cfg);

        /// <summary>
        /// Convert the mode to string to be displayed in the connector
        /// </summary>
        /// <param name="mode">IO Mode</param>
        /// <param name="realPinIndex">Real pin index</param>
        /// <returns>String</returns>
        protected abstract string ModeToString(IOMode mode, int realPinIndex);

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cfg"></param>
        protected VN1630ConnectorDrawingBase(IVN1630IOConfig cfg)
        {
            // "Canvas" midpoint
            const float midX = 700f;
            // The connector outline is drawn symmetrically around this midpoint, and pins run from
            // midY - 190 to midY + 170 (i = 0..8 at 45 px steps).
            const float midY = 450f;

            // Helper variables for bezier definition
            var pPlugUpLeft = new PointF(midX - 80f, midY - 200f);
            // The right side is 20 px shorter than the left at each end, so the outline tapers
            // like a D-sub shell.
            var pPlugUpRight = new PointF(midX + 80f, midY - 180f);

            // Mirror of the upper pair across midY, so both curves bulge away from the pin field.
            var pPlugDownLeft = new PointF(midX - 80f, midY + 200f);
            var pPlugDownRight = new PointF(midX + 80f, midY + 180f);

            // Header string
            var txtHead = new VectorText(new PointF(10f, 40f),
                string.Format(LocalStrings.ConnectorDrawingTitle, VN1600Variants.Variants[cfg.Variant].DisplayName),
                VectorText.Alignment.Near, VectorText.Alignment.Near)
            {
                Font = ConnectorDrawingToolbox.TitleFont
            };
            AddVectorObject(txtHead);

            // Plug should look like a flat socket plug
            AddVectorObject(new VectorBezier(pPlugUpLeft,
                new PointF(pPlugUpLeft.X, pPlugUpLeft.Y - 80f),
                new PointF(pPlugUpRight.X, pPlugUpRight.Y - 50f),
                pPlugUpRight)
            {Paint = ConnectorDrawingToolbox.ConnectorPaintActive});

            // Same shape as the upper curve, with the control points pushed downward instead of
            // upward.
            AddVectorObject(new VectorBezier(pPlugDownLeft,
                new PointF(pPlugDownLeft.X, pPlugDownLeft.Y + 80f),
                new PointF(pPlugDownRight.X, pPlugDownRight.Y + 50f),
                pPlugDownRight)
            {Paint = ConnectorDrawingToolbox.ConnectorPaintActive});

            // Connecting the left side of the bezier (medium line)
            AddVectorObject(new VectorLine(pPlugUpLeft, pPlugDownLeft)
            {Paint = ConnectorDrawingToolbox.ConnectorPaintActive});

            // Connecting the right side of the bezier
            AddVectorObject(new VectorLine(pPlugUpRight, pPlugDownRight)
            {Paint = ConnectorDrawingToolbox.ConnectorPaintActive});

            // We have to change the sequence of the circles, to get a visually correct pattern:
            var visualOrder = new[] { 1, 6, 2, 7, 3, 8, 4, 9, 5 };

            // i => i%2==0 -> left
            // else -> right
            for (var i = 0; i < 9; i++)
            {
                // Even loop positions go to the left column and odd ones to the right, so the rows
                // zig-zag between the columns.
                var left = i % 2 == 0;
                // visualOrder puts pins 1-5 in the left column and 6-9 in the right, top to
                // bottom. For example, i = 1 draws pin 6 on the right at midY - 145.
                var pinIdx = visualOrder[i];

                // Location of the pin ring
                var relativeLocation = new PointF(midX + (left ? -40 : 40), midY - 190f + i * 45f);

                // Acquire pin config info
                var info = GetPinInfoAt(pinIdx, cfg);

                // A pin is drawn with the active paint only when it is both used and active. An
                // unused pin, or a used pin in Disabled mode, is greyed out.
                var usedPaint = (info.IsUsed && info.IsActive)
                    ? ConnectorDrawingToolbox.ConnectorPaintActive
                    : ConnectorDrawingToolbox.ConnectorPaintInactive;

                // Draw the wire
                if (info.IsUsed)
                {
                    // The wire runs from the ring edge (radius 15) outward to the point where the
                    // label text is anchored 70 px from the ring centre.
                    AddVectorObject(new VectorLine(
                        new PointF(relativeLocation.X + (left ? -15 : 15), relativeLocation.Y),
                        new PointF(relativeLocation.X + (left ? -70 : 70), relativeLocation.Y))
                    {Paint = usedPaint});
                }

                // Draw the ring
                AddVectorObject(new VectorCircle(relativeLocation, 15f)
                {Paint = usedPaint});

                // Draw the pin number under the ring
                var relPos = pinIdx.ToString(CultureInfo.InvariantCulture);
                // The number sits 36 px below the ring centre, which keeps it clear of the 15 px
                // ring radius.
                var pinTxt =
                    new VectorText(new PointF(relativeLocation.X, relativeLocation.Y + 36f),
                        relPos,
                        VectorText.Alignment.Center, VectorText.Alignment.Center)
                    {
                        Font = ConnectorDrawingToolbox.PinNumberFont,
                        Paint = usedPaint
                    };
                AddVectorObject(pinTxt);

                // Draw the information describing the pin
                var txtRelLoc = new PointF(relativeLocation.X + (left ? -70 : 70), relativeLocation.Y);
                // Left labels are right-aligned (Far) so that the text ends at the wire tip. Right
                // labels start there instead.
                var txtAlignment = left ? VectorText.Alignment.Far : VectorText.Alignment.Near;

                var txtInfo = new VectorText(txtRelLoc, info.DisplayString, txtAlignment, VectorText.Alignment.Center)
                {
                    Font = ConnectorDrawingToolbox.ConnectorFont
                };
                // Only disabled pins get the inactive paint on their label. Every other label
                // keeps the font's default paint, even for an unused pin, whose DisplayString is
                // whatever a default PinDrawingInfo yields.
                if (info.Mode == IOMode.Disabled)
                    txtInfo.Paint = usedPaint;
                AddVectorObject(txtInfo);
            }
        }

        #endregion
    }
}
