using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
    /// <summary>
    /// The filters of the native trace window: analysis filter groups, their filters and
    /// conditions, predefined and measurement setup filters.
    /// </summary>
    public interface INativeTraceFilterService
    {
        bool GetAnalysisFilter(IList<AnalysisFilterGroupData> filterGroups, out bool filterEnabled);
        AnalysisFilterGroupData AddFilterGroup();
        bool RenameFilterGroup(int groupID, string newName);
        void ExpandFilterGroup(bool analysisFilter, int groupID, bool expanded);
        AnalysisFilterData AddFilter(int groupID, bool isStopFilter);
        void AddFilterConditions(int groupID, int filterID, int index, List<AnalysisFilterConditionData> newConditions);
        bool CopyFilterConditions(int sourceGroupID, int sourceFilterID, List<int> conditionIDs, int targetGroupID, int targetFilterID, List<AnalysisFilterConditionData> newConditions);
        /// <summary>
        /// Edits (or with checkOnly only checks) a condition's name or value.
        /// </summary>
        bool EditFilterCondition(int groupID, int filterID, int conditionID, bool editValue, bool checkOnly, bool updateGUI, out string edited, out string editedDescription, ref bool isEventCondition);
        /// <summary>
        /// Enables a filter (filterID -1: the whole group).
        /// </summary>
        void EnableFilterCondition(int groupID, int filterID, bool enabled);
        /// <summary>
        /// Removes conditions (null: all) of a filter (filterID -1: the whole group); with checkOnly
        /// only checks whether it can. state: the filter's (group's) state afterwards.
        /// </summary>
        bool RemoveFilterCondition(int groupID, int filterID, List<int> conditionIDs, bool checkOnly, ref bool state);
        void SetFilterConditionExchange(bool started, bool result);

        void FilterStartDrag(int groupID, int filterID, List<int> conditionIDs);
        void FilterDragEnter(DragEventArgs e);
        void FilterDragOver(DragEventArgs e);
        void FilterDragDrop(int filterID, int groupID, DragEventArgs e, List<AnalysisFilterConditionData> newConditions);

        bool GetPredefFilter(IDictionary<int, PredefFilterGroupData> filterGroups);
        void SetPredefFilter(int filterID, bool showEvents);
        void OpenPredefFilterCfgPage(int filterID);
        void GetMSFilters(IList<MSFilterControl> filters);
    }
}
