/*
 * Holds shared paints and fonts for connector drawings. The active and inactive paints differ only
 * in color, black versus dark gray, and both stroke at width 2.6 without fill. The three fonts use
 * pixel sizes 28, 22 and 32.
 */
using JaldaNex.IO.View.VectorGraphics.Common;
using JaldaNex.IO.View.VectorGraphics.Common.Primitives;
using System.Drawing;

namespace JaldaNex.IO.View.VectorGraphics {
    internal class ConnectorDrawingToolbox {
        public static VectorPaint ConnectorPaintActive = new VectorPaint() { BorderColor = Color.Black, FillColor = Color.Black, BorderWidth = 2.6f, HasBorder = true };
        public static VectorPaint ConnectorPaintInactive = new VectorPaint() { BorderColor = Color.DarkGray, FillColor = Color.DarkGray, BorderWidth = 2.6f, HasBorder = true };

        public static VectorFont ConnectorFont = new VectorFont(28.0f);
        public static VectorFont PinNumberFont = new VectorFont(22.0f);
        public static VectorFont TitleFont = new VectorFont(32.0f);
    }
}
