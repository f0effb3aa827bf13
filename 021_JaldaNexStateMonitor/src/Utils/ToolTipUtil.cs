/*
 * Builds and places the tooltips of cursors, the drag zoom area and global markers. GetToolTip
 * creates an item's tooltip on first use, registers it with the foreground and adds it to
 * ExistingToolTips; SetLines then copies the item's enabled state and time and sets the text;
 * UpdateToolTipYPos stacks overlapping tooltips downward. Times arrive in nanoseconds and are
 * shown in seconds.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Graphics;

namespace JaldaNex.StateMonitor.Utils
{
    /// <summary>
    /// Keeps the tooltips of the cursors, the drag zoom area and the global markers: whether they
    /// show, their text (times in s) and their height.
    /// </summary>
    internal class ToolTipUtil
    {
        private const int cToolTipYPos = 20;
        private const int cToolTipLineHeight = 15;

        private Control mParent;
        private Foreground mForeground;
        private StateMonitorComponent mComp;

        internal ToolTipUtil(Control parent, Foreground foreground, StateMonitorComponent comp)
        {
            mParent = parent;
            mForeground = foreground;
            mComp = comp;
        }

        /// <summary>
        /// Shows the tooltip of an enabled cursor and hides that of a disabled one.
        /// </summary>
        internal void SetToolTip(StateMonitorCursor cursor)
        {
            if (cursor == null)
                return;
            RenderedToolTip toolTip = GetToolTip(cursor);
            toolTip.Enabled = cursor.Enabled;
            UpdateToolTipText(cursor, true);
            UpdateToolTipYPos(cursor, true);
        }

        internal void UpdateToolTipText(StateMonitorCursor cursor, bool forceUpdate)
        {
            // Without forceUpdate only a cursor that already has a tooltip is refreshed; forcing
            // creates one on first use.
            if (cursor == null || (!forceUpdate && cursor.ToolTip == null))
                return;
            List<string> lines = new List<string>();
            if (!string.IsNullOrEmpty(cursor.Label))
                lines.Add(cursor.Label);
            lines.Add(FormatTime(cursor.Time));
            // The difference cursor also shows its distance to the cursor.
            if (cursor == mForeground.DiffCursor && mForeground.Cursor.Enabled)
                lines.Add("Δ " + FormatTime(cursor.Time - mForeground.Cursor.Time));
            SetLines(cursor, lines);
        }

        internal void UpdateToolTipText(DragZoomArea area)
        {
            if (area == null)
                return;
            // Example: an area from 1 s to 1.5 s gives the lines "1.000000 s - 1.500000 s" and "Δ
            // 0.500000 s".
            SetLines(area, new List<string>() { FormatTime(area.Time) + " - " + FormatTime(area.EndTime), "Δ " + FormatTime(area.EndTime - area.Time) });
        }

        internal void UpdateToolTipText(GlobalMarkerInfo marker)
        {
            if (marker == null)
                return;
            // A null label becomes an empty first line, so the time always stays on the second
            // line.
            SetLines(marker, new List<string>() { marker.Label ?? string.Empty, FormatTime(marker.Time) });
        }

        /// <summary>
        /// Places the tooltip of an item below the tooltips of the items left of it that overlap.
        /// </summary>
        internal void UpdateToolTipYPos(ForegroundItem item, bool forceUpdate)
        {
            RenderedToolTip toolTip = item as RenderedToolTip ?? (item != null ? item.ToolTip : null);
            if (toolTip == null)
                return;
            if (toolTip.Owner == null && !forceUpdate)
                return;
            // Starts 20 px from the top and moves below each enabled tooltip of an earlier item
            // that overlaps, with a 2 px gap; an earlier tooltip at y 20 and 15 high pushes this
            // one to 37, and the lowest such bottom wins.
            int y = cToolTipYPos;
            foreach (RenderedToolTip other in mForeground.ExistingToolTips)
            {
                if (other == toolTip || !other.Enabled || other.TooltipRect == null || toolTip.TooltipRect == null)
                    continue;
                // The test rectangle takes this tooltip's x and width but the other's y, so only
                // horizontal overlap decides; items with equal times do not push each other.
                if (other.Owner != null && toolTip.Owner != null && other.Owner.Time < toolTip.Owner.Time
                    && Rendering.Helpers.CheckOverlap(other.TooltipRect, new Rendering.Rectangle<int>(toolTip.TooltipRect.location.x, other.TooltipRect.location.y, toolTip.TooltipRect.width, toolTip.TooltipRect.height)))
                {
                    y = System.Math.Max(y, other.TooltipRect.location.y + other.TooltipRect.height + 2);
                }
            }
            toolTip.DesiredYPos = y;
        }

        private RenderedToolTip GetToolTip(ForegroundItem item)
        {
            if (item.ToolTip == null)
            {
                item.ToolTip = new RenderedToolTip(item);
                mForeground.RegisterForegroundItem(item.ToolTip, item.Enabled);
                mForeground.ExistingToolTips.Add(item.ToolTip);
            }
            return item.ToolTip;
        }

        private void SetLines(ForegroundItem item, List<string> lines)
        {
            RenderedToolTip toolTip = GetToolTip(item);
            toolTip.Enabled = item.Enabled;
            toolTip.Time = item.Time;
            toolTip.DisplayedLines = lines.ToArray();
        }

        private static string FormatTime(long timeNs)
        {
            // Integer nanoseconds become seconds with six decimals and a point separator in any
            // culture: 1234567890 ns gives "1.234568 s".
            return (timeNs / 1e9).ToString("F6", CultureInfo.InvariantCulture) + " s";
        }
    }
}
