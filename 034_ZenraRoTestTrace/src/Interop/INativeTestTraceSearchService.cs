using System.Collections.Generic;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Text search in the trace rows. Implemented by the host.
    /// </summary>
    public interface INativeTestTraceSearchService
    {
        /// <summary>
        /// Starts a search session for the text with the given options (and adds it to the history).
        /// </summary>
        void InitTextSearch(string text, bool matchCase, bool wholeWord, bool considerMarker, bool keepSelection);

        /// <summary>
        /// Finds the next (searchDown) or previous match.
        /// </summary>
        void PerformSearch(bool searchDown);

        /// <summary>
        /// Fills the list with the search texts used, newest first.
        /// </summary>
        void GetSearchTextHistory(IList<string> history);
    }
}
