// Stand-in for ActiproSoftware.SyntaxEditor.DocumentLineCollection (third-party ActiproSoftware SyntaxEditor): the lines of a document.
using System.Collections;
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    public class DocumentLineCollection : IEnumerable<DocumentLine>
    {
        private readonly List<DocumentLine> mLines;

        internal DocumentLineCollection(List<DocumentLine> lines)
        {
            mLines = lines;
        }

        public int Count
        {
            get { return mLines.Count; }
        }

        public DocumentLine this[int index]
        {
            get { return mLines[index]; }
        }

        public IEnumerator<DocumentLine> GetEnumerator()
        {
            return mLines.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
