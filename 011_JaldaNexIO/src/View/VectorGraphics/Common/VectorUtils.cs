/*
 * Returns the signed angle in degrees, from -180 to 180, from the unit vector (0, 1) to the vector
 * from (x1, y1) to (x2, y2), via Atan2 of their cross and dot products; the vector (1, 0) gives
 * -90.
 */
using System;

namespace JaldaNex.IO.View.VectorGraphics.Common {
    internal class VectorUtils {
        public static float GetVectorAngle(float x1, float y1, float x2, float y2) {
            const float uX = 0;
            const float uY = 1;

            float dx = x2 - x1;
            float dy = y2 - y1;

            float cross = (uX * dy) - (dx * uY);
            float dot = (uX * dx) + (uY * dy);

            double arc = Math.Atan2(cross, dot);
            double angle = arc * 180.0 / Math.PI;
            return (float)angle;
        }
    }
}
