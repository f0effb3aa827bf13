// Host stand-in for part 034: the predefined and analysis filters of the native trace, in memory.
using System.Collections.Generic;
using ZenraRo.TestTrace;

namespace HostStart.TestTrace034
{
    /// <summary>
    /// One predefined filter group ("Test events": a filter per row kind; unchecked kinds are hidden) and one
    /// analysis filter group (test steps, test steps passed, commands, wait; an enabled filter hides its rows).
    /// </summary>
    public class TestTraceFilterService : INativeTestTraceFilterService
    {
        public const int AnalysisGroupID = 1;
        public const int TestStepsFilter = 100;
        public const int PassedStepsFilter = 101;
        public const int CommandsFilter = 102;
        public const int WaitFilter = 103;

        private readonly NativeTestTraceControl mTrace;
        public const int PredefGroupID = 1;
        private static readonly int[] sKinds = { TraceRow.TestConfiguration, TraceRow.TestStepEvaluation, TraceRow.TestStepInformation, TraceRow.Command, TraceRow.Wait, TraceRow.Information };
        private static readonly int[] sAnalysisFilters = { TestStepsFilter, PassedStepsFilter, CommandsFilter, WaitFilter };
        private readonly Dictionary<int, bool> mShowKind = new Dictionary<int, bool>();
        private readonly Dictionary<int, bool> mAnalysisEnabled = new Dictionary<int, bool>();
        private bool mPredefGroupExpanded = true;
        private int mExchangeDepth;

        public TestTraceFilterService(NativeTestTraceControl trace)
        {
            mTrace = trace;
            foreach (int kind in sKinds)
            {
                mShowKind[kind] = true;
            }
            foreach (int id in sAnalysisFilters)
            {
                mAnalysisEnabled[id] = false;
            }
        }

        public bool GetPredefFilter(IDictionary<int, PredefFilterGroupData> filterGroups)
        {
            PredefFilterGroupData group = new PredefFilterGroupData(PredefGroupID, "Test events", mPredefGroupExpanded);
            foreach (int kind in sKinds)
            {
                group.Filters.Add(new PredefFilterData(kind, new TraceRow(0, kind, "", "", "").KindName, mShowKind[kind]));
            }
            filterGroups[PredefGroupID] = group;
            return true;
        }

        public void SetPredefFilter(int filterID, bool showEvents)
        {
            if (mShowKind.ContainsKey(filterID))
            {
                mShowKind[filterID] = showEvents;
            }
            mTrace.RefreshRows();
            mTrace.Controller.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eExplorerView, ControlCommand.PredefFilterChanged));
        }

        public void ExpandFilterGroup(bool analysisFilter, int groupID, bool expanded)
        {
            if (!analysisFilter && groupID == PredefGroupID)
            {
                mPredefGroupExpanded = expanded;
            }
        }

        public bool GetAnalysisFilter(IList<AnalysisFilterGroupData> filterGroups, out bool supportsBusSpecificFilters)
        {
            supportsBusSpecificFilters = false;
            AnalysisFilterGroupData group = new AnalysisFilterGroupData(AnalysisGroupID, "Analysis", true);
            foreach (int id in sAnalysisFilters)
            {
                group.Filters.Add(new AnalysisFilterData(id, false, mAnalysisEnabled[id]));
            }
            filterGroups.Add(group);
            return true;
        }

        public void EnableFilterCondition(int groupID, int filterID, bool enabled)
        {
            if (groupID == AnalysisGroupID && mAnalysisEnabled.ContainsKey(filterID))
            {
                mAnalysisEnabled[filterID] = enabled;
            }
            if (mExchangeDepth == 0)
            {
                mTrace.RefreshRows();
            }
        }

        public void SetFilterConditionExchange(bool begin, bool notify)
        {
            mExchangeDepth += begin ? 1 : -1;
            if (mExchangeDepth == 0 && notify)
            {
                mTrace.RefreshRows();
            }
        }

        /// <summary>
        /// Whether the filters let the row be shown.
        /// </summary>
        public bool Shows(TraceRow row)
        {
            bool show;
            if (mShowKind.TryGetValue(row.Kind, out show) && !show)
            {
                return false;
            }
            bool isStep = row.Kind == TraceRow.TestStepEvaluation || row.Kind == TraceRow.TestStepInformation;
            if (isStep && IsEnabled(TestStepsFilter))
            {
                return false;
            }
            if (isStep && row.Verdict != "fail" && IsEnabled(PassedStepsFilter))
            {
                return false;
            }
            if (row.Kind == TraceRow.Command && IsEnabled(CommandsFilter))
            {
                return false;
            }
            return !(row.Kind == TraceRow.Wait && IsEnabled(WaitFilter));
        }

        private bool IsEnabled(int filterID)
        {
            return mAnalysisEnabled[filterID];
        }
    }
}
