// Host stand-in for part 040: the analysis and predefined filters of the native trace window, kept in memory and
// applied to the event list: an enabled group's enabled pass filters let only the events named by their
// conditions pass, its enabled stop filters hold those events back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Trace;

namespace HostStart.Trace040
{
    public class TraceFilterService040 : INativeTraceFilterService
    {
        private class Filter
        {
            public int ID;
            public bool IsStop;
            public bool Enabled = true;
            public List<AnalysisFilterConditionData> Conditions = new List<AnalysisFilterConditionData>();
        }

        private class Group
        {
            public int ID;
            public string Name;
            public bool Enabled = true;
            public bool Expanded = true;
            public List<Filter> Filters = new List<Filter>();
        }

        private readonly TraceEventList040 mEventList;
        private readonly List<Group> mGroups = new List<Group>();
        private readonly Dictionary<int, bool> mPredefFilters = new Dictionary<int, bool>();
        private int mNextID = 1;

        public TraceFilterService040(TraceEventList040 eventList)
        {
            mEventList = eventList;
            mPredefFilters[1] = true;
            mPredefFilters[2] = true;
        }

        /// <summary>The names of the analysis filter groups.</summary>
        public IEnumerable<string> GroupNames
        {
            get { return mGroups.Select(g => g.Name); }
        }

        /// <summary>Whether the predefined filter shows its events.</summary>
        public bool IsPredefFilterShown(int filterID)
        {
            return mPredefFilters[filterID];
        }

        /// <summary>The predefined filter last opened for configuration.</summary>
        public int LastPredefFilterCfgPage { get; private set; }

        public bool GetAnalysisFilter(IList<AnalysisFilterGroupData> filterGroups, out bool filterEnabled)
        {
            foreach (Group group in mGroups)
            {
                var data = new AnalysisFilterGroupData(group.ID, group.Name, group.Enabled, group.Expanded);
                foreach (Filter filter in group.Filters)
                {
                    data.Filters.Add(ToData(filter));
                }
                filterGroups.Add(data);
            }
            filterEnabled = true;
            return true;
        }

        public AnalysisFilterGroupData AddFilterGroup()
        {
            var group = new Group { ID = mNextID++ };
            group.Name = "Group " + group.ID;
            mGroups.Add(group);
            return new AnalysisFilterGroupData(group.ID, group.Name, group.Enabled, group.Expanded);
        }

        public bool RenameFilterGroup(int groupID, string newName)
        {
            Group group = FindGroup(groupID);
            if (group == null || string.IsNullOrEmpty(newName))
            {
                return false;
            }
            group.Name = newName;
            return true;
        }

        public void ExpandFilterGroup(bool analysisFilter, int groupID, bool expanded)
        {
            Group group = analysisFilter ? FindGroup(groupID) : null;
            if (group != null)
            {
                group.Expanded = expanded;
            }
        }

        public AnalysisFilterData AddFilter(int groupID, bool isStopFilter)
        {
            Group group = FindGroup(groupID);
            if (group == null)
            {
                return null;
            }
            var filter = new Filter { ID = mNextID++, IsStop = isStopFilter };
            group.Filters.Add(filter);
            return ToData(filter);
        }

        /// <summary>
        /// Adds a condition on an event of the list (the selected one, else the first one the filter lacks);
        /// the index names what kind of condition the user asked for.
        /// </summary>
        public void AddFilterConditions(int groupID, int filterID, int index, List<AnalysisFilterConditionData> newConditions)
        {
            Filter filter = FindFilter(groupID, filterID);
            if (filter == null)
            {
                return;
            }
            string name = mEventList.SelectedItems.Count > 0 ? mEventList.SelectedItems[0].SubItems[1].Text
                : mEventList.Rows.Select(r => r[1]).FirstOrDefault(n => filter.Conditions.All(c => c.Name != n));
            if (name == null)
            {
                return;
            }
            var condition = new AnalysisFilterConditionData(mNextID++, name, name, 0, false);
            filter.Conditions.Add(condition);
            newConditions.Add(condition);
            Apply();
        }

        public bool CopyFilterConditions(int sourceGroupID, int sourceFilterID, List<int> conditionIDs, int targetGroupID, int targetFilterID, List<AnalysisFilterConditionData> newConditions)
        {
            Filter source = FindFilter(sourceGroupID, sourceFilterID);
            Filter target = FindFilter(targetGroupID, targetFilterID);
            if (source == null || target == null)
            {
                return false;
            }
            foreach (AnalysisFilterConditionData condition in source.Conditions.Where(c => conditionIDs.Contains(c.ID)).ToList())
            {
                var copy = new AnalysisFilterConditionData(mNextID++, condition.Name, condition.Description, condition.ImageID, condition.UseOverlayIcon);
                target.Conditions.Add(copy);
                newConditions.Add(copy);
            }
            Apply();
            return newConditions.Count > 0;
        }

