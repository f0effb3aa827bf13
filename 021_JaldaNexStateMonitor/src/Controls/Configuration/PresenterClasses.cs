/*
 * Wraps markers and grid line styles in small presenter objects whose ToString supplies the
 * display text for each item. MarkerItemPresenter shows the marker's display name, or a no-markers
 * message when it holds no marker. GridStypePresenter builds one presenter per GridLineStyle
 * value, and two presenters with the same style count as equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static JaldaNex.StateMonitor.Component.ComponentConfiguration;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
    internal class MarkerItemPresenter
    {

        private JaldaNex.GlobalMarkers.IMarker mMarker;
        public JaldaNex.GlobalMarkers.IMarker Marker
        {
            get { return mMarker; }
        }

        /// <summary>
        /// Leaves the marker null, so ToString returns the no-markers text.
        /// </summary>
        internal MarkerItemPresenter()
        {
        }

        internal MarkerItemPresenter(JaldaNex.GlobalMarkers.IMarker m)
        {
            mMarker = m;
        }

        public override string ToString()
        {
            return (mMarker != null) ? mMarker.DisplayName : Resources.Strings.STR_GOTO_NOMARKERS_AVAILABLE;
        }

    }

    internal class GridStypePresenter
    {

        private GridLineStyle mStyle;
        public GridLineStyle Style
        {
            get { return mStyle; }
        }

        internal GridStypePresenter(GridLineStyle s)
        {
            mStyle = s;
        }

        /// <summary>
        /// The array follows the order Enum.GetValues returns, which is ascending by underlying
        /// value; the int loop variable unboxes each value.
        /// </summary>
        internal static GridStypePresenter[] GetValues()
        {
            List<GridStypePresenter> presenters = new List<GridStypePresenter>();
            foreach (int val in Enum.GetValues(typeof(GridLineStyle)))
            {
                presenters.Add(new GridStypePresenter((GridLineStyle)val));
            }
            return presenters.ToArray();
        }

        public override string ToString()
        {
            // Only Solid and Dash get localized text; any other style falls back to its enum
            // member name.
            switch (mStyle)
            {
                case GridLineStyle.Solid:
                    return Resources.Strings.STR_GRID_STYLE_SOLID;
                case GridLineStyle.Dash:
                    return Resources.Strings.STR_GRID_STYLE_DASH;
                default:
                    return mStyle.ToString();
            }
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            GridStypePresenter p = (GridStypePresenter)obj;

            return (mStyle == p.Style);
        }

        public override int GetHashCode()
        {
            // Uses the style's numeric value, matching Equals, which compares only the style.
            return (int)mStyle;
        }
    }
}
