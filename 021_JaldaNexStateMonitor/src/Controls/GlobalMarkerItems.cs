/*
 * Context-menu items for global markers, each deriving from GlobalMarkerMenuItem and using the
 * inherited helper mGlobalMarkerUtil plus, where given, the selected marker mSelectedMarker or the
 * group mMarkerGroup. Most items set Enabled once in their constructor from the marker state at
 * that moment, so the menu reflects the state when it is built. The work happens in the overridden
 * GlobalMarkerMenuItem_Click, which either calls mGlobalMarkerUtil directly or shows a modal
 * dialog and applies its result only when it returns DialogResult.OK. Several items also keep the
 * IStateMonitor, whose Application is handed to the dialogs as their owner context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using JaldaNex.GlobalMarkers;
using JaldaNex.GlobalMarkers.Dialogs;
using JaldaNex.SharedUtilsNET;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Controls
{
    # region Global MenuItems
    /// <summary>
    /// Submenu that lists the hidden marker groups; its own click does nothing, and all actions
    /// come from the entries in its drop-down.
    /// </summary>
    internal sealed class DisplayHiddenMarkerGroupMenuItems : GlobalMarkerMenuItem
    {
        IStateMonitor mSM;

        internal DisplayHiddenMarkerGroupMenuItems(IGlobalMarkerCommandSink smc, string text, IMarker marker, long selTime, IStateMonitor sm)
            : base(smc, text, marker, selTime)
        {
            mSM = sm;

            // A fresh drop-down is created before entries are added, so the submenu never shows
            // entries from an earlier instance.
            DropDown = new ToolStripDropDown();

            // Copied into a list so the count can be checked and the same groups can be passed on
            // to the selection dialog.
            List<IMarkerGroup> nonDisplayGroups = new List<IMarkerGroup>(mGlobalMarkerUtil.GetNonDisplayedMarkerGroups());
            // With more than ten hidden groups, only the first nine get direct entries and a tenth
            // entry opens a dialog. For example, 12 hidden groups give 9 group entries plus one
            // dialog entry. With exactly ten, all ten are listed directly.
            if (nonDisplayGroups.Count > 10)
            {
                int i = 0;
                foreach (IMarkerGroup group in nonDisplayGroups)
                {
                    // Each direct entry is built with selection time 0 and shows the group's name.
                    DropDownItems.Add(new DisplayGroupMenuItem(smc, group.Name, group, 0));
                    i++;
                    // i counts the entries already added, so the loop stops after nine of them.
                    if (i == 9)
                    {
                        break;
                    }
                }

                // The dialog receives the full list, including the nine groups that already have
                // direct entries.
                DropDownItems.Add(new DisplayMarkerSelectionDialogMenuItem(smc, new ReadOnlyCollection<IMarkerGroup>(nonDisplayGroups), mSM));
            }
            else
            {
                foreach (IMarkerGroup group in nonDisplayGroups)
                {
                    DropDownItems.Add(new DisplayGroupMenuItem(smc, group.Name, group, 0));
                }
            }

            // With no hidden groups the submenu would be empty, so it is disabled instead.
            if (DropDownItems.Count == 0)
            {
                Enabled = false;
            }
        }


        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>
    /// Overflow entry of the hidden-groups submenu that lets the user pick any hidden group from a
    /// dialog.
    /// </summary>
    internal sealed class DisplayMarkerSelectionDialogMenuItem : GlobalMarkerMenuItem
    {
        ReadOnlyCollection<IMarkerGroup> mMarkers;
        IStateMonitor mSM;

        internal DisplayMarkerSelectionDialogMenuItem(IGlobalMarkerCommandSink smc, ReadOnlyCollection<IMarkerGroup> availableMarkers, IStateMonitor sm)
            : base(smc, Strings.STR_GMARKER_SHOWGROUP_OTHERS)
        {
            mMarkers = availableMarkers;
            mSM = sm;
        }

        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {

            MarkerSelectionDialog dlg = new MarkerSelectionDialog(mMarkers, mSM.Application);

            // Only a confirmed dialog displays a group; a cancelled dialog changes nothing.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mGlobalMarkerUtil.DisplayMarkerGroup(dlg.SelectedGroup);
            }
        }

    }


    internal sealed class DisplayGroupMenuItem : GlobalMarkerMenuItem
    {
        internal DisplayGroupMenuItem(IGlobalMarkerCommandSink smc, string text, IMarkerGroup markerGroup, long selTime) : base(smc, text, markerGroup, selTime)
        {

        }

        /// <summary>
        /// Shows the group passed to the base constructor as markerGroup.
        /// </summary>
        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            mGlobalMarkerUtil.DisplayMarkerGroup(mMarkerGroup);
        }
    }

    internal sealed class DisplayNextMarkerMenuItem : GlobalMarkerMenuItem
    {
        internal DisplayNextMarkerMenuItem(IGlobalMarkerCommandSink smc, IMarker marker)
            : base(smc, Strings.STR_GMARKER_GOTONEXT, marker, 0)
        {
            // With no selected marker there is no position to step forward from.
            if (mSelectedMarker == null)
            {
                Enabled = false;
            }
            else
            {
                // Enabled only when GetNext finds a marker following the selected one among the
                // local visible markers.
                Enabled = (null != mGlobalMarkerUtil.GlobalMarkerService.GetNext(new ReadOnlyCollection<IMarker>(mGlobalMarkerUtil.GetLocalVisibleMarkers()), mSelectedMarker));
            }
        }

        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            // The lookup is repeated here instead of being cached from the constructor. A null
            // result leaves the view unchanged.
            IMarker nextMarker = mGlobalMarkerUtil.GlobalMarkerService.GetNext(new ReadOnlyCollection<IMarker>(mGlobalMarkerUtil.GetLocalVisibleMarkers()), mSelectedMarker);
            if (nextMarker != null)
            {
                mGlobalMarkerUtil.GoToMarker(nextMarker);
            }
        }
    }

    internal sealed class DisplayPreviousMarkerMenuItem : GlobalMarkerMenuItem
    {
        internal DisplayPreviousMarkerMenuItem(IGlobalMarkerCommandSink smc, IMarker marker)
            : base(smc, Strings.STR_GMARKER_GOTOPREVIOUS, marker, 0)
        {
            // Mirrors the next-marker item: without a selected marker there is nothing to step
            // back from.
            if (mSelectedMarker == null)
            {
                Enabled = false;
            }
            else
            {
                // Enabled only when GetPrevious finds a marker before the selected one among the
                // local visible markers.
                Enabled = (null != mGlobalMarkerUtil.GlobalMarkerService.GetPrevious(new ReadOnlyCollection<IMarker>(mGlobalMarkerUtil.GetLocalVisibleMarkers()), mSelectedMarker));
            }
        }

        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            IMarker previousMarker = mGlobalMarkerUtil.GlobalMarkerService.GetPrevious(new ReadOnlyCollection<IMarker>(mGlobalMarkerUtil.GetLocalVisibleMarkers()), mSelectedMarker);
            if (previousMarker != null)
            {
                mGlobalMarkerUtil.GoToMarker(previousMarker);
            }
        }
    }

    internal sealed class DisplayIntervalMeasurementConfigurationMenuItem : GlobalMarkerMenuItem
    {
        IStateMonitor mSM;

        internal DisplayIntervalMeasurementConfigurationMenuItem(IGlobalMarkerCommandSink smc, IMarker marker, long selTime, IStateMonitor sm)
            : base(smc, Strings.STR_GM_TIME_INT_MEAS, marker, selTime)
        {
            mSM = sm;
            // The item is disabled without a selected marker, and the click handler checks again
            // before using it.
            if (mSelectedMarker == null)
            {
                Enabled = false;
            }
        }

        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            if (mSelectedMarker == null)
            {
                return;
            }

            // The dialog is set to fractional absolute-time seconds on the X axis, with a new
            // VAbsoluteTime instance.
            IntervalMeasurementDialog dlg = new IntervalMeasurementDialog(XAxisMode.FractionalAbsTimeSeconds, true, new VAbsoluteTime());
            // The intervals already configured for this marker seed the dialog, and the markers
            // from GetMarkersForMyMeasurement are offered as candidates.
            IEnumerable<ConfiguredInterval> markerMeasurementConfiguration = mGlobalMarkerUtil.GetConfiguredMarkerMeasurements(mSelectedMarker);
            IEnumerable<IMarker> possibleConfigurations = mGlobalMarkerUtil.GetMarkersForMyMeasurement(mSelectedMarker);

            dlg.Initialize(markerMeasurementConfiguration, mSelectedMarker, possibleConfigurations, mSM.Application);

            // On OK, the intervals read back from the dialog are passed to
            // ApplyConfiguredMeasurementsForMarker; on cancel, nothing is applied.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                IList<ConfiguredInterval> intervals = dlg.GetConfiguredIntervals();
                mGlobalMarkerUtil.ApplyConfiguredMeasurementsForMarker(mSelectedMarker, intervals);
            }
        }
    }

    internal sealed class EditMarkerMenuItem : GlobalMarkerMenuItem
    {
        IStateMonitor mSM;

        internal EditMarkerMenuItem(IGlobalMarkerCommandSink smc, IMarker marker, long selTime, IStateMonitor sm)
            : base(smc, Strings.STR_GM_EDIT, marker, selTime)
        {
            mSM = sm;
            if (mSelectedMarker == null)
            {
                Enabled = false;
            }
        }


        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            if (mSelectedMarker == null)
            {
                return;
            }

            // Enabled is recomputed during the click from the number of local visible groups, so
            // it affects how this item appears afterwards.
            Enabled = mGlobalMarkerUtil.GetLocalVisibleGroups().Count > 0;
            // Editing is requested for the selected marker's group rather than for the marker
            // itself.
            mGlobalMarkerUtil.EditMarker(mSelectedMarker.Group);
        }

    }

    internal sealed class DeleteGroupAndMarkersMenuItem : GlobalMarkerMenuItem
    {
        internal DeleteGroupAndMarkersMenuItem(IGlobalMarkerCommandSink smc, string text, IMarker marker, long selTime)
            : base(smc, text, marker, selTime)
        {
            this.Image = Resources.Images.MarkerDelete;
            // The click handler does not check for null, so it relies on this item being disabled
            // when no marker is selected.
            if (mSelectedMarker == null)
            {
                Enabled = false;
            }
        }

        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            mGlobalMarkerUtil.DeleteMarkerGroup(mSelectedMarker.Group);
        }
    }

    internal sealed class DeleteAllLocalMarkersMenuItem : GlobalMarkerMenuItem
    {
        internal DeleteAllLocalMarkersMenuItem(IGlobalMarkerCommandSink smc, string text, IMarker marker, long selTime, IStateMonitor sm)
            : base(smc, text, marker, selTime)
        {
            this.Image = Resources.Images.MarkerDeleteAll;
            // Enabled only when no measurement is running, or it is paused, and at least one local
            // marker exists. For example, a running, unpaused measurement disables the item
            // whatever the marker count is.
            this.Enabled = (!sm.MeasurementRunning || sm.Paused) && smc.GetNoOfLocalMarkers() > 0;

        }

        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            mGlobalMarkerUtil.DeleteLocalMarkers();
        }
    }

    internal sealed class HideMarkerGroupMenuItem : GlobalMarkerMenuItem
    {
        internal HideMarkerGroupMenuItem(IGlobalMarkerCommandSink smc, string text, IMarker marker, long selTime)
            : base(smc, text, marker, selTime)
        {
            if (mSelectedMarker == null)
            {
                Enabled = false;
            }
        }

        /// <summary>
        /// As with deleting, this depends on the constructor having disabled the item when no
        /// marker is selected.
        /// </summary>
        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            mGlobalMarkerUtil.HideSelectedMarkerGroup(mSelectedMarker);
        }
    }

    internal sealed class HideAllMarkerGroupMenuItem : GlobalMarkerMenuItem
    {
        internal HideAllMarkerGroupMenuItem(IGlobalMarkerCommandSink smc) : base(smc, Strings.STR_GM_HIDE_ALL)
        {
            List<IMarkerGroup> nonDisplayGroups = new List<IMarkerGroup>(mGlobalMarkerUtil.GetNonDisplayedMarkerGroups());
            // Enabled when the sink reports more local groups than there are hidden groups. For
            // example, 5 groups with 5 hidden disables the item, and 5 groups with 3 hidden
            // enables it.
            Enabled = smc.GetNoOfLocalMarkerGroups() > nonDisplayGroups.Count;
        }


        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            mGlobalMarkerUtil.HideAllMarkers();
        }
    }

    internal sealed class ShowAllMarkerGroupMenuItem : GlobalMarkerMenuItem
    {
        internal ShowAllMarkerGroupMenuItem(IGlobalMarkerCommandSink smc) : base(smc, Strings.STR_GM_SHOW_ALL)
        {
            List<IMarkerGroup> nonDisplayGroups = new List<IMarkerGroup>(mGlobalMarkerUtil.GetNonDisplayedMarkerGroups());
            // Enabled as soon as at least one group is hidden.
            Enabled = nonDisplayGroups.Count > 0;
        }

        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {

            mGlobalMarkerUtil.ShowAllMarkers();
        }

    }

    internal sealed class GoToMarkerMenuItem : GlobalMarkerMenuItem
    {
        ReadOnlyCollection<IMarker> mVisibleMarkers;
        private IStateMonitor mSM;

        internal GoToMarkerMenuItem(IGlobalMarkerCommandSink smc, IStateMonitor sm)
            : base(smc, Strings.STR_GMARKER_GOTOMARKER)
        {
            mSM = sm;
            // The visible markers are captured once here, and the dialog opened in the click uses
            // this snapshot rather than a fresh query.
            mVisibleMarkers = new ReadOnlyCollection<IMarker>(mGlobalMarkerUtil.GetLocalVisibleMarkers());
            // With no visible markers there is nothing to jump to.
            Enabled = mVisibleMarkers.Count > 0;
        }

        internal override void GlobalMarkerMenuItem_Click(object sender, EventArgs e)
        {
            // display goto marker dlg
            GoToMarkerDialog gotoMarkerDlg = new GoToMarkerDialog(mVisibleMarkers,
                                                                   mSM.Application,
                                                                   XAxisMode.FractionalAbsTimeSeconds,
                                                                   true,
                                                                   new VAbsoluteTime());

            // Jumps only to the marker chosen in a confirmed dialog.
            if (gotoMarkerDlg.ShowDialog() == DialogResult.OK)
            {
                mGlobalMarkerUtil.GoToMarker(gotoMarkerDlg.SelectedMarker);
            }
        }

    }
    # endregion Global MenuItems
}
