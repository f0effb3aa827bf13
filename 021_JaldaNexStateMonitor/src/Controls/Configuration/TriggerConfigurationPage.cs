/*
 * Lets the user pick a trigger post-delay from a fixed list and writes the choice into the shared
 * configuration only when OnOK runs. The constructor binds the list and preselects the entry
 * matching the current interval.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
    internal partial class TriggerConfigurationPage : UserControl
    {
        private ComponentConfiguration mConfig;
        private BindingList<TimeIntervalPresenter> mSimpleTriggerPostDelays;

        internal TriggerConfigurationPage(ComponentConfiguration conf)
        {
            InitializeComponent();

            mConfig = conf;
            mSimpleTriggerPostDelays = new BindingList<TimeIntervalPresenter>(TimeIntervalPresenter.GetValues());
            mComboBoxTriggerPostDelay.DataSource = mSimpleTriggerPostDelays;
            // The match depends on how TimeIntervalPresenter defines equality; if nothing matches,
            // IndexOf gives -1 and the combo box starts with no selection.
            mComboBoxTriggerPostDelay.SelectedIndex = mSimpleTriggerPostDelays.IndexOf(
                                                        new TimeIntervalPresenter(mConfig.SimpleTriggerPostDelayInterval));
        }

        internal bool OnOK()
        {
            // With no selection the configured interval stays unchanged; the method returns true
            // in every case.
            if (mComboBoxTriggerPostDelay.SelectedIndex >= 0 && mComboBoxTriggerPostDelay.SelectedIndex < mSimpleTriggerPostDelays.Count)
            {
                mConfig.SimpleTriggerPostDelayInterval = mSimpleTriggerPostDelays[mComboBoxTriggerPostDelay.SelectedIndex].Interval;
            }
            return true;
        }
    }
}
