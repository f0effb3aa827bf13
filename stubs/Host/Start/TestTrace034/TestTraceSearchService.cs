// Host stand-in for part 034: the text search of the native trace (search history in memory).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ZenraRo.TestTrace;

namespace HostStart.TestTrace034
{
    /// <summary>
    /// Searches the shown rows of the main view for the text and selects the next (or previous) match.
    /// </summary>
    public class TestTraceSearchService : INativeTestTraceSearchService
    {
        private readonly NativeTestTraceControl mTrace;
        private readonly List<string> mHistory = new List<string>();
        private string mText = "";
        private bool mMatchCase;
        private bool mWholeWord;

        public TestTraceSearchService(NativeTestTraceControl trace)
        {
            mTrace = trace;
        }

        /// <summary>
        /// The row the last search found, null when it found none.
        /// </summary>
        public TraceRow LastMatch { get; private set; }

        public void InitTextSearch(string text, bool matchCase, bool wholeWord, bool considerMarker, bool keepSelection)
        {
            mText = text ?? "";
            mMatchCase = matchCase;
            mWholeWord = wholeWord;
            if (mText.Length > 0)
            {
                mHistory.Remove(mText);
                mHistory.Insert(0, mText);
            }
        }

        public void PerformSearch(bool searchDown)
        {
            LastMatch = null;
            IList<TraceRow> rows = mTrace.ShownRows;
            if (mText.Length == 0 || rows.Count == 0)
            {
                return;
            }
            int start = rows.IndexOf(mTrace.MainView.SelectedRow);
            for (int step = 1; step <= rows.Count; step++)
            {
                int index = ((start < 0 ? (searchDown ? -1 : 0) : start) + (searchDown ? step : -step) + rows.Count) % rows.Count;
                if (Matches(rows[index]))
                {
                    LastMatch = rows[index];
                    mTrace.MainView.SelectRow(LastMatch);
                    return;
                }
            }
            mTrace.HostApplication.Write("Search: '" + mText + "' not found");
        }

        public void GetSearchTextHistory(IList<string> history)
        {
            foreach (string text in mHistory)
            {
                history.Add(text);
            }
        }

        private bool Matches(TraceRow row)
        {
            string pattern = Regex.Escape(mText);
            if (mWholeWord)
            {
                pattern = @"\b" + pattern + @"\b";
            }
            RegexOptions options = mMatchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            foreach (string field in new string[] { row.KindName, row.Name, row.Verdict, row.Comment, row.MarkerName })
            {
                if (field != null && Regex.IsMatch(field, pattern, options))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