        /// <summary>A name edit takes the selected event of the list; a value edit is not offered.</summary>
        public bool EditFilterCondition(int groupID, int filterID, int conditionID, bool editValue, bool checkOnly, bool updateGUI, out string edited, out string editedDescription, ref bool isEventCondition)
        {
            edited = editedDescription = null;
            Filter filter = FindFilter(groupID, filterID);
            int index = filter == null ? -1 : filter.Conditions.FindIndex(c => c.ID == conditionID);
            if (index < 0 || editValue)
            {
                return false;
            }
            isEventCondition = true;
            if (checkOnly)
            {
                return true;
            }
            if (mEventList.SelectedItems.Count == 0)
            {
                return false;
            }
            edited = editedDescription = mEventList.SelectedItems[0].SubItems[1].Text;
            filter.Conditions[index] = new AnalysisFilterConditionData(conditionID, edited, editedDescription, 0, false);
            Apply();
            return true;
        }

        public void EnableFilterCondition(int groupID, int filterID, bool enabled)
        {
            Group group = FindGroup(groupID);
            if (group == null)
            {
                return;
            }
            if (filterID == -1)
            {
                group.Enabled = enabled;
            }
            else
            {
                Filter filter = FindFilter(groupID, filterID);
                if (filter != null)
                {
                    filter.Enabled = enabled;
                }
            }
            Apply();
        }

        public bool RemoveFilterCondition(int groupID, int filterID, List<int> conditionIDs, bool checkOnly, ref bool state)
        {
            Group group = FindGroup(groupID);
            if (group == null)
            {
                return false;
            }
            if (checkOnly)
            {
                return true;
            }
            if (filterID == -1)
            {
                mGroups.Remove(group);
            }
            else
            {
                Filter filter = FindFilter(groupID, filterID);
                if (filter == null)
                {
                    return false;
                }
                if (conditionIDs == null)
                {
                    group.Filters.Remove(filter);
                }
                else
                {
                    filter.Conditions.RemoveAll(c => conditionIDs.Contains(c.ID));
                    state = filter.Enabled;
                }
            }
            Apply();
            return true;
        }

        public void SetFilterConditionExchange(bool started, bool result)
        {
        }

        public void FilterStartDrag(int groupID, int filterID, List<int> conditionIDs)
        {
        }

        public void FilterDragEnter(DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        public void FilterDragOver(DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>A drop of a row of the event list adds a condition on its event.</summary>
        public void FilterDragDrop(int filterID, int groupID, DragEventArgs e, List<AnalysisFilterConditionData> newConditions)
        {
            AddFilterConditions(groupID, filterID, 0, newConditions);
        }

        public bool GetPredefFilter(IDictionary<int, PredefFilterGroupData> filterGroups)
        {
            var group = new PredefFilterGroupData(100, "Events", true);
            group.Filters.Add(new PredefFilterData(1, "Error frames", mPredefFilters[1], null, false));
            group.Filters.Add(new PredefFilterData(2, "Messages", mPredefFilters[2], null, true));
            filterGroups[group.ID] = group;
            return true;
        }

        public void SetPredefFilter(int filterID, bool showEvents)
        {
            mPredefFilters[filterID] = showEvents;
        }

        public void OpenPredefFilterCfgPage(int filterID)
        {
            LastPredefFilterCfgPage = filterID;
        }

        public void GetMSFilters(IList<MSFilterControl> filters)
        {
            filters.Add(new MSFilterControl(1, "Filter 1", "Filter block of the measurement setup", 0));
        }

        private Group FindGroup(int groupID)
        {
            return mGroups.FirstOrDefault(g => g.ID == groupID);
        }

        private Filter FindFilter(int groupID, int filterID)
        {
            Group group = FindGroup(groupID);
            return group == null ? null : group.Filters.FirstOrDefault(f => f.ID == filterID);
        }

        private static AnalysisFilterData ToData(Filter filter)
        {
            var data = new AnalysisFilterData(filter.ID, filter.IsStop, filter.Enabled);
            foreach (AnalysisFilterConditionData condition in filter.Conditions)
            {
                data.Conditions.Add(condition);
            }
            return data;
        }

        /// <summary>Shows the events the enabled filters let pass.</summary>
        private void Apply()
        {
            var filters = mGroups.Where(g => g.Enabled).SelectMany(g => g.Filters).Where(f => f.Enabled && f.Conditions.Count > 0).ToList();
            var pass = filters.Where(f => !f.IsStop).SelectMany(f => f.Conditions.Select(c => c.Name)).ToList();
            var stop = filters.Where(f => f.IsStop).SelectMany(f => f.Conditions.Select(c => c.Name)).ToList();
            mEventList.SetFilter(row => (pass.Count == 0 || pass.Contains(row[1])) && !stop.Contains(row[1]));
        }
    }
}
