// Stand-in for ActiproSoftware.SyntaxEditor.Document (third-party ActiproSoftware SyntaxEditor): the text of an editor with its lines, the tokens of its language and its span indicator layers. Line terminators are kept as a single newline.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ActiproSoftware.SyntaxEditor
{
    public class Document
    {
        private StringBuilder mText = new StringBuilder();
        private SyntaxLanguage mLanguage;
        private TokenCollection mTokens = new TokenCollection(new List<IToken>());
        private DocumentLineCollection mLines;

        public Document()
        {
            SpanIndicatorLayers = new SpanIndicatorLayerCollection(this);
            Outlining = new OutliningManager();
            Update();
        }

        /// <summary>Raised when the text, the tokens or an indicator changed.</summary>
        public event EventHandler Changed;

        public SpanIndicatorLayerCollection SpanIndicatorLayers { get; private set; }

        public OutliningManager Outlining { get; private set; }

        public bool ReadOnly { get; set; }

        public string Text
        {
            get { return mText.ToString(); }
            set
            {
                mText = new StringBuilder((value ?? "").Replace("\r\n", "\n").Replace('\r', '\n'));
                Update();
            }
        }

        public int Length
        {
            get { return mText.Length; }
        }

        public SyntaxLanguage Language
        {
            get { return mLanguage; }
            set
            {
                mLanguage = value;
                Update();
            }
        }

        public TokenCollection Tokens
        {
            get { return mTokens; }
        }

        public DocumentLineCollection Lines
        {
            get { return mLines; }
        }

        public void LoadFile(string path, Encoding encoding)
        {
            Text = File.ReadAllText(path, encoding);
        }

        public StringBuilder GetCoreTextBuffer()
        {
            return mText;
        }

        public string GetSubstring(int offset, int length)
        {
            offset = Math.Max(0, Math.Min(offset, mText.Length));
            length = Math.Max(0, Math.Min(length, mText.Length - offset));
            return mText.ToString(offset, length);
        }

        public string GetTokenText(IToken token)
        {
            return GetSubstring(token.StartOffset, token.Length);
        }

        public DocumentPosition OffsetToPosition(int offset)
        {
            offset = Math.Max(0, Math.Min(offset, mText.Length));
            int low = 0;
            int high = mLines.Count - 1;
            while (low < high)
            {
                int middle = (low + high + 1) / 2;
                if (mLines[middle].StartOffset <= offset)
                    low = middle;
                else
                    high = middle - 1;
            }
            return new DocumentPosition(low, offset - mLines[low].StartOffset);
        }

        public int PositionToOffset(DocumentPosition position)
        {
            int line = Math.Max(0, Math.Min(position.Line, mLines.Count - 1));
            DocumentLine documentLine = mLines[line];
            return documentLine.StartOffset + Math.Max(0, Math.Min(position.Character, documentLine.Length));
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void Update()
        {
            var lines = new List<DocumentLine>();
            int start = 0;
            for (int i = 0; i < mText.Length; i++)
            {
                if (mText[i] == '\n')
                {
                    lines.Add(new DocumentLine(this, lines.Count, start, i));
                    start = i + 1;
                }
            }
            lines.Add(new DocumentLine(this, lines.Count, start, mText.Length));
            mLines = new DocumentLineCollection(lines);
            mTokens = new TokenCollection(mLanguage != null ? mLanguage.Lex(mText.ToString()) : new List<IToken>());
            OnChanged();
        }

        public int TabSize { get; set; } = 4;

        public bool AutoConvertTabsToSpaces { get; set; }

        public bool AutoCaseCorrectEnabled { get; set; }

        public bool LineModificationMarkingEnabled { get; set; }

        public bool SemanticParsingEnabled { get; set; }
    }
}
