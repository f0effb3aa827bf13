/*
 * Geometry helpers for timeline bars, where timestamps are used directly as x coordinates: overlap
 * tests for long and int rectangles, and builders that make a fixed-height bar centred on y = 0.
 * The open-bar builder clips the bar's end to the canvas's visible world section and returns null
 * when nothing remains.
 */
using System;

namespace JaldaNex.StateMonitor.Rendering
{
    static class Helpers 
    {
        /// <summary>
        /// Edges count as touching: because every rejection uses a strict comparison, r1 spanning x
        /// 0..10 and r2 starting at x 10 still overlap.
        /// </summary>
        public static bool CheckOverlap(Rectangle<long> r1, Rectangle<long> r2)
        {
            // no overlap:
            if ((r1.location.x + r1.width) < r2.location.x) return false;
            if (r1.location.x > (r2.location.x + r2.width)) return false; 
            if (r1.location.y > (r2.location.y + r2.height)) return false;
            if ((r1.location.y + r1.height) < r2.location.y) return false;

            return true;
        }

        public static bool CheckOverlap(Rectangle<int> r1, Rectangle<int> r2)
        {
            // no overlap:
            if ((r1.location.x + r1.width) < r2.location.x) return false;
            if (r1.location.x > (r2.location.x + r2.width)) return false;
            if (r1.location.y > (r2.location.y + r2.height)) return false;
            if ((r1.location.y + r1.height) < r2.location.y) return false;

            return true;
        }

        /// <summary>
        /// Ignores y, so bars on different rows overlap whenever their x ranges touch or intersect.
        /// </summary>
        public static bool CheckOverlapXOnly(Rectangle<long> r1, Rectangle<long> r2)
        {
            // no overlap:
            if ((r1.location.x + r1.width) < r2.location.x) return false;
            if (r1.location.x > (r2.location.x + r2.width)) return false;
            return true;
        }

        public static Rectangle<long> CreateRectangleFromTimestamps(IDrawingCanvas canvas, long startNs, long endNs, long additionalOffset)
        {
            long pos = 0;
            long height = 18;
            long width = endNs - startNs + additionalOffset;

            // Height 18 around pos 0 puts the top edge at -9. For example, start 100, end 150 and
            // additionalOffset 5 give width 55.
            return new Rectangle<long>(startNs, pos - height / 2, width, height);
        }

        public static Rectangle<long> CreateOpenRectangleFromTimestamp(IDrawingCanvas canvas, long startNs, long currentSimTime)
        {
            IWorldSection worldSection = canvas.WorldSection;
            long end = worldSection.WorldOffset.x + worldSection.WorldWidth;
            // the open rectangle ends at the current simulation time if it lies before the visible end
            long endNs = Math.Min(currentSimTime, end);

            // nothing to draw if the value starts after the end of the area
            if (startNs > endNs)
            {
                // Callers must handle null. A start equal to the end still yields a zero-width
                // rectangle.
                return null;
            }

            long pos = 0;
            long height = 18;

            long width = endNs - startNs;

            return new Rectangle<long>(startNs, pos - height / 2, width, height);
        }
    }
}
