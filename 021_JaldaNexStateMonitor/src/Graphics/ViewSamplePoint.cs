using System;
using System.Collections.Generic;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Graphics
{
    /// <summary>
    /// A recorded sampling instant in nanoseconds; the nested Comparer orders points by that time
    /// alone, so lists of these points must be sorted by time for the binary searches below.
    /// </summary>
    internal class ViewSamplePoint
    {
        private long mTime;
        private bool mMarkerHovered;
        private int painterJumpDistance = -1;

        /// <summary>
        /// Upper bound on how many sampling items may be displayed at once.
        /// </summary>
        public const int MaxDisplayedSamplingItems = 30000;

        public ViewSamplePoint(long timeNs)
	    {
            mTime = timeNs;
            mMarkerHovered = false;
	    }

        /// <summary>
        /// Each read builds a new instance at time 0, so two reads never return the same object.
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
        /// The world rectangle is ignored; every sample marker sits at the fixed height -10.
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
            private static readonly Comparer mComparer = new Comparer();

            /// <summary>
            /// These switches are unused in the shown code; only the constants referenced by the
            /// drawing methods take effect.
            /// </summary>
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

            /// <summary>
            /// Below 20000 visible samples each one is examined in turn; above that the visible
            /// time span is halved recursively, so the cost follows the pixel width of the view
            /// rather than the sample count.
            /// </summary>
            public void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
            {
                if (!mConf.ShowSamplingPoints)
                    return;

                IWorldSection section = background.WorldSection;

                long start = section.XMin;
                long end = section.XMax;

                List<ViewSamplePoint> visibleSamples = mSampleList.GetRange(new ViewSamplePoint(start),
                                                                              new ViewSamplePoint(end),
                                                                              mComparer);

                int num;
                if ((num = visibleSamples.Count) > 0)
                {
                    if (num < cMinSamplesForRecursiveAlgorithm)
                    {
                        StandardDrawing(background, visibleSamples.ToArray());
                        return;
                    }

                    // longest distance between two samples where painting will be faster
                    // than drawing in granularity of one pixel
                    long max = (long)(2.0D * 3 * section.PixelWidth);

                    bool flag = DivideAndPaint2(background, 
                                visibleSamples, 0, num, start, section.WorldWidth, max, -9);

                    // A true result means the whole visible span was dense, so one bar covers it
                    // from edge to edge.
                    if (flag)
                    {
                        DrawLine2(background, start, end, -9);
                    }
                }
            }


            /// <summary>
            /// Samples closer together than five pixels are merged into one bar from the first to
            /// the last sample of the run; an isolated sample is drawn as a dot. The array must be
            /// sorted by time.
            /// </summary>
            public void StandardDrawing(IBackgroundCanvas canvas, ViewSamplePoint[] visibleSamples)
            {
                IWorldSection section = canvas.WorldSection;
                Rectangle<long> worldRect = section.GetWorldRectangle();
                double pixelWidth = section.PixelWidth;
                // With a pixel width of 1000 ns this is 5000 ns, so two samples less than five
                // pixels apart join one group.
                var minTimeDiffForDistinctPoints = (long)(5*pixelWidth);

                double minTimeForLine = 2 * pixelWidth;
                long endTimeOffset = (long)(cEndOfLineOffsetPx * pixelWidth);

                int num5 = visibleSamples.Length;
                ViewSamplePoint point = (num5 > 0) ? visibleSamples[0] : null;
                ViewSamplePoint point2 = null;
                int num7 = -1;
                for (int i = 1; i < num5; i++)
                {
                    ViewSamplePoint offset2 = visibleSamples[i];
                    long num9 = offset2.mTime - point.mTime;
                    if (num9 > minTimeDiffForDistinctPoints)
                    {
                        // point2 marks where the current dense run starts; null means the previous
                        // sample stood alone.
                        if (point2 == null)
                        {
                            canvas.DrawPoint(this, point.ToPoint(worldRect));
                        }
                        else
                        {
                            // Equal times mean the run collapsed to one instant, which is drawn as
                            // a dot instead of a zero-length bar.
                            if (point.mTime > point2.mTime)
                            {
                                DrawLine(canvas, worldRect, point2, point, minTimeForLine, 
                                    minTimeDiffForDistinctPoints, endTimeOffset);
                            }
                            else
                            {
                                canvas.DrawPoint(this, point.ToPoint(worldRect));
                            }
                            point2 = null;
                        }
                    }
                    else if (point2 == null)
                    {
                        // num7 is written but never read.
                        point2 = point;
                        num7 = i;
                    }
                    point = offset2;
                }
                // The last sample never reaches the gap test inside the loop, so it, or the run it
                // closes, is drawn here; with an empty array point stays null and nothing is
                // drawn.
                if (point != null)
                {
                    if (point2 == null)
                    {
                        canvas.DrawPoint(this, point.ToPoint(worldRect));
                        return;
                    }

                    DrawLine(canvas, worldRect, point2, point, minTimeForLine, 
                        minTimeDiffForDistinctPoints, endTimeOffset);
                }
            }

            /// <summary>
            /// Splits by sample count rather than by time; returns true when the subrange is too
            /// short in time to draw on its own and the caller must cover it. Not called by Draw.
            /// </summary>
            private bool DivideAndPaint1(IBackgroundCanvas canvas, Rectangle<long> worldRect, 
                List<ViewSamplePoint> samples, int start, int end, long minTimeRange, long pointY)
            {
                int num = end - start;
                if (num == 1)
                {
                    canvas.DrawPoint(this, new Point<long>(samples[start].mTime, pointY));
                    return false;
                }

                long time = samples[start].mTime;
                long num3 = samples[end - 1].mTime - time;

                if (num3 == 0L)
                {
                    canvas.DrawPoint(this, new Point<long>(samples[start].mTime, pointY));
                    return false;
                }
                if (num3 < minTimeRange)
                {
                    // num is at least 2 here, so this always returns true.
                    return (num > 0);
                }
                int num5 = num >> 1;
                bool flag2 = DivideAndPaint1(canvas, worldRect, samples, start, end - num5, minTimeRange, pointY);
                bool flag = DivideAndPaint1(canvas, worldRect, samples, start + num5, end, minTimeRange, pointY);
                if (flag2)
                {
                    if (flag)
                    {
                        // The merged range is reported upward while it is smaller than the whole
                        // list; only the full list draws its own bar.
                        if (num < samples.Count)
                        {
                            return true;
                        }
                        canvas.DrawHorizontalLine(this, time, time + num3, pointY, cLineWidth);
                        return false;
                    }
                }
                if (flag2)
                {
                    ViewSamplePoint point = samples[start + num5 - 1];
                    canvas.DrawHorizontalLine(this, time, point.mTime, pointY, cLineWidth);
                    return false;
                }
                if (flag)
                {
                    ViewSamplePoint point2 = samples[start + num5];
                    canvas.DrawHorizontalLine(this, point2.mTime, samples[end - 1].mTime, pointY, cLineWidth); 
                }
                return false;
            }

            /// <summary>
            /// Splits the time range [parentStartTime, parentStartTime + parentRange) in half and
            /// locates the sample index at the midpoint by binary search. Returns true when the
            /// range holds samples and is narrower than minTimeRange, so the caller paints it
            /// together with its neighbour; false once the range has been drawn or is empty.
            /// </summary>
            private bool DivideAndPaint2(IBackgroundCanvas canvas, List<ViewSamplePoint> samples, 
                                    int start, int end, long parentStartTime, 
                                    long parentRange, long minTimeRange, long pointY)
            {
                int num = end - start;

                // An empty range contributes nothing, even when it is narrow.
                if (num == 0)
                {
                    return false;
                }

                // Tested before the single-sample case so a lone sample in a narrow slice joins
                // its neighbour's bar.
                if (parentRange < minTimeRange)
                {
                    return true;
                }

                if (num == 1)
                {
                    canvas.DrawPoint(this, new Point<long>(samples[start].mTime, pointY));
                    return false;
                }

                // Halving with a shift rounds down; with an odd range of 7 each half gets 3, so
                // the last unit of the parent range falls outside both halves.
                long num3 = parentRange >> 1;
                long num4 = parentStartTime + num3;

                int num5 = samples.BinarySearch(start, num, new ViewSamplePoint(num4), mComparer);

                if (num5 < 0)
                {
                    // When the midpoint time is not present, the complement of the result is the
                    // first index at or after it, which keeps both halves sorted and contiguous.
                    num5 = ~num5;
                }

                bool flag2 = DivideAndPaint2(canvas, samples, start, num5, parentStartTime, num3, minTimeRange, pointY);
                bool flag = DivideAndPaint2(canvas, samples, num5, end, num4, num3, minTimeRange, pointY);

                // Both halves dense: the caller can paint them as one piece or pass the range up
                // further.
                if (flag2)
                {
                    if (flag)
                    {
                        return true;
                    }
                }
                if (flag2)
                {
                    DrawLine2(canvas, parentStartTime, num4, pointY);
                }
                else
                {
                    if (flag)
                    {
                        DrawLine2(canvas, num4, parentStartTime + parentRange, pointY);
                    }
                }

                return false;
            }

            /// <summary>
            /// Spans longer than two pixels become a bar widened by one pixel on each side so short
            /// runs stay visible; shorter spans collapse to a dot at the end sample.
            /// </summary>
            private void DrawLine(IBackgroundCanvas canvas, Rectangle<long> worldRect, ViewSamplePoint start, 
                                  ViewSamplePoint end, double minTimeForLine, long minTimeDiffForDistinctPoints, long endTimeOffset)
            {
                if ((end.mTime - start.mTime) > minTimeForLine)
                {
                    canvas.DrawHorizontalLine(this, start.mTime - endTimeOffset, end.mTime + 
                                              endTimeOffset, -9, cLineWidth);
                    return;
                }
                canvas.DrawPoint(this, end.ToPoint(worldRect));
            }

            /// <summary>
            /// Spans up to three pixels wide are drawn as a dot at their midpoint because a bar
            /// would be too short to see; for 0 to 2000 ns the dot is at 1000 ns.
            /// </summary>
            private void DrawLine2(IBackgroundCanvas canvas, long start, long end, long y)
            {
                double maxDistWithoutMarker = 3 * canvas.WorldSection.PixelWidth;
                long diff = end - start;

                if (diff > maxDistWithoutMarker)
                {
                    canvas.DrawHorizontalLine(this, start, end, y, cLineWidth);
                    return;
                }

                long num3 = diff >> 1;
                long x = start + num3;
                canvas.DrawPoint(this, new Point<long>(x, y));
            }

            public bool IsVisible(IDrawingCanvas canvas)
            {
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
