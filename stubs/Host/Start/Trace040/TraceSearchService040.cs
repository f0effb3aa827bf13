// Host stand-in for part 040: the searches of the native trace window, run on the rows of the event list:
// text (match case, whole word), pattern (the event names of the pattern list), condition (the event names of its
// conditions) and quick searches (by event name).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using JaldaNex.Trace;

namespace HostStart.Trace040
{
    public class TraceSearchService040 : INativeTraceSearchService
    {
        private readonly TraceEventList040 mEventList;
        private readonly List<string> mHistory = new List<string>();
        private readonly List<KeyValuePair<int, string>> mPatterns = new List<KeyValuePair<int, string>>();
        private readonly string[] mQuickSearches;
        private SearchCondition mCondition;
        private readonly List<string> mConditionNames = new List<string>();
        private Func<string[], bool> mMatch = row => false;
        private bool mQuickSearchDown = true;
        private int mNextPatternID = 1;
        private List<int> mDraggedPatternIDs = new List<int>();

        public TraceSearchService040(TraceEventList040 eventList, params string[] quickSearches)
        {
            mEventList = eventList;
            mQuickSearches = quickSearches;
        }

        /// <summary>The kind of the search set up last and whether the last search found a row.</summary>
        public SearchType LastSearchType { get; private set; }
        public bool LastFound { get; private set; }

        public void InitTextSearch(string text, bool matchCase, bool wholeWord, bool inSublines, bool considerMarker, bool keepSelection)
        {
            LastSearchType = SearchType.TextSearch;
            if (!string.IsNullOrEmpty(text))
            {
                mHistory.Remove(text);
                mHistory.Insert(0, text);
            }
            string pattern = wholeWord ? @"\b" + Regex.Escape(text ?? "") + @"\b" : Regex.Escape(text ?? "");
            var regex = new Regex(pattern, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            mMatch = row => !string.IsNullOrEmpty(text) && row.Any(cell => regex.IsMatch(cell));
        }

        public void InitConditionSearch(bool keepSelection)
        {
            LastSearchType = SearchType.ConditionSearch;
            List<string> names = mConditionNames;
            mMatch = row => row.Length > 1 && names.Contains(row[1]);
        }

        public void InitPatternSearch(bool keepSelection)
        {
            LastSearchType = SearchType.PatternSearch;
            var names = mPatterns.Select(p => p.Value).ToList();
            mMatch = row => row.Length > 1 && names.Contains(row[1]);
        }

        public bool InitQuickSearch(int index, bool keepSelection)
        {
            LastSearchType = SearchType.ContextSearch;
            string name = index >= 0 && index < mQuickSearches.Length ? mQuickSearches[index] : null;
            mMatch = row => row.Length > 1 && row[1] == name;
            return mQuickSearchDown;
        }

        public void PerformSearch(bool searchDown)
        {
            LastFound = mEventList.Find(mMatch, searchDown);
        }

        public void GetSearchTextHistory(List<string> history)
        {
            history.AddRange(mHistory);
        }

        public SearchCondition GetSearchCondition(bool create)
        {
            if (mCondition == null && create)
            {
                mCondition = new SearchCondition("Condition", SearchConditionType.scGroupCond, true);
                foreach (string name in mEventList.Rows.Select(r => r[1]).Distinct().Take(3))
                {
                    mCondition.AddSubCondition(new SearchCondition(name, SearchConditionType.scDiscreteCond, true));
                    mConditionNames.Add(name);
                }
            }
            return mCondition;
        }

        public void GetSearchPattern(List<PatternSearchItem> patterns)
        {
            patterns.AddRange(mPatterns.Select(p => new PatternSearchItem(p.Key, p.Value, p.Value, 0)));
        }

        public void GetQuickSearches(List<QuickSearchItem> quickSearches)
        {
            for (int i = 0; i < mQuickSearches.Length; i++)
            {
                quickSearches.Add(new QuickSearchItem(i, mQuickSearches[i], mQuickSearches[i], Keys.None));
            }
        }

        public bool RemovePatternEvent(int itemID)
        {
            return mPatterns.RemoveAll(p => p.Key == itemID) > 0;
        }

        /// <summary>Adds an event name to the pattern (what a drop of a row from the event list does).</summary>
        public PatternSearchItem AddPatternEvent(string eventName, int index)
        {
            var pair = new KeyValuePair<int, string>(mNextPatternID++, eventName);
            mPatterns.Insert(Math.Max(0, Math.Min(index, mPatterns.Count)), pair);
            return new PatternSearchItem(pair.Key, pair.Value, pair.Value, 0);
        }

        public void SearchStartDrag(List<int> itemIDs)
        {
            mDraggedPatternIDs = new List<int>(itemIDs);
        }

        public void SearchDragEnter(DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        public void SearchDragOver(DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>A drop of event names (text) adds them to the pattern at the index.</summary>
        public void SearchDragDrop(DragEventArgs e, List<PatternSearchItem> newItems, int insertIndex)
        {
            string text = e.Data != null && e.Data.GetDataPresent(DataFormats.Text) ? (string)e.Data.GetData(DataFormats.Text) : null;
            if (text == null && mEventList.SelectedItems.Count > 0)
            {
                text = mEventList.SelectedItems[0].SubItems[1].Text;
            }
            foreach (string name in (text ?? "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                newItems.Add(AddPatternEvent(name.Trim(), insertIndex + newItems.Count));
            }
        }
    }
}
