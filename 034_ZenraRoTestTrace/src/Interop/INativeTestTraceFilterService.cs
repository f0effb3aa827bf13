using System.Collections.Generic;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The predefined and analysis filters of the trace. Implemented by the host.
    /// </summary>
    public interface INativeTestTraceFilterService
    {
        /// <summary>
        /// Fills the dictionary with the predefined filter groups by ID; false when there are none.
        /// </summary>
        bool GetPredefFilter(IDictionary<int, PredefFilterGroupData> filterGroups);

        void SetPredefFilter(int filterID, bool showEvents);

        void ExpandFilterGroup(bool analysisFilter, int groupID, bool expanded);

        /// <summary>
        /// Fills the list with the analysis filter groups; false on failure.
        /// </summary>
        bool GetAnalysisFilter(IList<AnalysisFilterGroupData> filterGroups, out bool supportsBusSpecificFilters);

        void EnableFilterCondition(int groupID, int filterID, bool enabled);

        /// <summary>
        /// Brackets several filter changes (begin true, then false) so that they are applied as one.
        /// </summary>
        void SetFilterConditionExchange(bool begin, bool notify);
    }
}
