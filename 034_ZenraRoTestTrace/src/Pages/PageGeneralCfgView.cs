/*
 * Two radio buttons hold the absolute/relative choice, and AbsoluteTimeMode reads and writes that
 * choice as a single flag.
 */
using System.Windows.Forms;
using Vector.Common.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// View of the general page: the time mode.
    /// </summary>
    public class PageGeneralCfgView : ConfigurationPageView
    {
        private RadioButton mAbsoluteTime;
        private RadioButton mRelativeTime;

        public PageGeneralCfgView()
            : base()
        {
            mAbsoluteTime = new RadioButton();
            mAbsoluteTime.Name = "mAbsoluteTime";
            mAbsoluteTime.Text = "Absolute time";
            mAbsoluteTime.AutoSize = true;
            mAbsoluteTime.Location = new System.Drawing.Point(12, 16);
            mRelativeTime = new RadioButton();
            mRelativeTime.Name = "mRelativeTime";
            mRelativeTime.Text = "Relative time (difference to the previous event)";
            mRelativeTime.AutoSize = true;
            mRelativeTime.Location = new System.Drawing.Point(12, 40);
            // Relative time is preselected, so a new view reports false until a mode is set.
            mRelativeTime.Checked = true;
            Controls.Add(mAbsoluteTime);
            Controls.Add(mRelativeTime);
        }

        internal bool AbsoluteTimeMode
        {
            get { return mAbsoluteTime.Checked; }
            set
            {
                // Both buttons are set explicitly rather than left to the radio group, so setting
                // false checks relative time.
                mAbsoluteTime.Checked = value;
                mRelativeTime.Checked = !value;
            }
        }
    }
}
