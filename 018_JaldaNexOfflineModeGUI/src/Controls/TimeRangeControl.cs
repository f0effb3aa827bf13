/*
 * A range track bar set up for picking a time span, with draggable ranges, no border or labels, a
 * dark skin and ticks on both sides; two overrides keep the ticks and vertical clipping right as
 * properties and size change.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace JaldaNex.OfflineMode.GUI.Controls
{
    public class TimeRangeControl : RangeTrackBarControl
    {
        public TimeRangeControl()
        {
            AllowRangeDragging = true;

            Properties.Appearance.Options.UseBackColor = true;
            Properties.Appearance.Options.UseBorderColor = true;
            Properties.Appearance.Options.UseFont = true;
            Properties.Appearance.Options.UseForeColor = true;

            Properties.BorderStyle = BorderStyles.NoBorder;
            Properties.ShowLabels = false;

            Properties.LookAndFeel.SkinName = "DevExpress Dark Style";
            Properties.LookAndFeel.UseDefaultLookAndFeel = false;

            Properties.TickStyle = TickStyle.Both;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();

            // make sure tick frequency is large so only the start and end tick are shown
            if (Properties.TickFrequency != Properties.Maximum)
            {
                // If this assignment raises OnPropertiesChanged again, the inequality check makes
                // that second pass do nothing. With a range of 0 to 500, the frequency becomes 500
                // and ticks appear only at both ends.
                Properties.TickFrequency = Properties.Maximum;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // makes sure bars are centered vertically
            Region = new System.Drawing.Region(new System.Drawing.Rectangle(0, 10, 1000000, Height));
        }
    }
}
