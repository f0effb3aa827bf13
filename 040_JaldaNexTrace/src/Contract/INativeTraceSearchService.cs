using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
    /// <summary>
    /// The searches of the native trace window: the search view sets a search up (Init*) and
    /// runs it (PerformSearch); patterns and quick searches come from the native side.
    /// </summary>
    public interface INativeTraceSearchService
    {
        void InitTextSearch(string text, bool matchCase, bool wholeWord, bool inSublines, bool considerMarker, bool keepSelection);
        void InitConditionSearch(bool keepSelection);
        void InitPatternSearch(bool keepSelection);
        /// <summary>
        /// Sets the quick search of the given index up; returns the search direction (true: down).
        /// </summary>
        bool InitQuickSearch(int index, bool keepSelection);
        void PerformSearch(bool searchDown);

        void GetSearchTextHistory(List<string> history);
        /// <summary>
        /// The condition of the condition search; create: a new one when there is none.
        /// </summary>
        SearchCondition GetSearchCondition(bool create);
        void GetSearchPattern(List<PatternSearchItem> patterns);
        void GetQuickSearches(List<QuickSearchItem> quickSearches);
        bool RemovePatternEvent(int itemID);

        void SearchStartDrag(List<int> itemIDs);
        void SearchDragEnter(DragEventArgs e);
        void SearchDragOver(DragEventArgs e);
        void SearchDragDrop(DragEventArgs e, List<PatternSearchItem> newItems, int insertIndex);
    }
}
