using System;
using System.Collections.Generic;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics
{
    /// <summary>
    /// This class provides the logic to draw a PSI5 cycle.
    /// </summary>
    internal class Psi5CycleDrawing : VectorDrawing
    {
        #region private types

        /// <summary>
        /// Internal helper class to collect PSI5 time slot information.
        /// </summary>
        private class SlotDrawingInfo
        {
            /// <summary>
            /// Display mode for back text.
            /// </summary>
            public TestDrawingMode BackTextMode { get; set; }

            /// <summary>
            /// Font.
            /// </summary>
            public VectorFont Font { get; set; }

            /// <summary>
            /// Display mode for front text.
            /// </summary>
            public TestDrawingMode FrontTextMode { get; set; }

            /// <summary>
            /// Length of the PSI5 time slot in microseconds.
            /// </summary>
            public int LengthUs { get; set; }

            /// <summary>
            /// Description.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Paint.
            /// </summary>
            public VectorPaint Paint { get; set; }

            /// <summary>
            /// Corresponding PSI5 time slot configuration.
            /// </summary>
            public Psi5TimeSlotConfig SlotConfig { get; set; }

            /// <summary>
            /// Start time of the PSI5 time slot in microseconds.
            /// </summary>
            public int StartTimeUs { get; set; }

            /// <summary>
            /// Estimates the width of the start time text.
            /// </summary>
            /// <param name="time">Time slot start time.</param>
            /// <returns></returns>
            public static int EstimateTextWidth(int time)
            {
                // Fixed pixel estimates for a start-time label in the 11 pt font: times under 1000
                // µs have at most three digits and get 35 px, every larger time gets 42 px, so
                // five-digit times can be wider than estimated.
                return (time < 1000) ? 35 : 42;
            }

            /// <summary>
            /// Computes a range for the back text.
            /// </summary>
            /// <param name="scaling"></param>
            /// <returns></returns>
            public Range GetBackTextRange(double scaling)
            {
                // The back text is right-aligned to the slot's end pixel, so its range runs
                // leftwards by the estimated width. The width is taken from StartTimeUs, not from
                // the end time actually printed, so a label whose end time reaches 1000 µs may be
                // underestimated.
                return new Range(StartTimeUs * scaling + LengthUs * scaling - EstimateTextWidth(StartTimeUs),
                    StartTimeUs * scaling + LengthUs * scaling);
            }

            /// <summary>
            /// Computes a range for the front text.
            /// </summary>
            /// <param name="scaling"></param>
            /// <returns></returns>
            public Range GetFrontTextRange(double scaling)
            {
                // The front text is left-aligned at the slot's start pixel and extends rightwards
                // by the estimated width.
                return new Range(StartTimeUs * scaling, StartTimeUs * scaling + EstimateTextWidth(StartTimeUs));
            }
        }

        /// <summary>
        /// A range with a start and end.
        /// </summary>
        private class Range
        {
            /// <summary>
            /// Ranges are in pixels on the 600 px wide drawing; start is expected to be less than
            /// or equal to end.
            /// </summary>
            public Range(double start, double end)
            {
                Start = start;
                End = end;
            }

            private double End { get; set; }

            private double Start { get; set; }

            /// <summary>
            /// Tests if the current ranges overlaps with another one.
            /// </summary>
            /// <param name="r">Range to test to.</param>
            /// <returns>True if a range overlap was detected.</returns>
            public bool DoesOverlap(Range r)
            {
                // Each test rejects the case where both ends of one range lie strictly on one side
                // of the other. Ranges that only touch at a point therefore count as overlapping.
                if (Start < r.Start && End < r.Start)
                {
                    return false;
                }
                if (Start > r.End && End > r.End)
                {
                    return false;
                }
                if (r.Start < Start && r.End < Start)
                {
                    return false;
                }
                if (r.Start > End && r.End > End)
                {
                    return false;
                }

                // No separating side was found, so the ranges share at least one pixel;
                // containment in either direction also ends here.
                return true;
            }
        }

        /// <summary>
        /// Display mode while drawing the text item for each PSI5 time slot.
        /// </summary>
        private enum TestDrawingMode
        {
            /// <summary>
            /// Unset is the starting state; for collision tests it is treated as the lower row, the
            /// same as Low.
            /// </summary>
            Unset,
            Low,
            High,
            /// <summary>
            /// Hidden labels are never drawn and never collide, because IsOnSameLevel returns false
            /// for them.
            /// </summary>
            Hidden
        }

        #endregion private types

        #region private constant data

        // Colors

        private static readonly System.Drawing.Color SyncPulseColor = ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Palette.Vector.VectorOrange;
        /// <summary>
        /// Unselected slots use this gray; only the selected slot is ever drawn in green or red.
        /// </summary>
        private static readonly System.Drawing.Color SlotColorDefault = ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Palette.Vector.VectorGray2;
        private static readonly System.Drawing.Color SlotColorOverlap = ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Palette.Custom.ErrorRed;
        private static readonly System.Drawing.Color SlotColorHighlight = ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Palette.Vector.VectorGreen;

        // Y axis constants

        private const int SyncPulseHeight = 5;

        #endregion private constant data

        /// <summary>
        /// Initializes an instance.
        /// </summary>
        /// <param name="channelCfg">PSI5 channel configuration.</param>
        /// <param name="selctedSlotCfg">PSI5 time slot configuration that should be hightlighted.</param>
        public Psi5CycleDrawing(Psi5ChannelConfig channelCfg, Psi5TimeSlotConfig selctedSlotCfg)
        {
            // The sync pulse is added first, so the slots added afterwards are drawn over it.
            CreateSyncPulse(channelCfg);
            // A null selection is allowed; then every slot is drawn gray, none is moved to the
            // top, and every label may be hidden.
            CreateSlots(channelCfg, selctedSlotCfg);
        }

        /// <summary>
        /// Finds the best display mode for the text item of each PSI5 time slot.
        /// </summary>
        /// <param name="slots">List of time slots.</param>
        /// <param name="selectedSlot"></param>
        /// <param name="scaling">Time scaling.</param>
        private static void ComputeOptimalTextPlacements(IEnumerable<SlotDrawingInfo> slots,
            SlotDrawingInfo selectedSlot, double scaling)
        {
            // An easy sorted list
            var slotsList = new List<SlotDrawingInfo>();
            // The selected slot is kept out of the slots list by the caller and is added here, so
            // it takes part in placement like any other slot.
            slotsList.AddRange(slots);
            if (selectedSlot != null)
            {
                slotsList.Add(selectedSlot);
            }
            // Sorting by start time makes each pass visit slots left to right; an earlier slot is
            // moved or hidden before later slots are checked against it.
            slotsList.Sort((SlotDrawingInfo s1, SlotDrawingInfo s2) => { return s1.StartTimeUs.CompareTo(s2.StartTimeUs); });

            // Set initial mode
            foreach (SlotDrawingInfo slotInfo in slotsList)
            {
                // Example: with a 600 px drawing and a 3000 µs cycle the scale is 0.2 px/µs. A 150
                // µs slot is then 30 px wide, which is less than the 35 px estimate, so its back
                // text is hidden. A 300 µs slot is 60 px wide, which is less than 70 px, so its
                // two labels are split onto different rows.
                int estimatedWidth = SlotDrawingInfo.EstimateTextWidth(slotInfo.StartTimeUs);
                // Only the back text is hidden when a slot is narrower than one label; its front
                // text stays Unset and may still be drawn.
                if (slotInfo.LengthUs * scaling < estimatedWidth)
                {
                    // Hide the text; no place available
                    slotInfo.BackTextMode = TestDrawingMode.Hidden;
                }
                else if (slotInfo.LengthUs * scaling < estimatedWidth * 2)
                {
                    // Only one text goes on the upper level
                    slotInfo.FrontTextMode = TestDrawingMode.High;
                    // Putting the two labels on different rows stops a slot's own start and end
                    // labels from overlapping.
                    slotInfo.BackTextMode = TestDrawingMode.Low;
                }
            }

            // Try to fit back/front text of each time slot together
            foreach (SlotDrawingInfo slot1 in slotsList)
            {
                // Every ordered pair of slots is checked, so each slot tests its own labels
                // against all other slots. Changing modes during the loop affects the pairs
                // checked afterwards.
                foreach (SlotDrawingInfo slot2 in slotsList)
                {
                    if (slot1 == slot2)
                    {
                        continue;
                    }

                    // A collision moves an Unset back label up to the High row. A label already on
                    // a row (Low or High) is hidden instead, unless it belongs to the selected
                    // slot, which keeps its label even if it overlaps.
                    if (TestTextOverlap(slot1.GetBackTextRange(scaling), slot1.BackTextMode,
                        slot2.GetFrontTextRange(scaling), slot2.FrontTextMode) ||
                        TestTextOverlap(slot1.GetBackTextRange(scaling), slot1.BackTextMode,
                        slot2.GetBackTextRange(scaling), slot2.BackTextMode))
                    {
                        // If no occupied, try to display this one on top
                        if (slot1.BackTextMode == TestDrawingMode.Unset)
                        {
                            slot1.BackTextMode = TestDrawingMode.High;
                        }
                        // If already tested on lower level, hide it
                        else if (slot1 != selectedSlot)
                        {
                            slot1.BackTextMode = TestDrawingMode.Hidden;
                        }
                    }

                    // The same rule is applied to the front label: first move it up, then hide it.
                    // The selected slot is again exempt.
                    if (TestTextOverlap(slot1.GetFrontTextRange(scaling), slot1.FrontTextMode,
                        slot2.GetFrontTextRange(scaling), slot2.FrontTextMode) ||
                        TestTextOverlap(slot1.GetFrontTextRange(scaling), slot1.FrontTextMode,
                        slot2.GetBackTextRange(scaling), slot2.BackTextMode))
                    {
                        // If no occupied, try to display this one on top
                        if (slot1.FrontTextMode == TestDrawingMode.Unset)
                        {
                            slot1.FrontTextMode = TestDrawingMode.High;
                        }
                        // If already tested on lower level, hide it
                        else if (slot1 != selectedSlot)
                        {
                            slot1.FrontTextMode = TestDrawingMode.Hidden;
                        }
                    }
                }
            }

            // Check if there are any remaining texts that overlap
            foreach (SlotDrawingInfo slot1 in slotsList)
            {
                // Final sweep: any label that still collides on the same row is hidden. Labels of
                // the selected slot are skipped, so its labels always survive and take priority
                // over the others.
                foreach (SlotDrawingInfo slot2 in slotsList)
                {
                    if (slot1 == slot2 || slot1 == selectedSlot)
                    {
                        continue;
                    }

                    if (TestTextOverlap(slot1.GetFrontTextRange(scaling), slot1.FrontTextMode,
                        slot2.GetFrontTextRange(scaling), slot2.FrontTextMode))
                    {
                        slot1.FrontTextMode = TestDrawingMode.Hidden;
                    }
                    if (TestTextOverlap(slot1.GetFrontTextRange(scaling), slot1.FrontTextMode,
                        slot2.GetBackTextRange(scaling), slot2.BackTextMode))
                    {
                        slot1.FrontTextMode = TestDrawingMode.Hidden;
                    }
                    if (TestTextOverlap(slot1.GetBackTextRange(scaling), slot1.BackTextMode,
                        slot2.GetFrontTextRange(scaling), slot2.FrontTextMode))
                    {
                        slot1.BackTextMode = TestDrawingMode.Hidden;
                    }
                    if (TestTextOverlap(slot1.GetBackTextRange(scaling), slot1.BackTextMode,
                        slot2.GetBackTextRange(scaling), slot2.BackTextMode))
                    {
                        slot1.BackTextMode = TestDrawingMode.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Constructs all time slot graphics.
        /// </summary>
        /// <param name="channelCfg">Channel configuration.</param>
        /// <param name="selctedSlotCfg">PSI5 time slot configuration that should be hightlighted.</param>
        private void CreateSlots(Psi5ChannelConfig channelCfg, Psi5TimeSlotConfig selctedSlotCfg)
        {
            // Total sync duration in µs, made of rise, plateau and fall. A slot that starts before
            // this time overlaps the sync pulse.
            ulong syncLength = channelCfg.Ecu.SyncRiseTimeUs + channelCfg.Ecu.SyncShortDurationUs + channelCfg.Ecu.SyncFallTimeUs;

            var paintDefault = VectorPaint.CreateFillPaint(SlotColorDefault);
            var paintHighlight = VectorPaint.CreateFillPaint(SlotColorHighlight);
            var paintConflict = VectorPaint.CreateFillPaint(SlotColorOverlap);
            var font = new VectorFont(11);

            var allSlots = new List<Psi5TimeSlotConfig>();
            // In PWM mode only the first time slot of each sensor is collected.
            foreach (Psi5SensorConfig sensor in channelCfg.Sensors)
            {
                foreach (Psi5TimeSlotConfig slot in sensor.TimeSlots)
                {
                    allSlots.Add(slot);
                    if (channelCfg.ChannelMode == Psi5ChannelModes.PWM)
                    {
                        // In PWM only one slot is available
                        break;
                    }
                }
            }
            // Slots are sorted by start time so they are drawn left to right, which keeps the
            // drawing order of overlapping rectangles predictable.
            allSlots.Sort((Psi5TimeSlotConfig s1, Psi5TimeSlotConfig s2) => { return s1.StartTimeUs.CompareTo(s2.StartTimeUs); });

            // The selected slot is shown as a conflict when it runs past the end of the cycle,
            // when it starts inside the sync pulse, or when it overlaps another slot. The first
            // two checks are turned off in PWM mode.
            bool drawAsOngoingTimeSlot = channelCfg.ChannelMode != Psi5ChannelModes.PWM && selctedSlotCfg != null &&
                selctedSlotCfg.StartTimeUs + selctedSlotCfg.SlotLengthUs > channelCfg.CycleTimeUs;
            bool drawSelectedTimeSlotAsConflict = selctedSlotCfg != null && selctedSlotCfg.StartTimeUs < syncLength
                && channelCfg.ChannelMode != Psi5ChannelModes.PWM;
            bool drawSelectedTimeSlotAsOverlapping = false;

            foreach (Psi5TimeSlotConfig slot in allSlots)
            {
                // The loop compares slots by reference, so a slot is never counted as overlapping
                // with itself.
                if (slot == selctedSlotCfg)
                {
                    continue;
                }

                // The overlap check is called in both argument orders, so the result does not
                // depend on which slot is passed first. Selected slot null: the result relies on
                // DoPsi5SlotsOverlap handling a null argument.
                drawSelectedTimeSlotAsOverlapping |= Utils.DoPsi5SlotsOverlap(selctedSlotCfg, slot) ||
                    Utils.DoPsi5SlotsOverlap(slot, selctedSlotCfg);
            }

            var slotsDrawingInfo = new List<SlotDrawingInfo>();
            SlotDrawingInfo selectedSlotDrawingInfo = null;

            foreach (Psi5TimeSlotConfig ecu in allSlots)
            {
                if (ecu == null)
                {
                    continue;
                }

                VectorPaint paint = paintDefault;
                if (ecu == selctedSlotCfg)
                {
                    if (drawSelectedTimeSlotAsConflict || drawSelectedTimeSlotAsOverlapping ||
                        drawAsOngoingTimeSlot)
                    {
                        paint = paintConflict;
                    }
                    else
                    {
                        paint = paintHighlight;
                    }
                }

                var drawingInfo = new SlotDrawingInfo()
                {
                    Name = ecu.Name,
                    StartTimeUs = (int)ecu.StartTimeUs,
                    LengthUs = (int)ecu.SlotLengthUs,
                    SlotConfig = ecu,
                    Paint = paint,
                    Font = font,
                };

                // In PWM mode the slot is always drawn from time 0, whatever start time is
                // configured.
                if (channelCfg.ChannelMode == Psi5ChannelModes.PWM)
                {
                    drawingInfo.StartTimeUs = 0;
                }

                if (ecu == selctedSlotCfg)
                {
                    selectedSlotDrawingInfo = drawingInfo;
                }
                else
                {
                    slotsDrawingInfo.Add(drawingInfo);
                }
                // In PWM mode only the first slot in start-time order is drawn; all the others are
                // dropped.
                if (channelCfg.ChannelMode == Psi5ChannelModes.PWM)
                {
                    // In PWM only one slot is available
                    break;
                }
            }

            // Pixels per µs, so that one cycle fills 600 px. Example: a 500 µs cycle gives 1.2
            // px/µs. A cycle time of zero makes the scale infinite.
            double timeScaling = 1.0 / channelCfg.CycleTimeUs * 600;

            // Label rows have to be decided before any slot is drawn, because DrawSlot reads the
            // modes.
            ComputeOptimalTextPlacements(slotsDrawingInfo, selectedSlotDrawingInfo, timeScaling);

            foreach (SlotDrawingInfo info in slotsDrawingInfo)
            {
                DrawSlot(info, channelCfg.CycleTimeUs);
            }
            if (selectedSlotDrawingInfo != null)
            {
                // Re-drawn selected cycle time on top
                DrawSlot(selectedSlotDrawingInfo, channelCfg.CycleTimeUs);
            }
        }

        /// <summary>
        /// Constructs the graphical representation of the PSI5 sync pulse.
        /// </summary>
        /// <param name="channelCfg">Channel configuration.</param>
        private void CreateSyncPulse(Psi5ChannelConfig channelCfg)
        {
            // The sync pulse is drawn as an outline only, with a 2 px orange border.
            var paint = new VectorPaint();
            paint.BorderColor = SyncPulseColor;
            paint.HasBorder = true;
            paint.BorderWidth = 2;

            // Uses the same 600 px per cycle scale as the slots, so the pulse and the slot
            // positions line up.
            double scaling = 1.0 / channelCfg.CycleTimeUs * 600;

            float risingEdgeEnd = (float)(channelCfg.Ecu.SyncRiseTimeUs * scaling);
            float syncLengthInclRisingEdge = (float)(channelCfg.Ecu.SyncShortDurationUs * scaling);
            float allInclFallingEdge = (float)(channelCfg.Ecu.SyncFallTimeUs * scaling);

            var points = new List<System.Drawing.PointF>();
            // y grows downwards: 65 is the baseline below the slot rectangles (30–60) and
            // SyncPulseHeight (5) is the top of the pulse. The pulse starts at x = 1 so its 2 px
            // border is not clipped.
            points.Add(new System.Drawing.PointF(1, 65));
            if (channelCfg.ChannelMode != Psi5ChannelModes.PWM)
            {
                // These points are only relevant in PSI5 mode. In PWM mode we have a straight line
                points.Add(new System.Drawing.PointF(1 + risingEdgeEnd, SyncPulseHeight));
                // The pulse widths are added one after another. Example: rise 10 µs, plateau 20 µs
                // and fall 10 µs at 0.2 px/µs put the corners at x = 3, 7 and 9.
                points.Add(new System.Drawing.PointF(1 + risingEdgeEnd + syncLengthInclRisingEdge, SyncPulseHeight));
                points.Add(new System.Drawing.PointF(1 + risingEdgeEnd + syncLengthInclRisingEdge + allInclFallingEdge,
                    65));
            }
            points.Add(new System.Drawing.PointF(600,
                65));

            var sync = new VectorPath(points);
            sync.Paint = paint;
            AddVectorObject(sync);
        }

        /// <summary>
        /// Constructs the graphical representation of a given time slot.
        /// </summary>
        /// <param name="drawingInfo">Time slot information.</param>
        /// <param name="cycleTimeUs">Cycle time in microseconds.</param>
        private void DrawSlot(SlotDrawingInfo drawingInfo, ulong cycleTimeUs)
        {
            // Must stay the same scale as the one used for text placement, otherwise the label
            // ranges checked there do not match the drawn positions.
            double timeScaling = 1.0 / cycleTimeUs * 600;

            // Add rectangle
            double startOnScreen = System.Math.Round(drawingInfo.StartTimeUs * timeScaling);
            // The end is computed from the rounded start, so the width can differ by a pixel from
            // the unrounded length. Slots that reach past the cycle end are drawn beyond the 600
            // px edge.
            double endOnScreen = System.Math.Round(startOnScreen + drawingInfo.LengthUs * timeScaling);
            double middleOnScreen = startOnScreen + (endOnScreen - startOnScreen) * 0.5;
            var rect = new VectorRect(new System.Drawing.PointF((float)startOnScreen, 30),
                new System.Drawing.PointF((float)endOnScreen, 60));
            rect.Paint = drawingInfo.Paint;
            AddVectorObject(rect);

            // Add text
            var text = new VectorText(new System.Drawing.PointF((float)middleOnScreen, 45), drawingInfo.Name,
                VectorText.Alignment.Center, VectorText.Alignment.Center);
            text.Paint.FillColor = System.Drawing.Color.White;
            text.Paint.HasFill = true;
            text.Font = drawingInfo.Font;

            // Check if text fits in, otherwise hide it.
            System.Drawing.SizeF textDimension = text.Measure();
            // The slot name is drawn only if it fits strictly inside the rectangle's pixel width;
            // there is no shortening.
            if (textDimension.Width < endOnScreen - startOnScreen)
            {
                AddVectorObject(text);
            }

            // Add pointer to start time
            if (drawingInfo.FrontTextMode != TestDrawingMode.Hidden)
            {
                // The High row puts the line top at y 3 and the text at y 5; the Low row uses 12
                // and 18. Unset is drawn the same as Low.
                var line = new VectorLine(new System.Drawing.PointF((float)startOnScreen,
                    (drawingInfo.FrontTextMode == TestDrawingMode.High) ? 3 : 12),
                    new System.Drawing.PointF((float)startOnScreen, 25));
                line.Paint.BorderColor = drawingInfo.Paint.FillColor;
                AddVectorObject(line);

                text = new VectorText(new System.Drawing.PointF((float)startOnScreen + 2,
                    (drawingInfo.FrontTextMode == TestDrawingMode.High) ? 5 : 18), drawingInfo.StartTimeUs + "µs",
                    VectorText.Alignment.Near, VectorText.Alignment.Center);
                text.Font = drawingInfo.Font;
                text.Paint.FillColor = drawingInfo.Paint.FillColor;
                AddVectorObject(text);
            }

            if (drawingInfo.BackTextMode != TestDrawingMode.Hidden)
            {
                // Add pointer to end time
                var line = new VectorLine(new System.Drawing.PointF((float)endOnScreen,
                    (drawingInfo.BackTextMode == TestDrawingMode.High) ? 3 : 12),
                    new System.Drawing.PointF((float)endOnScreen, 25));
                line.Paint.BorderColor = drawingInfo.Paint.FillColor;
                AddVectorObject(line);

                // The end label shows start + length in µs. Because PWM sets the start to 0, in
                // that mode it shows just the length.
                int endTime = drawingInfo.StartTimeUs + drawingInfo.LengthUs;
                text = new VectorText(new System.Drawing.PointF((float)endOnScreen - 2,
                    (drawingInfo.BackTextMode == TestDrawingMode.High) ? 5 : 18), endTime + "µs",
                    VectorText.Alignment.Far, VectorText.Alignment.Center);
                text.Font = drawingInfo.Font;
                text.Paint.FillColor = drawingInfo.Paint.FillColor;
                AddVectorObject(text);
            }
        }

        /// <summary>
        /// Determines if two text items are drawn on the same level.
        /// </summary>
        /// <param name="m1"></param>
        /// <param name="m2"></param>
        /// <returns></returns>
        private static bool IsOnSameLevel(TestDrawingMode m1, TestDrawingMode m2)
        {
            if ((m1 == TestDrawingMode.Unset || m1 == TestDrawingMode.Low) &&
                (m2 == TestDrawingMode.Unset || m2 == TestDrawingMode.Low))
            {
                return true;
            }

            if (m1 == TestDrawingMode.High && m2 == TestDrawingMode.High)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tests if two text items overlap.
        /// </summary>
        /// <param name="r1">Range of text 1.</param>
        /// <param name="m1">Display mode of text 1.</param>
        /// <param name="r2">Range of text 2.</param>
        /// <param name="m2">Display mode of text 2.</param>
        /// <returns>True if an overlap was detected.</returns>
        private static bool TestTextOverlap(Range r1, TestDrawingMode m1, Range r2, TestDrawingMode m2)
        {
            if (!IsOnSameLevel(m1, m2))
            {
                return false;
            }

            return r1.DoesOverlap(r2);
        }
    }
}
