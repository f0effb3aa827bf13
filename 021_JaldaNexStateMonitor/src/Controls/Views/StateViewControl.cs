/*
 * Paints the drawing scenes of a state monitor component and moves or resizes the time range they
 * show. Init must run first: until then mComp is null and nearly every method returns early.
 * Time-range methods change the layout manager's world section (its width and left offset) and
 * then call UpdateView. UpdateView lays the states out, repaints every configured signal's scene
 * manager and the grid, axis, marker bar and foreground layers, and invalidates the control so
 * OnPaint draws all scenes of the factory. Mouse and wheel input scroll, place the cursor or zoom,
 * and zoom steps are recorded in the component's zoom history.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Graphics;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Controls.Views
{
    /// <summary>
    /// The time-line view: shows the scenes of the monitored items, the x axis, the grid, the
    /// marker bar and the cursors; zooms and scrolls the displayed time range.
    /// </summary>
    internal class StateViewControl : Control
    {
        /// <summary>
        /// Set only by Init; a null value marks the control as not yet initialised.
        /// </summary>
        private StateMonitorComponent mComp;
        private XGrid mXGrid;
        private XAxis mXAxis;
        private MarkerBar mMarkerBar;
        /// <summary>
        /// Holds the cursor, difference cursor, trigger search marker and drag zoom area that the
        /// input handlers move.
        /// </summary>
        private Foreground mForeground;
        private bool mCursorVisible;
        private bool mDiffCursorVisible;
        /// <summary>
        /// The last mouse x in pixels; a negative value means there is no previous position, so
        /// drag scrolling skips the first move.
        /// </summary>
        private int mLastMouseX = -1;
        /// <summary>
        /// True from a left button press until the next mouse up; move and up handlers ignore the
        /// mouse otherwise.
        /// </summary>
        private bool mDragging;

        /// <summary>
        /// Raised for keys the view does not use itself.
        /// </summary>
        internal event KeyEventHandler SVKeyDown;

        public StateViewControl()
        {
            // UserPaint with AllPaintingInWmPaint hands all drawing to OnPaint, double buffering
            // avoids flicker from the frequent Invalidate calls, and Selectable lets Focus in
            // OnMouseDown succeed so key events arrive.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
        }

        /// <summary>
        /// Shows the cursor (placed in the middle of the view when it appears).
        /// </summary>
        public bool CursorVisible
        {
            get { return mCursorVisible; }
            set
            {
                mCursorVisible = value;
                // Before Init mForeground is null, so only the flag is stored; Init assigns the
                // property again to apply it.
                ShowCursor(mForeground != null ? mForeground.Cursor : null, value, 2);
            }
        }

        /// <summary>
        /// Shows the difference cursor (placed at two thirds of the view when it appears).
        /// </summary>
        public bool DiffCursorVisible
        {
            get { return mDiffCursorVisible; }
            set
            {
                mDiffCursorVisible = value;
                ShowCursor(mForeground != null ? mForeground.DiffCursor : null, value, 3);
            }
        }

        /// <summary>
        /// When set, dragging with the left mouse button zooms into the dragged range instead of
        /// scrolling.
        /// </summary>
        public bool DragZoomMode { get; set; }

        public bool EnableTickBasedGrid { get; set; }

        /// <summary>
        /// The time under the mouse when a button was last pressed.
        /// </summary>
        public long MouseDownTime { get; private set; }

        /// <summary>
        /// Reads through mComp, so it is only usable after Init.
        /// </summary>
        private GraphicsLayoutManager Layout
        {
            get { return mComp.LayoutManager; }
        }

        internal void Init(StateMonitorComponent comp)
        {
            mComp = comp;
            // The control is attached to the scene factory before the layers are built, so the
            // repaints their scenes request through the factory reach this control.
            mComp.SceneFactory.Attach(this);
            mXGrid = new XGrid(comp);
            mXAxis = new XAxis(comp);
            mMarkerBar = new MarkerBar(comp);
            mForeground = new Foreground(comp, this);
            if (mComp.GlobalMarkerManager != null)
                mComp.GlobalMarkerManager.RegisterGraphicalView(mForeground);
            // Sizes the world section to the current width before the cursors are positioned from
            // its range.
            UpdateLayout();
            // Reassigning the stored flags runs the setters again now that mForeground exists, so
            // cursors requested before Init are placed and shown.
            CursorVisible = mCursorVisible;
            DiffCursorVisible = mDiffCursorVisible;
        }

        /// <summary>
        /// A cursor that becomes visible while disabled is moved to XMin +
        /// range*(divisor-1)/divisor: with XMin 1000 and range 600, divisor 2 gives 1300 and
        /// divisor 3 gives 1400. A cursor that is already enabled keeps its time, and hiding a
        /// cursor only disables it, keeping its time.
        /// </summary>
        private void ShowCursor(StateMonitorCursor cursor, bool visible, int divisor)
        {
            if (cursor == null)
                return;
            if (visible && !cursor.Enabled)
                cursor.Time = Layout.XMin + Layout.DisplayedTimeRangeNS * (divisor - 1) / divisor;
            cursor.Enabled = visible;
            mForeground.Repaint();
        }

        #region layout and painting

        /// <summary>
        /// Adapts the world section to the size of the control.
        /// </summary>
        internal void UpdateLayout()
        {
            if (mComp == null)
                return;
            IWorldSection ws = Layout.WorldSection;
            // A zero-width control (for example when minimised) still gets a screen width of 1.
            ws.ScreenWidth = Math.Max(1, ClientSize.Width);
            UpdateView();
        }

        internal void UpdateViewScaling(int height)
        {
            UpdateLayout();
        }

        internal void UpdateConfiguration()
        {
            if (mComp == null)
                return;
            // Axis and grid take the new settings first; then each configured signal's scene
            // manager, created on demand, does the same, before one common redraw.
            mXAxis.ApplyConfiguration();
            mXGrid.ApplyConfiguration();
            foreach (IMonitoredSignal signal in mComp.ConfiguredObjects)
                mComp.GetOrCreateSceneManager(signal).ApplyConfiguration();
            UpdateView();
        }

        /// <summary>
        /// Lays the items out and redraws every layer.
        /// </summary>
        internal void UpdateView()
        {
            if (mComp == null)
                return;
            // States are laid out before the scene managers repaint, so they draw with the new
            // positions.
            GraphicsLayoutManager.LayoutStates(mComp);
            foreach (IMonitoredSignal signal in mComp.ConfiguredObjects)
                mComp.GetOrCreateSceneManager(signal).Repaint(ClientRectangle);
            mXGrid.Repaint();
            mXAxis.Repaint();
            mMarkerBar.Repaint();
            mForeground.Repaint();
            // The layers only renew their content; Invalidate makes Windows Forms call OnPaint to
            // put them on screen.
            Invalidate();
        }

        internal void TriggerRepaint()
        {
            UpdateView();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With AllPaintingInWmPaint no background erase happens, so the surface is cleared
            // here before the scenes are drawn.
            e.Graphics.Clear(BackColor);
            if (mComp != null)
                mComp.SceneFactory.PaintScenes(e.Graphics);
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the world section's screen width equal to the new client width.
            UpdateLayout();
        }

        #endregion

        #region time range

        /// <summary>
        /// Rejects empty or reversed ranges. For 2000..5000 the world width becomes 3000 and the
        /// left edge moves to 2000.
        /// </summary>
        internal void SetTimeRange(long leftTime, long rightTime)
        {
            if (mComp == null || rightTime <= leftTime)
                return;
            Layout.WorldSection.WorldWidth = rightTime - leftTime;
            Layout.ShiftWorldToNewOffset(leftTime);
            UpdateView();
        }

        internal void SetTimeRangeAndDisplayData(long leftTime, long rightTime)
        {
            SetTimeRange(leftTime, rightTime);
        }

        /// <summary>
        /// Records the currently shown range [XMin, XMin + range]. ZoomHistory.Add ignores a range
        /// equal to its current entry, so recording before and after a zoom stores the old range
        /// once and then the new one.
        /// </summary>
        private void AddToZoomHistory()
        {
            if (mComp != null && mComp.ZoomHistory != null)
                mComp.ZoomHistory.Add(Layout.XMin, Layout.XMin + Layout.DisplayedTimeRangeNS);
        }

        internal void ZoomIn()
        {
            if (mComp == null)
                return;
            AddToZoomHistory();
            // Zooms one step around the horizontal centre. The range before the zoom is recorded
            // even if Layout.ZoomIn returns false; the new range and the redraw follow only when
            // it returns true.
            if (Layout.ZoomIn(ClientSize.Width / 2, 1, mComp.GetStateMonitor().MeasurementRunning, mComp.Paused))
            {
                AddToZoomHistory();
                UpdateView();
            }
        }

        internal void ZoomOut()
        {
            // Zooming out stops once the displayed range reaches MaxZoomOutLimit.
            if (mComp == null || Layout.DisplayedTimeRangeNS >= GraphicsLayoutManager.MaxZoomOutLimit)
                return;
            AddToZoomHistory();
            Layout.ZoomOut(ClientSize.Width / 2, 1);
            AddToZoomHistory();
            UpdateView();
        }

        internal void ScrollToStart()
        {
            if (mComp == null)
                return;
            long first, last;
            GetDataRange(out first, out last);
            // Puts the first sampling time at the left edge while keeping the displayed width.
            Layout.ShiftWorldToNewOffset(first);
            UpdateView();
        }

        internal void ScrollToEnd()
        {
            if (mComp == null)
                return;
            long first, last;
            GetDataRange(out first, out last);
            // Puts the last sampling time VisibleScrollRightOffset inside the right edge, but
            // never starts before the first sample: with first 0, last 10000 and range 3000 the
            // left edge is 7000 + VisibleScrollRightOffset.
            Layout.ShiftWorldToNewOffset(Math.Max(first, last - Layout.DisplayedTimeRangeNS + GraphicsLayoutManager.VisibleScrollRightOffset));
            UpdateView();
        }

        internal void ScrollToLeft()
        {
            // One step is a tenth of the displayed range; ScrollToRight with range 5000 and 3
            // steps moves 1500 later.
            ScrollBy(-Layout.DisplayedTimeRangeNS / 10);
        }

        internal void ScrollToRight(int steps)
        {
            ScrollBy(steps * Layout.DisplayedTimeRangeNS / 10);
        }

        private void ScrollBy(long delta)
        {
            if (mComp == null)
                return;
            // The left edge is clamped at 0, so the view never starts at a negative time.
            Layout.ShiftWorldToNewOffset(Math.Max(0L, Layout.XMin + delta));
            UpdateView();
        }

        private void GetDataRange(out long first, out long last)
        {
            // The current simulation time is passed along with the request for the first and last
            // sampling times.
            mComp.Buffer.GetFirstAndLastSamplingTimeValues(out first, out last, mComp.GetCurrentSimTime());
        }

        internal void SetCursorTime(long time)
        {
            if (mForeground == null)
                return;
            // A time outside the view is centred, with the left edge clamped at 0; a time already
            // inside does not move the view.
            if (time < Layout.XMin || time > Layout.XMax)
                Layout.ShiftWorldToNewOffset(Math.Max(0L, time - Layout.DisplayedTimeRangeNS / 2));
            // The flag and the cursor are set directly, bypassing the CursorVisible setter, so the
            // given time is used rather than the default position.
            mCursorVisible = true;
            mForeground.Cursor.Enabled = true;
            mForeground.Cursor.Time = time;
            UpdateView();
        }

        internal void Sync(long time)
        {
            SetCursorTime(time);
        }

        internal void SetTriggerSearchMarkerTime(long time, IMonitoredSignal signal)
        {
            if (mForeground == null)
                return;
            // Same centring rule as the cursor: only a time outside the view moves it.
            if (time < Layout.XMin || time > Layout.XMax)
                Layout.ShiftWorldToNewOffset(Math.Max(0L, time - Layout.DisplayedTimeRangeNS / 2));
            mForeground.TriggerSearchMarker.Time = time;
            mForeground.TriggerSearchMarker.Enabled = true;
            UpdateView();
        }

        internal void DisableTriggerSearchMarker()
        {
            if (mForeground == null)
                return;
            mForeground.TriggerSearchMarker.Enabled = false;
            // Only the foreground layer is repainted; the layout and the other layers stay as they
            // are.
            mForeground.Repaint();
        }

        #endregion

        #region measurement

        internal void MeasurementStarted(long startTime)
        {
            // Keeps the current width but starts at startTime; the width is at least 1 because
            // SetTimeRange rejects right <= left (a width of 0 gives start..start+1).
            SetTimeRange(startTime, startTime + Math.Max(Layout.DisplayedTimeRangeNS, 1L));
        }

        internal void MeasurementEnd(long currentSimTime)
        {
            UpdateView();
        }

        /// <summary>
        /// Keeps the current time in view while the measurement runs (when the configuration
        /// shifts the view).
        /// </summary>
        internal void ShiftViewDuringMeasurement(long delta, long currentTime)
        {
            if (mComp == null)
                return;
            // With AutoShift on, the view moves only once the current time passes the right edge,
            // and the current time is then placed VisibleScrollRightOffset inside that edge.
            if (mComp.Configuration.AutoShift && currentTime > Layout.XMax)
                Layout.ShiftWorldToNewOffset(currentTime - Layout.DisplayedTimeRangeNS + GraphicsLayoutManager.VisibleScrollRightOffset);
            UpdateView();
        }

        internal void ResetViewAndDisplayLocalData(long currentTime)
        {
            if (mComp == null)
                return;
            // Same placement as the auto shift, but unconditional and with the left edge clamped
            // at 0.
            Layout.ShiftWorldToNewOffset(Math.Max(0L, currentTime - Layout.DisplayedTimeRangeNS + GraphicsLayoutManager.VisibleScrollRightOffset));
            UpdateView();
        }

        internal void ClearMeasurementData()
        {
            if (mComp == null)
                return;
            // Clears each configured signal's data in its scene manager, creating managers that
            // are missing, then redraws.
            foreach (IMonitoredSignal signal in mComp.ConfiguredObjects)
                mComp.GetOrCreateSceneManager(signal).ClearData();
            UpdateView();
        }

        #endregion

        #region input

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Focus is requested before the mComp check, so keys reach OnKeyDown even before Init.
            Focus();
            if (mComp == null)
                return;
            // The time under the pointer is stored for every button, not only the left one.
            MouseDownTime = (long)Layout.WorldSection.ScreenPxToXCoord(e.X);
            if (e.Button == MouseButtons.Left)
            {
                mLastMouseX = e.X;
                mDragging = true;
                // In drag zoom mode a zero-width area starts at the press. Otherwise a visible
                // cursor jumps to the pressed time; with the cursor hidden the press only prepares
                // drag scrolling.
                if (DragZoomMode)
                {
                    mForeground.DragZoomArea.Time = MouseDownTime;
                    mForeground.DragZoomArea.EndTime = MouseDownTime;
                    mForeground.DragZoomArea.Enabled = true;
                }
                else if (mCursorVisible)
                {
                    mForeground.Cursor.Time = MouseDownTime;
                }
                mForeground.Repaint();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mComp == null || !mDragging)
                return;
            if (DragZoomMode)
            {
                mForeground.DragZoomArea.EndTime = (long)Layout.WorldSection.ScreenPxToXCoord(e.X);
                mForeground.Repaint();
            }
            else if (!mCursorVisible && mLastMouseX >= 0)
            {
                // Moving the pointer left scrolls later in time: from x 300 to 280 with PixelWidth
                // 50 the view moves by +1000. Scrolling happens only while the cursor is hidden.
                ScrollBy((long)((mLastMouseX - e.X) * Layout.WorldSection.PixelWidth));
            }
            // Updated on every move, so each scroll step uses only the distance since the previous
            // move.
            mLastMouseX = e.X;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (mComp == null || !mDragging)
                return;
            mDragging = false;
            if (DragZoomMode && mForeground.DragZoomArea.Enabled)
            {
                // Dragging leftwards leaves EndTime before Time, so both ends are put in order.
                long start = Math.Min(mForeground.DragZoomArea.Time, mForeground.DragZoomArea.EndTime);
                long end = Math.Max(mForeground.DragZoomArea.Time, mForeground.DragZoomArea.EndTime);
                mForeground.DragZoomArea.Enabled = false;
                // Areas no wider than MinZoomInLimit, such as plain clicks, are discarded without
                // zooming.
                if (end - start > GraphicsLayoutManager.MinZoomInLimit)
                {
                    // Recorded before and after, so undo returns to the range shown before the
                    // drag.
                    AddToZoomHistory();
                    SetTimeRange(start, end);
                    AddToZoomHistory();
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // A positive wheel delta zooms in and a negative one zooms out; a zero delta does
            // nothing.
            if (e.Delta > 0)
                ZoomIn();
            else if (e.Delta < 0)
                ZoomOut();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Every key is passed on to SVKeyDown after the base handling; this control consumes
            // none itself.
            if (SVKeyDown != null)
                SVKeyDown(this, e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the four layers built by Init are disposed; the component and the scene factory
            // attachment are left as they are.
            if (disposing)
            {
                if (mForeground != null)
                    mForeground.Dispose();
                if (mXAxis != null)
                    mXAxis.Dispose();
                if (mXGrid != null)
                    mXGrid.Dispose();
                if (mMarkerBar != null)
                    mMarkerBar.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
