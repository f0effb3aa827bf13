// Stand-in for ActiproSoftware.SyntaxEditor.DisplayLineCollection (third-party ActiproSoftware SyntaxEditor): the lines a view shows.
namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>
    /// Indexes document lines directly, unlike SyntaxEditor, where folding and word wrap shift
    /// them.
    /// </summary>
    public class DisplayLineCollection
    {
        private readonly Document mDocument;

        internal DisplayLineCollection(Document document)
        {
            mDocument = document;
        }

        public int Count
        {
            get { return mDocument.Lines.Count; }
        }

        public DisplayLine this[int index]
        {
            get { return new DisplayLine(mDocument.Lines[index]); }
        }
    }
}
