// Stand-in for ActiproSoftware.SyntaxEditor.FindReplace (third-party ActiproSoftware SyntaxEditor): finds text in a view from the selection on, wrapping at the document end, and selects the match.
using System.Text.RegularExpressions;

namespace ActiproSoftware.SyntaxEditor
{
    public class FindReplace
    {
        private readonly EditorView mView;
        private int mSearchStartOffset = -1;
        private bool mWrapped;
        private TextRange mLastMatch = new TextRange(-1, -1);

        internal FindReplace(EditorView view)
        {
            mView = view;
        }

        public FindReplaceResultSet Find(FindReplaceOptions options)
        {
            Selection selection = mView.Selection;
            if (options.Modified || mSearchStartOffset < 0 || selection.FirstOffset != mLastMatch.FirstOffset || selection.LastOffset != mLastMatch.LastOffset)
            {
                // a new series of finds starts at the selection
                mSearchStartOffset = options.SearchUp ? selection.FirstOffset : selection.LastOffset;
                mWrapped = false;
            }
            options.Modified = false;

            string text = mView.Editor.Document.Text;
            Regex regex = CreateRegex(options);
            bool pastDocumentEnd = false;
            Match match;
            if (!options.SearchUp)
            {
                match = regex.Match(text, selection.LastOffset);
                if (!match.Success)
                {
                    pastDocumentEnd = true;
                    match = regex.Match(text, 0);
                }
            }
            else
            {
                match = LastMatchBefore(regex, text, selection.FirstOffset);
                if (match == null)
                {
                    pastDocumentEnd = true;
                    match = LastMatchBefore(regex, text, text.Length + 1);
                }
            }

            if (match == null || !match.Success)
            {
                mSearchStartOffset = -1;
                return new FindReplaceResultSet(0, pastDocumentEnd, false);
            }

            mWrapped |= pastDocumentEnd;
            bool pastSearchStart = mWrapped && (options.SearchUp ? match.Index < mSearchStartOffset : match.Index >= mSearchStartOffset);
            mLastMatch = new TextRange(match.Index, match.Index + match.Length);
            selection.TextRange = mLastMatch;
            mView.ScrollToCaret();
            if (pastSearchStart)
            {
                mSearchStartOffset = -1;
            }
            return new FindReplaceResultSet(1, pastDocumentEnd, pastSearchStart);
        }

        private static Match LastMatchBefore(Regex regex, string text, int offset)
        {
            Match last = null;
            for (Match match = regex.Match(text); match.Success && match.Index < offset; match = match.NextMatch())
            {
                if (match.Length == 0)
                    break;
                last = match;
            }
            return last;
        }

        private static Regex CreateRegex(FindReplaceOptions options)
        {
            string pattern;
            switch (options.SearchType)
            {
                case FindReplaceSearchType.RegularExpression:
                    pattern = options.FindText;
                    break;
                case FindReplaceSearchType.Wildcard:
                    pattern = Regex.Escape(options.FindText).Replace(@"\*", ".*").Replace(@"\?", ".");
                    break;
                default:
                    pattern = Regex.Escape(options.FindText);
                    break;
            }
            if (options.MatchWholeWord)
                pattern = @"\b" + pattern + @"\b";
            return new Regex(pattern, options.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
        }
    }
}
