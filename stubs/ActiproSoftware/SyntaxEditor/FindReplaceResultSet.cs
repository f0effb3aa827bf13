// Stand-in for ActiproSoftware.SyntaxEditor.FindReplaceResultSet (third-party ActiproSoftware SyntaxEditor): the outcome of a find.
namespace ActiproSoftware.SyntaxEditor
{
    public class FindReplaceResultSet
    {
        internal FindReplaceResultSet(int count, bool pastDocumentEnd, bool pastSearchStartOffset)
        {
            Count = count;
            PastDocumentEnd = pastDocumentEnd;
            PastSearchStartOffset = pastSearchStartOffset;
        }

        /// <summary>The number of matches found (0 or 1 for a find).</summary>
        public int Count { get; private set; }

        /// <summary>The search went past the document end (or start, searching up) and wrapped.</summary>
        public bool PastDocumentEnd { get; private set; }

        /// <summary>The search reached the offset where this series of finds started.</summary>
        public bool PastSearchStartOffset { get; private set; }
    }
}
