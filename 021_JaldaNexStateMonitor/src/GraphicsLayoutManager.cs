using System;
using System.Drawing;
using System.Windows;

using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor
{
    /// <summary>
    /// Contains the positioning and coloring layouts for the StateMonitor
    /// </summary>
    internal sealed class GraphicsLayoutManager
    {
        #region Layout
        /// <summary>
        /// The start position for computation of the Y position of all the <see cref="ISceneManager"/>s
        /// belonging to an <see cref="IMonitoredSignal"/>.
        /// </summary>
        public const int StartYPosition = 0;

        /// <summary>
        /// The space between the grey line which represents the border between each state and the state itself
        /// in Pixels.
        /// </summary>
        public const int SeparationLineOffset   = 5;

        /// <summary>
        /// The height of a scene manager.
        /// </summary>
        public const int StateHeight = 18;

        /// <summary>
        /// The default needed screen height of a state track.
        /// </summary>
        public const int StateScreenHeight = 24;

        /// <summary>
        /// The default scaling factor for states along the vertical axis.
        /// </summary>
        public const float YScale = 1.0f;

        /// <summary>
        /// Actually: Height of time-axis + Height of separator line between plugin and time axis
        /// </summary>
        public const int XAxisHeight = 34;

        /// <summary>
        /// The height of the marker bar.
        /// </summary>
        public const int MarkerBarHeight = 21;

        /// <summary>
        /// The correction of the Y-position of the legends labels
        /// </summary>
        public const int LegendCellYCorrection = 6;

        /// <summary>
        /// The default time range in nanoseconds which is used when <see cref="StateMonitorComponent.ResetView"/> is called
        /// and when a new configuration has been set.
        /// </summary>
        public const long DefaultTimeRange = 10000000000;

        /// <summary>
        /// Number of nanoseconds in one second (equals 1000000000).
        /// </summary>
        private const long SecondNS = 1000000000L;
        #endregion

        #region Scrolling Parameters
        /// <summary>
        /// Fixed change of view in nanoseconds (5s), when scrolls per arrows below runtime.
        /// <see cref="MainWindow.VScrollBar_Scroll"/> for more information about autoscroll
        /// </summary>
        private const long FixedChange = 5000000000L;  
        #endregion

        #region Font Sizes
        /// <summary>
        /// Defines the global font size used in the state monitor (even when zooming).
        /// To be sure: Use only even font sizes!
        /// </summary>
        public const int GlobalFontSize = 11;
        #endregion

        #region Zoom Limits
        /// <summary>
        /// Specifies the bound to which the maximum zoom out can grow in nanoseconds (10 hours)
        /// </summary>
        public const long MaxZoomOutLimit = 36000000000000L;

        /// <summary>
        /// Specifies the bound to which the minimum zoom in can grow in nanoseconds (1 microsecond)
        /// </summary>
        public const long MinZoomInLimit = 1000L;

        /// <summary>
        /// Specifies the bound in which the autoscroll on new messages is provided in nanoseconds (GlobalMarkers Tutorial uses 2s)
        /// </summary>
        public const long MinZoomLimitForAutoScroll = 1000000000L;

        /// <summary>
        /// Specifies the inverted offset (from the end of the visible world to the end of the screen) in nanoseconds
        /// </summary>
        public const long VisibleScrollRightOffset = 200000000L;
        #endregion

        #region Axes
        /// <summary>
        /// Minimum size for X-Axis-Labels in pixels
        /// </summary>
        public const int MinRequiredPixelForLabel = 14;

        /// <summary>
        /// The space in pixels which is left for the display of a grid item.
        /// </summary>
        public const int XTICDIST = 30;

        /// <summary>
        /// Specifies the distance from the end of the screen to the location where a uninterrupted drag leads to scrolling
        /// in pixels (used to be 8 now 12)
        /// </summary>
        public const int DistanceToScreenEndForDragScroll = 12;

        /// <summary>
        /// The height of the markers on X-axis of the time-axis (main marks) [px] (used to be 7(9) now 10)
        /// </summary>
        public const long XAxisMainTickHeight = 10;

        /// <summary>
        /// The height of the small markers on X-axis of the time-axis [px] (used to be 2 now 4)
        /// </summary>
        public const long XAxisSmallTickHeight = 4;

        /// <summary>
        /// Specifies the Y offset which is applied to the X-Axis labels (used to be 6 now 10)
        /// </summary>
        public const long XAxisLabelY = 10;

        /// <summary>
        /// Specifies the Y offset for the display of the unit of time ('ns'), which is placed on top
        /// of the X-Axis (used to be -3 now -1)
        /// </summary>
        public const int XAxisUnitLabelY = -1;

        /// <summary>
        /// Specifies the number of small marks between two big marks in px (not jet adapted everywhere
        /// so changes may cause outcomes)
        /// </summary>
        public const int XAxisSmallTicksPerMainTick = 4;
        #endregion

        #region Tooltips
        /// <summary>
        /// Specifies the offset of the tooltip regarding vertical position [px]
        /// </summary>
        public const int ToolTipPxOffset = 20;
        #endregion

        #region Marker
        /// <summary>
        /// Specifies the Offset (used to be 5) between label and Marker Text in px
        /// </summary>
        public const int MarkerLabelMargin = 4;

        /// <summary>
        /// Specifies the the half diagonal of the rhombus marking the time base for the marker
        /// </summary>
        public const int MarkerRhombusOffset = 5;

        /// <summary>
        /// Specifies the half of the width of the rectangle marking the label part of the global marker
        /// </summary>
        public const int MarkerRectangleSizePx = 6;
        #endregion

        #region Markerbar
        #endregion

        #region Miscellaneous


        /// <summary>
        /// The width in pixel between states under which states should be considered as being
        /// overlapped
        /// </summary>
        private const int minOverlappedStateWidth = 4;

        /// <summary>
        /// This constant defines how many pixels have to be converted into nanoseconds in order
        /// to create zoom and unzoom percentages which are equal.
        /// E.g:
        /// 10 % or zoom out of X nanoseconds is equal to DezoomEnzoomFactorX if X nanoseconds are
        /// displayed.
        /// </summary>
        private const int DezoomEnzoomFactorX = 8;

        /// <summary>
        /// Beyond this border the two halves of the shown time interval grow after the eight factor (for XIRef_CANoeStudio104 new)
        /// For Tutorial shortcuts should have used Toolbar Zoom 
        /// </summary>
        private const double ToolbarZoomInFaktor = 8.0/9.0;

        /// <summary>
        /// Beyond this border the two halves of the shown time interval grow after the 9/8 factor  (for XIRef_CANoeStudio104 new)
        /// For Tutorial shortcuts should have used Toolbar Zoom 
        /// </summary>
        private const double ToolbarZoomOutFaktor = 9.0/8.0;
        #endregion

        #region Private Fields

        /// <summary>
        /// Created lazily by WorldSection. XMin, XMax, DisplayedTimeRangeNS,
        /// MinRequiredPixelDurationForState, ShiftWorldToNewOffset and the zoom methods read this
        /// field directly, so WorldSection must have been read once before any of them are used.
        /// </summary>
        private IWorldSection worldSection;

        #endregion
        
        #region Constructors
        /// <summary>
        /// Creates a new instance of <see cref="GraphicsLayoutManager"/>.<br/>
        /// </summary>
        internal GraphicsLayoutManager()
        {            
        }
        #endregion
        #region Public Methods

        #region Properties

        #region Public Properties
        /// <summary>
        /// Gets the highest time value (in nanoseconds) which is displayed in the visible view port.
        /// </summary>
        internal long XMax
        {
            get
            {
                return worldSection.XMax;
            }
        }

        /// <summary>
        /// Gets the lowest time value (in nanoseconds) which is displayed in the visible view port.
        /// </summary>
        internal long XMin
        {
            get
            {
                return worldSection.XMin;
            }
        }

        /// <summary>
        /// Gets the time range (in nanoseconds) which is currently being displayed in the state monitor.
        /// </summary>
        internal long DisplayedTimeRangeNS
        {
            get
            {
                return worldSection.WorldWidth;
            }
        }

        /// <summary>
        /// On first access this creates the world section with a 10 s width (DefaultTimeRange), one
        /// state track of height (24 px), and a 500 px screen width. Later accesses return the same
        /// instance.
        /// </summary>
        public IWorldSection WorldSection
        {
            get
            {
                if (worldSection == null)
                {
                    worldSection = RenderingFactory.CreateWorldSection();
                    worldSection.WorldWidth = DefaultTimeRange;
                    worldSection.WorldHeight = StateScreenHeight;
                    worldSection.ScreenHeight = StateScreenHeight;
                    worldSection.ScreenWidth = 500;
                }
                return worldSection;
            }
        }

        /// <summary>
        /// The shortest duration a state can have before it is treated as overlapped. It equals
        /// minOverlappedStateWidth (4) times PixelWidth, truncated to a long.
        /// </summary>
        public long MinRequiredPixelDurationForState
        {
            get
            {
                return (long)(minOverlappedStateWidth * worldSection.PixelWidth);
            }
        }


        #endregion

        #region Public Methods
        /// <summary>
        /// Shift absolute World offset on X-dimension
        /// </summary>
        /// <param name="worldOriginTimeOffset">World offset to shift to; must not be less than zero</param>
        internal void ShiftWorldToNewOffset(long worldOriginTimeOffset)
        {
            // Only the X offset changes. The Y offset is kept.
            worldSection.WorldOffset = new Point<long>(worldOriginTimeOffset, worldSection.WorldOffset.y);
        }

        /// <summary>
        /// Returns the start of the area where all states are shown (below Markerbar and above XAxis)
        /// </summary>
        /// <returns></returns>
        public static int GetStateAreaYStart()
        {
            // Markerbar above XAxis contains global marker groups (folding) with a row per marker
            return 57;
        }

        /// <summary>
        /// Returns the stepsize for the vertical scrollbar 
        /// </summary>
        /// <returns></returns>
        public static int GetScrollStep()
        {
            // One state track plus a separation gap above and below it and a 1 px line: 18 + 2 * 5
            // + 1 = 29 px.
            return (StateHeight + 2 * SeparationLineOffset + 1);
        }
        
        /// <summary>
        /// Left-upper corners of states are placed after the Markerbar above XAxis, see GetStateAreaYStart().
        /// </summary>
        /// <param name="comp">Reference to StateMonitorComponent</param>
        /// <returns>End position of the last managed state in StateMonitor in px</returns>
        internal static int LayoutStates(StateMonitorComponent comp)
        {
            // States begin 1 px below the state area start, which is 58 px.
            int currentYPosition = GetStateAreaYStart() + 1;

            // Positions are assigned in the order of ConfiguredObjects. Each state is placed below
            // the previous one.
            foreach (IMonitoredSignal sig in comp.ConfiguredObjects)
            {
                ISceneManager sm = comp.GetOrCreateSceneManager(sig);
                // Each state starts SeparationLineOffset below the previous end. Example: the
                // first state gets 58 + 5 = 63.
                sm.YTranslationOffset = currentYPosition + SeparationLineOffset;
                // The end position uses the scaled height. Example: a default height of 18 with
                // scale 1.0 ends at 63 + 18 = 81, and the next state then starts at 86.
                currentYPosition = sm.YTranslationOffset + (int)(sm.DefaultHeight * sm.HeightScale);
            }
            return currentYPosition;
        }
        
        /// <summary>
        /// Calculates the XMin and XMax based on a new position of them mouse cursor.
        /// Mouse is used to zoom.
        /// </summary>
        /// <param name="atXPixelPosition">
        /// The X position in pixels of the mouse
        /// </param>
        /// <returns>
        /// False if the new zoom would fall below the minimum allowed world width
        /// </returns>
        internal bool ZoomIn(int atXPixelPosition, int factor, bool isMeasurementRunning, bool isPaused)
        {
            // The time under the cursor is the fixed point of the zoom and stays at the same pixel
            // afterwards.
            long atXPositionNS = (long)worldSection.ScreenPxToXCoord(atXPixelPosition);

            double currentHalfTimeRange = worldSection.WorldWidth / 2.0;
            // Each step shrinks the range by 8/9. Example: a 10 s range (half 5 s) with factor 2
            // becomes a half of 5 * 64/81, about 3.95 s, so a range of about 7.9 s.
            double newHalfTimeRange = currentHalfTimeRange * Math.Pow(ToolbarZoomInFaktor, factor);
            // While a measurement is running or paused the smallest half range is 500 ns, so the
            // world width is at least 1000 ns. Otherwise the limit is a half range above 100 ns.
            // In both cases the view is left unchanged and false is returned.
            if (isMeasurementRunning || isPaused)
            {
                // minimal possible World Width
                if (newHalfTimeRange < 500.0)
                {
                    // do nothing
                    return false;
                }
            }
            else
            {
                if (newHalfTimeRange <= (100.0))
                {
                    // do nothing
                    return false;
                }
            }
            // The distance from the cursor to the old centre is scaled by the same factor. The new
            // centre then stays in the same relative position to the cursor, and the left edge is
            // derived from it.
            double newOffsetWindow = atXPositionNS + (worldSection.WorldOffset.x + currentHalfTimeRange - atXPositionNS) * Math.Pow(ToolbarZoomInFaktor, factor);
            worldSection.WorldOffset = new Point<long>(Convert.ToInt64(newOffsetWindow - newHalfTimeRange), worldSection.WorldOffset.y);
            // The width is truncated to whole nanoseconds.
            worldSection.WorldWidth = (long)(2.0 * newHalfTimeRange);
            return true;
        }

        /// <summary>
        /// Calculates the XMin and XMax based on a new position of them mouse cursor.
        /// Mouse is used to zoom.
        /// </summary>
        /// <param name="atXPixelPosition">
        /// The X position in pixels of the mouse
        /// </param>
        internal void ZoomOut(int atXPixelPosition, int factor)
        {
            long atXPositionNS = (long)worldSection.ScreenPxToXCoord(atXPixelPosition);

            double currentHalfTimeRange = worldSection.WorldWidth / 2.0;
            // Each step widens the range by 9/8, the inverse of a zoom-in step. Example: a 10 s
            // range with factor 1 becomes 11.25 s. There is no lower or upper bound check here.
            double newHalfTimeRange = currentHalfTimeRange * Math.Pow(ToolbarZoomOutFaktor, factor);
            // The same fixed-point computation as in ZoomIn, so the time under the cursor keeps
            // its pixel position.
            double newOffsetWindow = atXPositionNS + (worldSection.WorldOffset.x + currentHalfTimeRange - atXPositionNS) * Math.Pow(ToolbarZoomOutFaktor, factor);
            worldSection.WorldOffset = new Point<long>(Convert.ToInt64(newOffsetWindow - newHalfTimeRange), worldSection.WorldOffset.y);
            worldSection.WorldWidth = (long)(2.0 * newHalfTimeRange);
        }

        /// <summary>
        /// Estimated width: 8 px per character regardless of glyphs. Example: "abc" gives 24 px. An
        /// empty string gives 0.
        /// </summary>
        internal static float StringLenInPixel(string text)
        {
            // HACK: this implementation assumes that the used font is the StateMonitor's global one (see GraphicsLayoutManager.cs)!!
            
            return 8 * text.Length;
        }

        /// <summary>
        /// Returns the world X at which text must start to be centred on xCenter. Example: xCenter
        /// 1000 ns, text 40 px, 10 ns per px gives 1000 - 200 = 800.
        /// </summary>
        internal static long CalculateCenteredTextPos(long xCenter, float textLengthPx, double timeNSPerPixel)
        {
            return xCenter - Convert.ToInt64((textLengthPx / 2.0) * timeNSPerPixel);
        }
        #endregion

        #endregion
        #endregion

        #region Nested Classes
        /// <summary>
        /// Contains the color settings
        /// </summary>
        public static class Colors
        {
            /// <summary>
            /// Color of the upper Markerbar above XAxis area
            /// </summary>
            public static readonly Color MarkerBarBackColor = Color.FromArgb(230, 230, 230);

            /// <summary>
            /// Color of the upper Markerbar above XAxis area
            /// </summary>
            public static readonly Color MarkerBarForeColor = Color.FromArgb(211, 211, 211);

            /// <summary>
            /// Colour of the grey separation lines between state tracks.
            /// </summary>
            public static readonly Color StateBorderColor = Color.FromArgb(160, 160, 160);

            /// <summary>
            /// Color of the missing data warning sign
            /// </summary>
            public static readonly Color MissingDataLabelColor = Color.Gray;

            /// <summary>
            /// Color of the rectangle defining the area of missing data
            /// </summary>
            public static readonly Color MissingDataColor = Color.WhiteSmoke;

            /// <summary>
            /// Color of the edges of the rectangle of missing data area
            /// </summary>
            public static readonly Color MissingDataLineColor = Color.LightGray;

            /// <summary>
            /// Color of the measure markers in Markerbar, see <see cref="MarkerBarHeight"/>
            /// Must be seperated from Markerbar background colors 
            /// </summary>
            public static readonly Color MarkerBarTextColor = Color.Gray;

            /// <summary>
            /// Specifies the background of a tool tip, which provides informations about the signal value at the current mouse position
            /// </summary>
            public static readonly Color ToolTipColor = Color.LightGray;

            /// <summary>
            /// Specifies the text on a tooltip in case of the background being bright
            /// </summary>
            public static readonly Color TextColorDark = Color.DarkSlateGray;

            /// <summary>
            /// Specifies the text on a tooltip in case of the background being dark
            /// </summary>
            public static readonly Color TextColorLight = Color.Snow;

            /// <summary>
            /// Specifies the background of a overlapped area
            /// </summary>
            public static readonly Color OverlappedStateColor = Color.Gray;
        }
        #endregion
    }
}
