/*
 * Presents the General page's controls as typed properties, so the controller can load and read
 * settings without touching individual radio buttons or check boxes. Each pair of mutually
 * exclusive options is exposed as one bool, and the three sort buttons as one int holding a
 * TraceSignalSortCriteria value. Two write-only properties only enable or disable options. A
 * resize handler keeps the two mode panels as wide as their group columns.
 */
using System;

using Vector.Common.Forms;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
    public partial class PageGeneralCfgView : ConfigurationPageView
    {
        /// <summary>
        /// Set only after InitializeComponent returns, so Resize events raised while the designer
        /// code applies sizes are ignored.
        /// </summary>
        private bool mInitialized;

        public PageGeneralCfgView()
        {
            InitializeComponent();
            mInitialized = true;
        }

        internal bool ContinuousMode
        {
            get
            {
                return mContMode.Checked;
            }
            set
            {
                // Both buttons are set so that false leaves fixed mode selected rather than
                // neither; the getter reads only the continuous button.
                mContMode.Checked = value;
                mFixedMode.Checked = !value;
            }
        }
        internal bool FixedModeEnabled
        {
            set
            {
                mFixedMode.Enabled = value;
            }
        }

        internal bool AbsoluteTimeMode
        {
            get
            {
                return mAbsoluteTMode.Checked;
            }
            set
            {
                mAbsoluteTMode.Checked = value;
                mRelativeTMode.Checked = !value;
            }
        }

        /// <summary>
        /// The getter returns Default whenever neither Name nor StartBit is checked, even if the
        /// standard button is unchecked too. The setter checks the standard button for any other
        /// value, so an unknown number round-trips to Default.
        /// </summary>
        internal int SignalSortCriteria
        {
            get
            {
                if (mSortName.Checked)
                    return (int)TraceSignalSortCriteria.Name;
                if (mSortStartbit.Checked)
                    return (int)TraceSignalSortCriteria.StartBit;
                return (int)TraceSignalSortCriteria.Default;
            }
            set
            {
                if (value == (int)TraceSignalSortCriteria.Name)
                {
                    mSortName.Checked = true;
                }
                else if (value == (int)TraceSignalSortCriteria.StartBit)
                {
                    mSortStartbit.Checked = true;
                }
                else
                {
                    mSortStandard.Checked = true;
                }
            }
        }

        internal bool EventFading
        {
            get
            {
                return mFading.Checked;
            }
            set
            {
                mFading.Checked = value;
            }
        }

        internal bool ByteFading
        {
            get
            {
                return mByteFading.Checked;
            }
            set
            {
                mByteFading.Checked = value;
            }
        }

        /// <summary>
        /// Enables or disables all three sort options together.
        /// </summary>
        internal bool SigSortingEnabled
        {
            set
            {
                mSortStandard.Enabled = value;
                mSortStartbit.Enabled = value;
                mSortName.Enabled = value;
            }
        }

        /// <summary>
        /// Stretches each panel to its group's width while keeping its height: the display mode
        /// panel follows Group1 and the time mode panel follows Group2.
        /// </summary>
        private void PageGeneralCfgView_Resize(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                mDisplayModePanel.Size = new System.Drawing.Size(doubleTitledGroup1.Group1.Width, mDisplayModePanel.Height);
                mTimeModePanel.Size = new System.Drawing.Size(doubleTitledGroup1.Group2.Width, mTimeModePanel.Height);
            }
        }
    }
}
