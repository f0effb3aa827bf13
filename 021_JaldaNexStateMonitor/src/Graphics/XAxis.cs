using System;
using System.Collections.Generic;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using System.Globalization;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Graphics
{
    /// <summary>
    /// This class implements the drawable x-axis of the state monitor with its subunit labels 
    /// </summary>
    internal class XAxis : IDrawableItem, IDisposable
    {
        #region protected Members
        /// <summary>
        /// Time unit conversion from ns to seconds.
        /// It is 1 second expressed in nanoseconds.
        /// </summary>
        protected const long SecondNS = 1000000000;

        /// <summary>
        /// Number of sub intervals between two main ticks. 
        /// </summary>
        protected const int nrOfSubIntervals = 5;

        /// <summary>
        /// Scene where the state monitor extensions are drawn.
        /// </summary>
        protected IDrawingScene mScene;

        /// <summary>
        /// State monitor component where the drawing scene is integrated.
        /// </summary>
        protected StateMonitorComponent mComp;

        #endregion
        #region Private Members
        /// <summary>
        /// Height of the x-axis area.
        /// </summary>
        private const int worldHeight = 34;

        /// <summary>
        /// Width of the horizontal axis line.
        /// </summary>
        private const int StartWidth = 1;

        /// <summary>
        /// Vertical position of the tick labels.
        /// </summary>
        private const long xLabelOffset = 10;

        /// <summary>
        /// Length of a main tick.
        /// </summary>
        private const long mainTickLength = 10;

        /// <summary>
        /// Length of a small tick.
        /// </summary>
        private const long smallTickLength = 4;

        /// <summary>
        /// Time duration between two consecutive main ticks.
        /// The sub intervals are calculated with 5 sub ticks. 
        /// </summary>
        private long mMainTickDuration;
        #endregion

        protected XAxis()
        {
        }

        /// <summary>
        /// Constructor of the state monitor x-axis class.
        /// </summary>
        /// <param name="component">State monitor component where the drawing scene is integrated.</param>
        public XAxis(StateMonitorComponent component)
        {
            this.mComp = component;
            MainTickDuration = 10;

            // The scene gets its own deep copy of the world section, so reshaping it into the axis
            // strip leaves the layout manager's section untouched.
            mScene = mComp.SceneFactory.CreateScene(mComp.LayoutManager.WorldSection.DeepCopy(), 999);
            // Must follow scene creation because it updates the scene's section. It also replaces
            // the initial interval with one derived from the current zoom.
            OnWorldSectionChanged(this, null);
            ApplyConfiguration();
            mScene.AddItem(this);
            // Screen and world rectangle changes can both change PixelWidth, so both rerun the
            // handler that recalculates the interval.
            mComp.LayoutManager.WorldSection.ScreenRectChanged += new EventHandler(OnWorldSectionChanged);
            mComp.LayoutManager.WorldSection.WorldRectChanged += new EventHandler(OnWorldSectionChanged);

            CalcTimeIntBetwTwoMainTicks();
            Repaint();
        }
         
        /// <summary>
        /// Disposes the x-axis rendering object. 
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the x-axis rendering object. 
        /// </summary>
        /// <param name="disposing">If set to true all contained rendering surfaces are disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a newly created delegate works because delegates compare equal by
                // target and method, so this detaches the handlers added in the constructor.
                mComp.LayoutManager.WorldSection.ScreenRectChanged -= new EventHandler(OnWorldSectionChanged);
                mComp.LayoutManager.WorldSection.WorldRectChanged -= new EventHandler(OnWorldSectionChanged);

                if (null != mScene)
                {
                    mScene.Dispose();
                    mScene = null;
                }
            }

        }

        #region Properties

        /// <summary>
        /// Gets and sets the Time duration between two consecutive main ticks.
        /// The sub intervals are calculated with 5 sub ticks. 
        /// </summary>
        public long MainTickDuration
        {
            get
            {
                return mMainTickDuration;
            }
            protected set
            {
                mMainTickDuration = value;
            }
        }

        /// <summary>
        /// Gets the Time duration of the small time tick.
        /// The sub intervals are calculated with 5 sub ticks. 
        /// </summary>
        public long SmallTickDuration
        {
            get
            {
                // Integer division: 10,000,000 ns gives 2,000,000 ns per small step. An interval
                // under 5 ns gives 0, in which case only the remainder in Draw moves the ticks.
                return mMainTickDuration / nrOfSubIntervals;
            }
        }

        /// <summary>
        /// Gets or sets the width of the vertical scroll bar.
        /// </summary>
        public int ScrollbarWidthPx { get; set; } 

        #endregion

        #region Protected Methods
        /// <summary>
        /// Called when the world section is changed.
        /// Reconfigures the x axis and forces a redraw. 
        /// </summary>
        protected virtual void OnWorldSectionChanged(object sender, EventArgs e)
        {
            // Only the horizontal mapping is kept. Height and vertical offset are replaced with
            // those of the fixed axis strip.
            IWorldSection newWorldSection = mComp.LayoutManager.WorldSection.DeepCopy();
            
            newWorldSection.ScreenOffset = new Point<int>(newWorldSection.ScreenOffset.x, 21);
            newWorldSection.WorldHeight = XAxis.worldHeight;
            newWorldSection.ScreenHeight = XAxis.worldHeight;

            mScene.UpdateWorldSection(newWorldSection);
            // The interval depends on PixelWidth, so it is recalculated before every repaint that
            // follows a zoom or resize.
            MainTickDuration = CalcTimeIntBetwTwoMainTicks();

            Repaint();
        }

        /// <summary>
        /// Repaints the scene and its background and forces a redraw. 
        /// </summary>
        public void Repaint()
        {
            mScene.OnPaint();
        }

        /// <summary>
        /// Reapplies the color settings to the scene
        /// </summary>
        public virtual void ApplyConfiguration()
        {
            mScene.Background.BackgroundColor = mComp.Configuration.StateViewBackColor;
            // Line and text colours are derived from the background colour, so both follow it when
            // that setting changes.
            mScene.Background.DefaultLineColor = Converter.GetLabelColor(mComp.Configuration.StateViewBackColor);
            mScene.Foreground.DefaultTextColor = Converter.GetLabelColor(mComp.Configuration.StateViewBackColor);
            
            mScene.SetDirty();
        }


        /// <summary>
        /// Calculates the time (in ns) between two consecutive main ticks.
        /// </summary>
        /// <returns>Interval of two main ticks in ns.</returns>
        protected long CalcTimeIntBetwTwoMainTicks()
        {
            long nanoSecondIntervals = 0;

            // Labels need about 30 pixels for main ticks  
            double pixelsInNanoSeconds = (long)(30 * mComp.LayoutManager.WorldSection.PixelWidth);
            // The cast truncates, so below 1/30 ns per pixel the target is 0 and the interval
            // falls back to 1 ns. Example: 1,000,000 ns per pixel gives 30,000,000 ns, or 0.03 s,
            // which rounds to 0.02 s, so main ticks end up 20,000,000 ns (20 px) apart.
            if (0 == pixelsInNanoSeconds)
            {
                nanoSecondIntervals = 1;
            }
            else
            {
                double seconds = pixelsInNanoSeconds / 1e9;
                RoundMainTicksInterval(ref seconds);
                nanoSecondIntervals = (long)(seconds * 1e9);
            }

            return nanoSecondIntervals;
        }

        /// <summary>
        /// Rounds the given interval to 1, 2, 5 or 10 times its power of ten.
        /// </summary>
        /// <param name="div">The interval to round.</param>
        private static void RoundMainTicksInterval(ref double div)
        {
            // Log10 has no value for zero or negative input, so such input is returned unchanged.
            if (div <= 0)
            {
                return;
            }

            // magnitude is the power of ten at or below div, so div / magnitude lies in [1, 10)
            // and rounds to a whole number from 1 to 10.
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(div)));
            div = Math.Floor(div / magnitude + 0.5);

            // Maps onto 1, 2, 5 or 10, e.g. 3 → 2, 7 → 5 and 8 → 10. The resulting spacing can
            // therefore land below or above the 30-pixel target.
            switch ((int)(div + 0.5))
            {
                case 1:
                    div = 1;
                    break;
                case 2:
                case 3:
                    div = 2;
                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                    div = 5;
                    break;
                default:
                    div = 10;
                    break;
            }

            div = div * magnitude;
        }
        #endregion
        #region IDrawableItem Members

        /// <summary>
        /// Determines whether the object is within the part of the world section visible by the specified drawing context.
        /// </summary>
        /// <param name="canvas">The drawing canvas to evaluate.</param>
        /// <returns>
        /// True if the object is at least partially visible; otherwise, false.
        /// </returns>
        public bool IsVisible(IDrawingCanvas canvas)
        {
            // The axis covers the whole visible time range, so it is always drawn.
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether we are in fixed mount with autoscroll disabled.
        /// </summary>
        protected bool UseFixedMode
        {
            // True only with the fixed axis style while a measurement runs. In that state ticks
            // start at the section begin instead of on round multiples, and labels use a counted
            // frequency.
            get
            {
                // The fixed axis style with disabled autoscroll triggers semi logarithmic label scaling
                return (mComp.Configuration.AxisStyle == ComponentConfiguration.XAxisStyle.Fixed) &&
                    mComp.GetStateMonitor().MeasurementRunning;
            }
        }

        /// <summary>
        /// Gets a value indicating whether smart label is configured.
        /// </summary>
        protected bool UseSmartLabel
        {
            get
            {
                // Smart label is only supported if the fixed x axis style is configured
                return (mComp.Configuration.AxisStyle == ComponentConfiguration.XAxisStyle.Fixed) && 
                    mComp.Configuration.SmartLabel;
            }
        }

        /// <summary>
        /// Draws the x-axis with its ticks and labels.
        /// </summary>
        /// <param name="background">The background drawing interface.</param>
        /// <param name="foreground">The foreground drawing interface.</param>
        public virtual void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            //Get world section data
            IWorldSection worldSection = background.WorldSection;
            // The axis line sits at y = worldHeight, the full height of the strip set up in
            // OnWorldSectionChanged. Ticks span from y minus their length up to y.
            long y = worldHeight;

            long beginTimeIntervalNs = worldSection.XMin;
            long endTimeIntervalNs = worldSection.XMax;
            long mainTickDuration = MainTickDuration;
            // draw x axis
            background.DrawHorizontalLine(this, beginTimeIntervalNs, endTimeIntervalNs, y, StartWidth);

            // Unit notation on top left corner. 
            // The unit will displayed on the right because it is the top left end and the characters goes always to the right.
            foreground.DrawText(this, worldSection.ScreenWidth + Math.Max(0, this.ScrollbarWidthPx - 1), 20, GetUnitString(), 11, TextAlignment.Right);

            // A non-positive interval would divide by zero when snapping the first tick and would
            // stop the tick loops from moving forward, so only the line and unit text are drawn.
            if (mainTickDuration <= 0)
            {
                return;
            }

            // The remainder left after splitting the main interval into five equal small steps. It
            // is added once per main tick, so five small steps plus the remainder always add up to
            // exactly one main interval. Example: a 12 ns interval gives a 2 ns small step and a 2
            // ns remainder, and 2 + 5 × 2 = 12.
            long smallTickDuration = mainTickDuration % nrOfSubIntervals;

            // Check whether the first tick to draw must be before the begin of the interval.
            long x = beginTimeIntervalNs;
            // Ticks are snapped to whole multiples of the main interval only outside fixed mode.
            // In fixed mode the first tick sits at the section begin itself.
            if (!UseFixedMode)
            {
                if (x <= 0)
                {
                    // Integer division truncates toward zero, so a negative begin gives a quotient
                    // rounded up, and subtracting one interval moves the first tick to or before
                    // the begin. Example: begin -25 and main 10 give (-2 - 1) × 10 = -30, and
                    // begin 0 gives -10.
                    x = ((beginTimeIntervalNs / mainTickDuration) - 1) * mainTickDuration;
                }
                else
                {
                    // For a positive begin, truncation rounds down to the multiple at or before
                    // the begin, e.g. begin 37 with main 10 starts at 30.
                    x = (beginTimeIntervalNs / mainTickDuration) * mainTickDuration;
                }
            }

            #region Prepare the label list
            // Prepare the label list
            long xtmp = x;
            // We need also do calculate for x ticks outside of the begine and the end of the world coordinates, so add an additional factor to make this work
            long endxtmp = endTimeIntervalNs + (mainTickDuration / 2);
            int tickSum = 0;
            bool start = false;
            long firstLabelTime = -1;
            List<String> timeLabelsMainTick = new List<string>();

            // We determine the largest amount of digits to build the label frequency in advance
            bool smartLabel = this.UseSmartLabel;
            long smallTick = SmallTickDuration;

            // This loop must step exactly like the drawing loop below, with the same start, end,
            // remainder and small step. The drawing loop looks up labels by main-tick index, so
            // any difference puts labels on the wrong ticks or reads past the end of the list.
            while (xtmp < endxtmp)
            {
                // Check whether this will be a main or a small tick
                bool isMain = tickSum % nrOfSubIntervals == 0;
                if (isMain)
                {
                    //main tick
                    xtmp += smallTickDuration;

                    if (smartLabel && start != false)
                    {
                        // Once the reference tick is found, later labels show the offset from it
                        // with a leading '+'. Ticks before the reference keep absolute times.
                        timeLabelsMainTick.Add('+' + FormatTimeLabel(xtmp - firstLabelTime));
                    }
                    else
                    {
                        timeLabelsMainTick.Add(FormatTimeLabel(xtmp));
                    }


                    // The inital label must be the first after the begin of the world section.
                    // Therefore the value will set after FormatTimeLabel has been called to return all string in all modes as regular.
                    if (xtmp >= beginTimeIntervalNs && !start)
                    {
                        start = true;
                        firstLabelTime = xtmp;
                    }
                }

                xtmp += smallTick;
                tickSum += 1;
            }
            #endregion
            tickSum = 0;
            int labelCounter = 0;


            // Draw the lines and the ticks
            int mainTickPxWidth = (int)(mainTickDuration / worldSection.PixelWidth);
            // PixelWidth is nanoseconds per pixel, so the value above is the main tick spacing in
            // pixels. Example: 20,000,000 ns at 1,000,000 ns per pixel gives 20 px, and the
            // frequency says how many main ticks share one label.
            int labelFrequency = this.GetLabelFrequency(timeLabelsMainTick, mainTickPxWidth);

            while (x < endxtmp)
            {
                bool isMain = tickSum % nrOfSubIntervals == 0;
                if (isMain)
                {
                    //main tick
                    x += smallTickDuration;

                    // check whether we can draw the time interval label
                    bool label = false;
                    if (UseFixedMode)
                    {
                        // The count starts at one, so with frequency 3 the labels fall on main
                        // ticks 2, 5, 8 (zero-based). Frequency 1 labels every tick.
                        label = ((labelCounter + 1) % labelFrequency) == 0;
                    }
                    else if (smartLabel)
                    {
                        // Draw every n'th label when smart label is set
                        if (labelFrequency == 1)
                        {
                            label = true;
                        }
                        else if (labelFrequency > 1)
                        {
                            // Labels fall on main ticks 1, 1 + n, 1 + 2n (zero-based), skipping
                            // tick 0. This branch is reached only with the fixed style while no
                            // measurement runs, because smart label requires the fixed style and a
                            // running measurement takes the branch above.
                            label = (labelCounter % labelFrequency) == 1;
                        }
                    }
                    else
                    {
                        // A label is drawn only where the absolute time is a multiple of frequency
                        // × main interval, so labels stay on the same ticks while the view
                        // scrolls. Example: frequency 4 with a 10 ms interval labels 0, 40 and 80
                        // ms.
                        label = x % (labelFrequency * MainTickDuration) == 0;
                    }

                    if (label)
                    {
                        foreground.DrawText(this, x, xLabelOffset, timeLabelsMainTick[labelCounter], 11, TextAlignment.Centered);
                    }
                    labelCounter++;
                }

                // Every tick is drawn whether or not it gets a label. Main ticks are 10 units long
                // and small ticks 4.
                background.DrawVerticalLine(this, x, y - (isMain ? mainTickLength : smallTickLength), y);

                x += smallTick;
                tickSum += 1;
            }
        }

        /// <summary>
        /// Formats time to contain the appropriate unit.
        /// </summary>
        /// <param name="time">Time which should be used for formatting.
        /// This time is in ns and will be divided before the string is converted.</param>
        /// <returns>String object with time and unit</returns>
        private string FormatTimeLabel(long time)
        {
            string retVal;
            // Converts nanoseconds to the configured unit. An unlisted unit keeps divisor 1, so
            // its labels stay in nanoseconds.
            long tickLabelFormattingDivisor = 1;

            // Gets the divider to format the value
            switch (mComp.Configuration.Unit)
            {
                case ComponentConfiguration.TimeUnit.Seconds:
                    tickLabelFormattingDivisor = SecondNS;
                    break;
                case ComponentConfiguration.TimeUnit.Microseconds:
                    tickLabelFormattingDivisor = 1000;
                    break;
                case ComponentConfiguration.TimeUnit.Milliseconds:
                    tickLabelFormattingDivisor = 1000000;
                    break;
                case ComponentConfiguration.TimeUnit.Minutes:
                    tickLabelFormattingDivisor = 60000000000;
                    break;
            }

            double division = (double)time / (double)tickLabelFormattingDivisor;

            // The rounding behaviour is different in case an integer number or a number with post
            // decimal is displayed.

            // Convert the time into a format which should used
            if (
                // The content of mainTickDuration is in ns, you must divide it before you can check itis greater than 1
                (this.mMainTickDuration >= tickLabelFormattingDivisor) &&
                (division != 0))
            {
                // Intervals of 1000 units or more use scientific notation, e.g. 4000 s is shown as
                // "4.0e+03". A zero value skips this branch and prints as "0" in one of the
                // branches below.
                if (this.mMainTickDuration >= tickLabelFormattingDivisor * 1000)
                {
                    retVal = division.ToString("0.0##e+00", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    retVal = division.ToString((this.mMainTickDuration % tickLabelFormattingDivisor == 0) ? "F0" : "F2", System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            else
                // Main tick duration is lower than 500 ms, remove zero
                if ((this.mMainTickDuration <= tickLabelFormattingDivisor * 0.5) && (this.mMainTickDuration >= (tickLabelFormattingDivisor * 0.1)))
                {
                    // For values below the divisor this holds only for whole numbers, which then
                    // print without decimals. Example: with a 200 ms interval in seconds, 1.4 s
                    // prints "1.4" and 2 s prints "2".
                    if (division % tickLabelFormattingDivisor == Math.Truncate(division))
                    {
                        retVal = division.ToString("F0", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        retVal = division.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else
                    // Main tick duration is below 100 ms, but higher than 10 ms, show two digits post  decimal
                    if (((this.mMainTickDuration < tickLabelFormattingDivisor * 0.1) && (this.mMainTickDuration >= tickLabelFormattingDivisor * 0.01))) // 100 ms bis 10 ms
                    {
                        // Example: a 50 ms interval in seconds prints 0.15 s as "0.15".
                        if (division % tickLabelFormattingDivisor == Math.Truncate(division))
                        {
                            retVal = division.ToString("F0", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            retVal = division.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        // All remaining intervals, including those under 0.01 of the unit, get
                        // at least three decimals, e.g. "0.004", and more for smaller intervals.
                        if (division % tickLabelFormattingDivisor == Math.Truncate(division))
                        {
                            retVal = division.ToString("F0", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            int decimals = Math.Max(3, (int)Math.Ceiling(-Math.Log10((double)this.mMainTickDuration / (double)tickLabelFormattingDivisor) - 1e-9));
                            retVal = division.ToString("F" + decimals.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }

            return retVal;
        }

        /// <summary>
        /// The method determines how many labels to skip to neatly fit the x axis based on
        /// the maximum length label and the number of pixels available in the current zoom level.
        /// </summary>
        /// <param name="labels">The main tick labels.</param>
        /// <param name="mainTickPxWidth">The width in pixels between two main ticks.</param>
        /// <returns>The label frequency.</returns>
        private int GetLabelFrequency(List<string> labels, int mainTickPxWidth)
        {
            // Calculate the maximum number of characters in any of the currently visible labels
            int maxLength = 0;

            // The x axis can have a more narrow field for labels than the other labels. The reason is the right adjustment on the last label. The first label need more space with regard to the unit on the left.
            bool first = true;
            // Decimal points are not counted, but signs and exponent characters are.
            foreach (string stringLabel in labels)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    maxLength = Math.Max(maxLength, stringLabel.Replace(".", string.Empty).Length);
                }
            }

            // Increase number of way too narrow labels
            if (mainTickPxWidth < 33)
                maxLength++;
            if (mainTickPxWidth < 23)
                maxLength++;
            if (mainTickPxWidth < 17)
                maxLength++;
          
                

            // With no labels or only one, maxLength is 0 and the pixel bumps raise it to at most
            // 3, so every label is drawn. Example: a widest label "12.34" counts 4, gets +1 at 30
            // px, and 5 gives frequency 4.
            int freq = 1;

            if (maxLength < 4)
            {
                freq = 1;
            }
            else if (maxLength < 5)
            {
                freq = 2;
            }
            else if (maxLength < 9)
            {
                freq = 4;
            }
            else if (maxLength < 11)
            {
                freq = 5;
            }
            else if (maxLength < 13)
            {
                freq = 6;
            }
            else
            {
                freq = 7;
            }

            return freq;
        }
        /// <summary>
        /// Returns a string containing the unit of measure currently set for the state monitor/axis.
        /// </summary>
        private string GetUnitString()
        {
            switch (this.mComp.Configuration.Unit)
            {
                case ComponentConfiguration.TimeUnit.Seconds:
                    return "[s]";
                case ComponentConfiguration.TimeUnit.Microseconds:
                    return "[μs]";
                case ComponentConfiguration.TimeUnit.Milliseconds:
                    return "[ms]";
                case ComponentConfiguration.TimeUnit.Minutes:
                    return "[m]";
            }
            // Shows no unit text, matching the unscaled divisor FormatTimeLabel uses for such a
            // unit.
            return String.Empty;
        }

        /// <summary>
        /// Determines whether this item should be drawn on top of all other items.
        /// </summary>
        public bool DrawOnTop 
        { 
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use a precalculated string.
        /// If it's set to true, the tag field contains the precalculated information. 
        /// This is true for value tables, false for changing values.
        /// </summary>
        public bool UsePreCalculatedString { get { return false; } }

        /// <summary>
        /// Gets or sets the precalculated string tag if UsePreCalculatedString is true.
        /// </summary>
        public object StringTag { get; set; }

        /// <summary>
        /// Gets a value indicating whether this object shall be removed during a clean action.
        /// </summary>
        public bool Removable { get { return false; } }

        /// <summary>
        /// Gets or sets a value indicating whether this item has a another color under mouse cursor (thicker) than normal.
        /// If it is not configured at time of setting to false.
        /// </summary>
        public bool HasMouseOver { get; set; }

        /// <summary>
        /// Gets a value indicating whether this item has foreground drawing (symbols, ...) to draw.
        /// </summary>
        public virtual bool HasForegroundGeometry { get { return false; } }

        /// <summary>
        /// Gets a value indicating whether this item should be included in hit test evaluation.
        /// </summary>
        public virtual bool UseHitTest { get { return false; } }

        #endregion
    }
}
