using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.UI.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Tooltips
{
    /// <summary>
    ///     Class to manage and display multiple tooltips for a main control.
    /// </summary>
    internal class ToolTipManager
    {
        /// <summary>
        ///     The timer interval in ms.
        /// </summary>
        private const int TimerIntervalMs = 10;

        /// <summary>
        ///     The default theme.
        /// </summary>
        private readonly ToolTipTheme mDefaultTheme;

        /// <summary>
        ///     The parent control.
        /// </summary>
        private readonly Control mParent;

        /// <summary>
        ///     The popup delay in ms.
        /// </summary>
        private readonly uint mPopupDelay;

        /// <summary>
        ///     The timer.
        /// </summary>
        private readonly Timer mTimer;

        /// <summary>
        ///     A list of all tooltips being managed.
        /// </summary>
        private readonly List<ToolTip> mToolTips;

        /// <summary>
        ///     The control under the cursor.
        /// </summary>
        private Control mCurrentControl;

        /// <summary>
        ///     The wait time.
        /// </summary>
        private uint mWaitTime;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ToolTipManager" /> class.
        /// </summary>
        /// <param name="parent">The container that will responsible for displaying the tooltips.</param>
        /// <param name="popupDelay">The popup delay for each tooltip in ms, default is 400 ms.</param>
        public ToolTipManager(Control parent, uint popupDelay = 400)
        {
            mParent = parent;
            mPopupDelay = popupDelay;
            mDefaultTheme = new ToolTipTheme();
            mToolTips = new List<ToolTip>();
            mTimer = new Timer
                         {
                             Interval = TimerIntervalMs
                         };
            mTimer.Tick += OnTimerTick;
            mTimer.Start();
        }

        /// <summary>
        ///     Cleans up all tooltips being mananged.
        /// </summary>
        public void CleanUp()
        {
            // The timer stops first so a tick cannot show a tip while the list is being cleared.
            mTimer.Stop();
            HideAllToolTips();
            mToolTips.Clear();
        }

        /// <summary>
        ///     Creates a managed tooltip for a control.
        /// </summary>
        /// <param name="attachedControl">The control to which the tooltip will be attached.</param>
        /// <param name="text">The text to be displayed in the tooltip.</param>
        /// <param name="title">The title text to be displayed at the top of the tooltip.</param>
        /// <param name="image">The image to the displayed to the left of the text.</param>
        public void CreateToolTip(Control attachedControl, string text, string title = "", Image image = null)
        {
            var newToolTip = new ToolTip
                             {
                                 Theme = mDefaultTheme,
                                 AttachedControl = attachedControl
                             };
            newToolTip.SetContents(text, title, image);
            // Each call adds another MouseDown handler, so attaching two tips to one control hides
            // all tips twice per click, which does no harm. CleanUp does not detach these
            // handlers.
            attachedControl.MouseDown += OnAttachedControlMouseDown;
            mToolTips.Add(newToolTip);
        }

        /// <summary>
        ///     Get the control under the cursor.
        /// </summary>
        private Control GetControlUnderCursor()
        {
            // The first registered tooltip whose control contains the cursor wins, which matters
            // when attached controls overlap.
            foreach (var toolTip in mToolTips)
            {
                if (IsCursorOverControl(toolTip.AttachedControl))
                {
                    return toolTip.AttachedControl;
                }
            }

            return null;
        }

        /// <summary>
        ///     Hide all tooltips being managed.
        /// </summary>
        private void HideAllToolTips()
        {
            foreach (var toolTip in mToolTips.Where(toolTip => toolTip.Visible))
            {
                toolTip.Hide();
            }

            // Setting the wait time to the full delay stops the current control from popping up
            // again until the count is reset. A click therefore suppresses the tip for the rest of
            // the hover.
            mWaitTime = mPopupDelay;
        }

        /// <summary>
        ///     Determines whether the mouse cursor is hovering over a certain control.
        /// </summary>
        /// <param name="control">The control.</param>
        private bool IsCursorOverControl(Control control)
        {
            if ((control == null) || (!mParent.IsHandleCreated || mParent.IsDisposed))
            {
                return false;
            }

            var cursorPos = new Point();
            // Invoke marshals the cursor read onto the parent's UI thread; it throws if the handle
            // is gone, which is why the handle and disposed checks come first.
            mParent.Invoke(new Action(() => cursorPos = mParent.PointToClient(Cursor.Position)));
            var clientArea = control.ClientRectangle;
            var locationParentCoords = control.Location;
            //if the control doesn't fall direct descendant of the parent, make sure the top left corner of the control's client rectangle is calculated correctly
            var parentCounter = control;

            // Sums each ancestor's Location until the walk reaches mParent, so the point ends up
            // in mParent's client coordinates. If mParent is not an ancestor, the walk runs to the
            // top-level control.
            while ((parentCounter.Parent != null) && (parentCounter.Parent != mParent))
            {
                //need to add the location of every control that is a parent until the parent is the parent of the control that the tooltip is attached to
                locationParentCoords = new Point(locationParentCoords.X + parentCounter.Parent.Location.X, locationParentCoords.Y + parentCounter.Parent.Location.Y);
                parentCounter = parentCounter.Parent;
            }

            // The bounds are strict, so a cursor exactly on the left or top edge counts as
            // outside. Client size is used, so borders and non-client areas do not count.
            if ((cursorPos.X > locationParentCoords.X) && (cursorPos.X < (locationParentCoords.X + clientArea.Width)) && (cursorPos.Y > locationParentCoords.Y) && (cursorPos.Y < (locationParentCoords.Y + clientArea.Height)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Hide all tooltips being managed if the attached control was clicked.
        /// </summary>
        private void OnAttachedControlMouseDown(object sender, MouseEventArgs e)
        {
            HideAllToolTips();
        }

        /// <summary>
        ///     Timer has ticked.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            // While the parent is hidden the state is frozen, not reset, so hovering resumes where
            // it stopped.
            if (mParent.Visible)
            {
                if (mCurrentControl != null)
                {
                    if (IsCursorOverControl(mCurrentControl))
                    {
                        // Once mWaitTime reaches mPopupDelay the count stops, so the tip is shown
                        // once per hover and not re-shown on every tick.
                        if (mWaitTime < mPopupDelay)
                        {
                            // With the 10 ms tick and the default 400 ms delay, the tip shows
                            // after 40 ticks. A delay that is not a multiple of 10 rounds up to
                            // the next tick.
                            mWaitTime += TimerIntervalMs;
                            if (mWaitTime >= mPopupDelay)
                            {
                                //Tooltip is to be shown.
                                ShowToolTipForControl(mCurrentControl);
                            }
                        }
                    }
                    else //not hovering over current control
                    {
                        // Switches straight to whatever control is under the cursor now.
                        // HideAllToolTips then sets mWaitTime to the full delay, so a newly
                        // entered control shows nothing until the cursor leaves it and the
                        // no-current-control branch resets the count.
                        mCurrentControl = GetControlUnderCursor();

                        HideAllToolTips();
                    }
                }
                else //no current control
                {
                    mCurrentControl = GetControlUnderCursor();
                    if (mCurrentControl != null)
                    {
                        // The countdown restarts only when a control is first found after none was
                        // under the cursor.
                        mWaitTime = 0;
                    }
                }
            }
        }

        /// <summary>
        ///     Resumes the tooltip manager.
        /// </summary>
        public void Resume()
        {
            mTimer.Start();
        }

        /// <summary>
        ///     Shows tooltip for a control.
        /// </summary>
        private void ShowToolTipForControl(Control c)
        {
            foreach (var toolTip in mToolTips)
            {
                // Only the first hidden tip for the control is shown. A second tip attached to the
                // same control never appears.
                if ((toolTip.AttachedControl == c) && !toolTip.Visible)
                {
                    // The timer interval doubles as a small pixel offset, so the tip appears just
                    // below and right of the cursor in screen coordinates.
                    toolTip.Location = new Point(Cursor.Position.X + TimerIntervalMs, Cursor.Position.Y + TimerIntervalMs);
                    // The size is adjusted before and after Show. The second pass picks up
                    // measurements that are only valid once the form exists, and EnsureVisible
                    // then moves the tip using the final size.
                    toolTip.AdjustFormSize();
                    toolTip.Show(mParent);
                    toolTip.AdjustFormSize();
                    GuiUtils.EnsureVisible(toolTip);
                    return;
                }
            }
        }

        /// <summary>
        ///     Suspends the tooltip manager.
        /// </summary>
        public void Suspend()
        {
            mTimer.Stop();
        }
    }
}
