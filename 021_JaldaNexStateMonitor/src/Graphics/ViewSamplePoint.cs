/*
 * Holds the sample times shown as markers on the timeline and paints them. ViewSamplePoint is a
 * time plus a hover flag, and Comparer orders points by time alone, so a point built from a bare
 * time can serve as a search key. Painter reads the sorted sample list passed to its constructor,
 * takes the samples between the view's XMin and XMax, and chooses a method by count. Under 20000
 * samples, StandardDrawing walks them in order and merges close neighbours into runs; otherwise
 * DivideAndPaint2 halves the time range recursively and reports whether a range is too dense to
 * resolve.
 */
using System;
using System.Collections.Generic;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Graphics
{
    internal class ViewSamplePoint
    {
        private long mTime;
        private bool mMarkerHovered;
        private int painterJumpDistance = -1;

        public const int MaxDisplayedSamplingItems = 30000;

        public ViewSamplePoint(long timeNs)
	    {
            mTime = timeNs;
            mMarkerHovered = false;
	    }

        /// <summary>
        /// Builds a new point at time 0 on every read, so two reads never return the same instance.
        /// </summary>
        public static ViewSamplePoint Empty
        {
            get
            {
                return new ViewSamplePoint(0);
            }
        }

        public long Time
        {
            get
            {
                return mTime;
            }
        }

        public bool MarkerHovered
        {
            get
            {
                return mMarkerHovered;
            }
            set
            {
                mMarkerHovered = value;
            }
        }

        /// <summary>
        /// The y is fixed at -10 and worldRect does not affect the result; the other Painter
        /// drawing uses y -9.
        /// </summary>
        private Point<long> ToPoint(Rectangle<long> worldRect)
        {
            return new Point<long>(mTime, -10);
        }

        /// <summary>
        /// Comparer class for binary searches over the sample points
        /// </summary>
        public class Comparer : IComparer<ViewSamplePoint>
        {
            /// <summary>
            /// Compare method
            /// </summary>
            /// <param name="x">x is searched for</param>
            /// <param name="y">to be searched within y</param>
            /// <returns>1 if x is greater than y, 0 if x is equal to y, -1 if x is smaller than y</returns>
            public int Compare(ViewSamplePoint x, ViewSamplePoint y)
            {
                // Only mTime is compared, so points with equal times compare equal even if their
                // hover flags differ.
                if (x.mTime > y.mTime)
                {
                    return 1;
                }
                if (x.mTime < y.mTime)
                {
                    return -1;
                }
                return 0;
            }
        }

        public class Painter : IDrawableItem
        {
            /// <summary>
            /// One comparer serves every search because it holds no state.
            /// </summary>
            private static readonly Comparer mComparer = new Comparer();

            private const bool ENABLE_OPTIMIZING = false;
            private const int cLineWidth = 4;
            private const int cEndOfLineOffsetPx = 1;
            private const int cMinSamplesForRecursiveAlgorithm = 20000;

            private readonly Buffers.SortedCircularList<ViewSamplePoint> mSampleList;
            private readonly Component.ComponentConfiguration mConf;

            public Painter(ref Buffers.SortedCircularList<ViewSamplePoint> dataRef, 
                                        Component.ComponentConfiguration conf)
            {
                mSampleList = dataRef;
                mConf = conf;
            }

            public void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
            {
                if (!mConf.ShowSamplingPoints)
                    return;

                IWorldSection section = background.WorldSection;

                long start = section.XMin;
                long end = section.XMax;

                // The two bounds are points built only to act as search keys for GetRange.
                List<ViewSamplePoint> visibleSamples = mSampleList.GetRange(new ViewSamplePoint(start),
                                                                              new ViewSamplePoint(end),
                                                                              mComparer);

                int visibleCount;
                if ((visibleCount = visibleSamples.Count) > 0)
                {
                    if (visibleCount < cMinSamplesForRecursiveAlgorithm)
                    {
                        StandardDrawing(background, visibleSamples.ToArray());
                        return;
                    }

                    // longest distance between two samples where painting will be faster
                    // than drawing in granularity of one pixel
                    long max = (long)(2.0D * 3 * section.PixelWidth);

                    // The dense threshold is 6 pixel widths, and the recursion covers the view
                    // from XMin across WorldWidth. At 1000 ns per pixel and a 1,000,000 ns view,
                    // ranges halve through 500000, 250000 and so on until 3906 falls below 6000,
                    // so each dense leaf spans about 4 pixels.
                    bool isDense = DivideAndPaint2(background, 
                                visibleSamples, 0, visibleCount, start, section.WorldWidth, max, -9);

                    // True means every sub-range was dense and nothing was painted below, so one
                    // line covers the whole view.
                    if (isDense)
                    {
                        DrawLine2(background, start, end, -9);
                    }
                }
            }


            /// <summary>
            /// Consecutive samples no more than 5 pixel widths apart form a run, which DrawLine
            /// draws from its first to its last sample; a sample farther than that from both
            /// neighbours is drawn as a point. At 100 ns per pixel, samples at 0, 300, 600 and 2000
            /// give a run from 0 to 600, drawn as a line from -100 to 700 because 600 exceeds 2
            /// pixel widths, plus a lone point at 2000.
            /// </summary>
            public void StandardDrawing(IBackgroundCanvas canvas, ViewSamplePoint[] visibleSamples)
            {
                IWorldSection section = canvas.WorldSection;
                Rectangle<long> worldRect = section.GetWorldRectangle();
                double pixelWidth = section.PixelWidth;
                var minTimeDiffForDistinctPoints = (long)(5*pixelWidth);

                double minTimeForLine = 2 * pixelWidth;
                long endTimeOffset = (long)(cEndOfLineOffsetPx * pixelWidth);

                int sampleCount = visibleSamples.Length;
                // With no samples, point stays null, the loop does not run and nothing is drawn.
                ViewSamplePoint point = (sampleCount > 0) ? visibleSamples[0] : null;
                ViewSamplePoint runStart = null;
                int runStartIndex = -1;
                for (int i = 1; i < sampleCount; i++)
                {
                    ViewSamplePoint sample = visibleSamples[i];
                    long timeDiff = sample.mTime - point.mTime;
                    if (timeDiff > minTimeDiffForDistinctPoints)
                    {
                        // runStart marks where the current dense run starts; null means the previous
                        // sample stood alone.
                        if (runStart == null)
                        {
                            canvas.DrawPoint(this, point.ToPoint(worldRect));
                        }
                        else
                        {
                            // The samples are sorted, so a run whose samples all share one time
                            // has no span and is drawn as a single point.
                            if (point.mTime > runStart.mTime)
                            {
                                DrawLine(canvas, worldRect, runStart, point, minTimeForLine, 
                                    minTimeDiffForDistinctPoints, endTimeOffset);
                            }
                            else
                            {
                                canvas.DrawPoint(this, point.ToPoint(worldRect));
                            }
                            runStart = null;
                        }
                    }
                    else if (runStart == null)
                    {
                        // runStartIndex is written but never read.
                        runStart = point;
                        runStartIndex = i;
                    }
                    point = sample;
                }
                // After the loop the last sample either stands alone or closes the run that is
                // still open.
                if (point != null)
                {
                    if (runStart == null)
                    {
                        canvas.DrawPoint(this, point.ToPoint(worldRect));
                        return;
                    }

                    DrawLine(canvas, worldRect, runStart, point, minTimeForLine, 
                        minTimeDiffForDistinctPoints, endTimeOffset);
                }
            }

            /// <summary>
            /// Splits by sample index instead of by time: one sample or a zero time span gives a
            /// point, a span under minTimeRange reports dense, and any other span recurses into
            /// both halves. With an odd count the halves share one sample; count 5 gives
            /// start..start+2 and start+2..start+4. When both halves are dense, only the call
            /// covering the whole list draws a line over its span, and smaller calls pass true up.
            /// </summary>
            private bool DivideAndPaint1(IBackgroundCanvas canvas, Rectangle<long> worldRect, 
                List<ViewSamplePoint> samples, int start, int end, long minTimeRange, long pointY)
            {
                int count = end - start;
                if (count == 1)
                {
                    canvas.DrawPoint(this, new Point<long>(samples[start].mTime, pointY));
                    return false;
                }

                long time = samples[start].mTime;
                long timeRange = samples[end - 1].mTime - time;

                if (timeRange == 0L)
                {
                    canvas.DrawPoint(this, new Point<long>(samples[start].mTime, pointY));
                    return false;
                }
                if (timeRange < minTimeRange)
                {
                    // count is at least 2 here, so this always returns true.
                    return (count > 0);
                }
                int half = count >> 1;
                bool firstHalfDense = DivideAndPaint1(canvas, worldRect, samples, start, end - half, minTimeRange, pointY);
                bool secondHalfDense = DivideAndPaint1(canvas, worldRect, samples, start + half, end, minTimeRange, pointY);
                if (firstHalfDense)
                {
                    if (secondHalfDense)
                    {
                        if (count < samples.Count)
                        {
                            return true;
                        }
                        canvas.DrawHorizontalLine(this, time, time + timeRange, pointY, cLineWidth);
                        return false;
                    }
                }
                if (firstHalfDense)
                {
                    ViewSamplePoint lastOfFirstHalf = samples[start + half - 1];
                    canvas.DrawHorizontalLine(this, time, lastOfFirstHalf.mTime, pointY, cLineWidth);
                    return false;
                }
                if (secondHalfDense)
                {
                    ViewSamplePoint firstOfSecondHalf = samples[start + half];
                    canvas.DrawHorizontalLine(this, firstOfSecondHalf.mTime, samples[end - 1].mTime, pointY, cLineWidth); 
                }
                return false;
            }

            /// <summary>
            /// Splits the time range, not the sample indexes: BinarySearch finds where midTime
            /// falls in samples[start..end), and the left half keeps the samples before that index.
            /// An empty range returns false before the width check, so only ranges that hold
            /// samples can count as dense. A dense range returns true without drawing and leaves
            /// its caller to cover it; when both halves are dense the whole range is passed up, and
            /// when only one half is, DrawLine2 covers that half.
            /// </summary>
            private bool DivideAndPaint2(IBackgroundCanvas canvas, List<ViewSamplePoint> samples, 
                                    int start, int end, long parentStartTime, 
                                    long parentRange, long minTimeRange, long pointY)
            {
                int count = end - start;

                if (count == 0)
                {
                    return false;
                }

                if (parentRange < minTimeRange)
                {
                    return true;
                }

                if (count == 1)
                {
                    canvas.DrawPoint(this, new Point<long>(samples[start].mTime, pointY));
                    return false;
                }

                long halfRange = parentRange >> 1;
                long midTime = parentStartTime + halfRange;

                int midIndex = samples.BinarySearch(start, count, new ViewSamplePoint(midTime), mComparer);

                // A negative result is the complement of the first index whose time is greater
                // than midTime, possibly end; with equal times an exact match may be any of them.
                if (midIndex < 0)
                {
                    midIndex = ~midIndex;
                }

                bool firstHalfDense = DivideAndPaint2(canvas, samples, start, midIndex, parentStartTime, halfRange, minTimeRange, pointY);
                bool secondHalfDense = DivideAndPaint2(canvas, samples, midIndex, end, midTime, halfRange, minTimeRange, pointY);

                if (firstHalfDense)
                {
                    if (secondHalfDense)
                    {
                        return true;
                    }
                }
                if (firstHalfDense)
                {
                    DrawLine2(canvas, parentStartTime, midTime, pointY);
                }
                else
                {
                    if (secondHalfDense)
                    {
                        DrawLine2(canvas, midTime, parentStartTime + parentRange, pointY);
                    }
                }

                return false;
            }

            private void DrawLine(IBackgroundCanvas canvas, Rectangle<long> worldRect, ViewSamplePoint start, 
                                  ViewSamplePoint end, double minTimeForLine, long minTimeDiffForDistinctPoints, long endTimeOffset)
            {
                // Spans longer than 2 pixel widths become a line of width cLineWidth; shorter
                // spans shrink to a point at the end sample.
                if ((end.mTime - start.mTime) > minTimeForLine)
                {
                    canvas.DrawHorizontalLine(this, start.mTime - endTimeOffset, end.mTime + 
                                              endTimeOffset, -9, cLineWidth);
                    return;
                }
                canvas.DrawPoint(this, end.ToPoint(worldRect));
            }

            private void DrawLine2(IBackgroundCanvas canvas, long start, long end, long y)
            {
                // Spans over 3 pixel widths become a line, and shorter ones become a point at
                // their midpoint; at 1000 ns per pixel, start 1000 and end 3000 give a point at
                // 2000.
                double maxDistWithoutMarker = 3 * canvas.WorldSection.PixelWidth;
                long diff = end - start;

                if (diff > maxDistWithoutMarker)
                {
                    canvas.DrawHorizontalLine(this, start, end, y, cLineWidth);
                    return;
                }

                long halfDiff = diff >> 1;
                long x = start + halfDiff;
                canvas.DrawPoint(this, new Point<long>(x, y));
            }

            public bool IsVisible(IDrawingCanvas canvas)
            {
                // Visibility follows the same configuration flag that makes Draw return early.
                return mConf.ShowSamplingPoints;
            }

            public bool DrawOnTop
            {
                get
                {
                    return true;
                }
            }

            public bool UsePreCalculatedString
            {
                get
                {
                    return false;
                }
            }

            public object StringTag { get; set; }

            public bool Removable
            {
                get
                {
                    return false;
                }
            }

            public bool HasMouseOver { get; set; }

            public virtual bool HasForegroundGeometry { get { return false; } }
            public virtual bool UseHitTest { get { return false; } }
        }
    }
}
