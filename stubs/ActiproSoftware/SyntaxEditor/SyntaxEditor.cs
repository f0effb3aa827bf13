// Stand-in for ActiproSoftware.SyntaxEditor.SyntaxEditor (third-party ActiproSoftware SyntaxEditor): a read-only code view that draws its document's lines with an indicator margin, line numbers, token colours, span indicators and the selection; it raises the view's mouse, hover, scroll and drag events.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public class SyntaxEditor : Control
    {
        private const int IndicatorMarginWidth = 18;
        private const int TabSize = 4;

        private Document mDocument;
        /// <summary>
        /// Only a vertical scroll bar is created, so text past the right edge is clipped in this
        /// stub, unlike SyntaxEditor, which also scrolls horizontally.
        /// </summary>
        private readonly VScrollBar mScrollBar;
        private readonly ToolTip mToolTip = new ToolTip();
        private int mPaintSuspended;
        private bool mSelecting;
        private Point mMouseDownPoint;
        private bool mMouseDownInSelection;
        private int mLastHoverOffset = -2;

        public SyntaxEditor()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = Color.White;
            Font = new Font(FontFamily.GenericMonospace, 9f);
            LineNumberMarginWidth = 35;
            IntelliPrompt = new IntelliPrompt();
            Renderer = new VisualStudio2005SyntaxEditorRenderer();
            mScrollBar = new VScrollBar();
            mScrollBar.Dock = DockStyle.Right;
            mScrollBar.Scroll += delegate { SelectedView.FirstVisibleDisplayLineIndex = mScrollBar.Value; };
            Controls.Add(mScrollBar);
            SelectedView = new EditorView(this);
            Caret = new Caret(this);
            Document = new Document();
        }

        public event EditorViewMouseEventHandler ViewMouseDown;
        public event EditorViewMouseEventHandler ViewMouseHover;
        public event EditorViewEventHandler ViewVerticalScroll;
        public event CutCopyDragEventHandler CutCopyDrag;

        public Document Document
        {
            get { return mDocument; }
            set
            {
                if (mDocument != null)
                    mDocument.Changed -= Document_Changed;
                mDocument = value ?? new Document();
                mDocument.Changed += Document_Changed;
                Document_Changed(this, EventArgs.Empty);
            }
        }

        public EditorView SelectedView { get; private set; }
        public Caret Caret { get; private set; }
        public IntelliPrompt IntelliPrompt { get; private set; }
        public VisualStudio2005SyntaxEditorRenderer Renderer { get; set; }
        public bool AllowDrag { get; set; }
        public bool DragDropTextReselectEnabled { get; set; }
        /// <summary>
        /// This flag is only stored and no context menu is ever shown in this stub, unlike
        /// SyntaxEditor, which offers its default edit menu when the flag is set.
        /// </summary>
        public bool DefaultContextMenuEnabled { get; set; }
        /// <summary>
        /// The indent type, bracket highlighting, whitespace and indentation guide settings below
        /// are stored but never read by the painting or key code here, unlike SyntaxEditor, which
        /// applies and draws them.
        /// </summary>
        public IndentType IndentType { get; set; }
        public bool BracketHighlightingVisible { get; set; }
        public bool BracketHighlightingInclusive { get; set; }
        public bool LineNumberMarginVisible { get; set; } = true;
        public int LineNumberMarginWidth { get; set; }
        public Font LineNumberMarginFont { get; set; }
        public bool CurrentLineHighlightingVisible { get; set; }
        public bool WhitespaceSpacesVisible { get; set; }
        public bool WhitespaceTabsVisible { get; set; }
        public bool IndentationGuidesVisible { get; set; }

        internal int LineHeight
        {
            get { return Font.Height; }
        }

        internal int VisibleLineCount
        {
            get { return Math.Max(1, ClientSize.Height / LineHeight); }
        }

        private int TextLeft
        {
            get { return IndicatorMarginWidth + (LineNumberMarginVisible ? LineNumberMarginWidth : 0) + 4; }
        }

        private float CharWidth
        {
            get { return TextRenderer.MeasureText("MMMMMMMMMM", Font, Size.Empty, TextFormatFlags.NoPadding).Width / 10f; }
        }

        public void SuspendPainting()
        {
            mPaintSuspended++;
        }

        public void ResumePainting()
        {
            if (mPaintSuspended > 0)
                mPaintSuspended--;
            if (mPaintSuspended == 0)
                Invalidate();
        }

        /// <summary>
        /// What is under a point of the control.
        /// </summary>
        public HitTestResult HitTest(Point point)
        {
            int line = SelectedView.FirstVisibleDisplayLineIndex + point.Y / LineHeight;
            if (line >= Document.Lines.Count)
                return new HitTestResult(point.X < IndicatorMarginWidth ? SyntaxEditorHitTestTarget.IndicatorMargin : SyntaxEditorHitTestTarget.None, -1, -1, point);
            if (point.X < IndicatorMarginWidth)
                return new HitTestResult(SyntaxEditorHitTestTarget.IndicatorMargin, line, Document.Lines[line].StartOffset, point);
            if (point.X < TextLeft)
                return new HitTestResult(SyntaxEditorHitTestTarget.LineNumberMargin, line, Document.Lines[line].StartOffset, point);
            DocumentLine documentLine = Document.Lines[line];
            int column = (int)((point.X - TextLeft) / CharWidth);
            int character = ColumnToCharacter(documentLine.Text, column);
            return new HitTestResult(SyntaxEditorHitTestTarget.Text, line, documentLine.StartOffset + character, point);
        }

        internal void OnViewScrolled()
        {
            UpdateScrollBar();
            Invalidate();
            ViewVerticalScroll?.Invoke(this, new EditorViewEventArgs(SelectedView));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (mPaintSuspended > 0)
                return;
            Graphics g = e.Graphics;
            g.Clear(Renderer.TextAreaBackgroundFill != null ? Renderer.TextAreaBackgroundFill.Color : BackColor);
            float charWidth = CharWidth;
            int lineHeight = LineHeight;
            int first = SelectedView.FirstVisibleDisplayLineIndex;
            int caretLine = Caret.DocumentPosition.Line;
            TextRange selection = SelectedView.Selection.TextRange;
            for (int line = first; line < Document.Lines.Count && (line - first) * lineHeight < ClientSize.Height; line++)
            {
                DocumentLine documentLine = Document.Lines[line];
                string text = documentLine.Text;
                int y = (line - first) * lineHeight;
                if (CurrentLineHighlightingVisible && line == caretLine)
                    g.FillRectangle(new SolidBrush(Renderer.CurrentLineHighlightBackColor), TextLeft, y, ClientSize.Width, lineHeight);

                // span indicators: back colour over their text, a mark in the margin
                foreach (SpanIndicatorLayer layer in Document.SpanIndicatorLayers)
                {
                    for (int i = 0; i < layer.Count; i++)
                    {
                        SpanIndicator indicator = layer[i];
                        TextRange range = indicator.TextRange;
                        int start = Math.Max(range.FirstOffset, documentLine.StartOffset);
                        int end = Math.Min(range.LastOffset, documentLine.EndOffset);
                        if (start > end || range.LastOffset < documentLine.StartOffset || range.FirstOffset > documentLine.EndOffset)
                            continue;
                        Color color = indicator.Enabled ? indicator.BackColor : Color.FromArgb(90, indicator.BackColor);
                        if (end > start)
                        {
                            float x1 = TextLeft + CharacterToColumn(text, start - documentLine.StartOffset) * charWidth;
                            float x2 = TextLeft + CharacterToColumn(text, end - documentLine.StartOffset) * charWidth;
                            g.FillRectangle(new SolidBrush(Color.FromArgb(indicator.Enabled ? 110 : 40, color)), x1, y, x2 - x1, lineHeight);
                        }
                        if (indicator.HasMarginGlyph && range.FirstOffset >= documentLine.StartOffset)
                        {
                            var glyph = new Rectangle(3, y + 1, Math.Min(12, lineHeight - 2), Math.Min(12, lineHeight - 2));
                            if (indicator is CurrentStatementSpanIndicator)
                                g.FillPolygon(Brushes.Gold, new[] { new Point(glyph.Left, glyph.Top + 2), new Point(glyph.Right, glyph.Top + glyph.Height / 2), new Point(glyph.Left, glyph.Bottom - 2) });
                            else if (indicator.Enabled)
                                g.FillEllipse(new SolidBrush(indicator.BackColor), glyph);
                            else
                                g.DrawEllipse(new Pen(indicator.BackColor, 2), glyph);
                        }
                    }
                }

                // selection
                int selStart = Math.Max(selection.FirstOffset, documentLine.StartOffset);
                int selEnd = Math.Min(selection.LastOffset, documentLine.EndOffset);
                if (selection.Length > 0 && selStart < selEnd)
                {
                    float x1 = TextLeft + CharacterToColumn(text, selStart - documentLine.StartOffset) * charWidth;
                    float x2 = TextLeft + CharacterToColumn(text, selEnd - documentLine.StartOffset) * charWidth;
                    g.FillRectangle(new SolidBrush(Focused ? Renderer.SelectionFocusedBackColor : Renderer.SelectionUnfocusedBackColor), x1, y, x2 - x1, lineHeight);
                }

                if (LineNumberMarginVisible)
                {
                    TextRenderer.DrawText(g, (line + 1).ToString(), LineNumberMarginFont ?? Font,
                        new Rectangle(IndicatorMarginWidth, y, LineNumberMarginWidth, lineHeight), Renderer.LineNumberMarginForeColor,
                        TextFormatFlags.Right | TextFormatFlags.NoPadding);
                }
                DrawLineText(g, documentLine, text, y, charWidth, selection);
            }
            g.DrawLine(Pens.LightGray, IndicatorMarginWidth - 1, 0, IndicatorMarginWidth - 1, ClientSize.Height);
            if (Focused && selection.IsZeroLength)
            {
                DocumentPosition caret = Caret.DocumentPosition;
                if (caret.Line >= first && caret.Line < first + VisibleLineCount + 1)
                {
                    float x = TextLeft + CharacterToColumn(Document.Lines[caret.Line].Text, caret.Character) * charWidth;
                    g.DrawLine(Pens.Black, x, (caret.Line - first) * lineHeight, x, (caret.Line - first + 1) * lineHeight - 1);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            HitTestResult hit = HitTest(e.Location);
            if (e.Button == MouseButtons.Left && hit.Target == SyntaxEditorHitTestTarget.Text)
            {
                TextRange selection = SelectedView.Selection.TextRange;
                mMouseDownInSelection = selection.Length > 0 && hit.Offset >= selection.FirstOffset && hit.Offset < selection.LastOffset;
                if (!mMouseDownInSelection)
                {
                    Caret.Offset = hit.Offset;
                    mSelecting = true;
                }
                mMouseDownPoint = e.Location;
            }
            else if (e.Button == MouseButtons.Right && hit.Target == SyntaxEditorHitTestTarget.Text)
            {
                TextRange selection = SelectedView.Selection.TextRange;
                if (hit.Offset < selection.FirstOffset || hit.Offset > selection.LastOffset)
                    Caret.Offset = hit.Offset;
            }
            ViewMouseDown?.Invoke(this, new EditorViewMouseEventArgs(SelectedView, e.Button, hit));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            HitTestResult hit = HitTest(e.Location);
            if (mSelecting && e.Button == MouseButtons.Left && hit.Offset >= 0)
            {
                SelectedView.Selection.TextRange = new TextRange(SelectedView.Selection.StartOffset, hit.Offset);
            }
            else if (mMouseDownInSelection && e.Button == MouseButtons.Left && AllowDrag
                && (Math.Abs(e.X - mMouseDownPoint.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - mMouseDownPoint.Y) > SystemInformation.DragSize.Height))
            {
                mMouseDownInSelection = false;
                Selection selection = SelectedView.Selection;
                var data = new DataObject(DataFormats.Text, Document.GetSubstring(selection.FirstOffset, selection.Length));
                CutCopyDrag?.Invoke(this, new CutCopyDragEventArgs(CutCopyDragSource.DragDrop, data));
                DoDragDrop(data, DragDropEffects.Copy);
            }
            if (hit.Offset != mLastHoverOffset)
            {
                mLastHoverOffset = hit.Offset;
                mToolTip.Hide(this);
                ResetMouseEventArgs();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (mMouseDownInSelection && e.Button == MouseButtons.Left)
                Caret.Offset = HitTest(e.Location).Offset;
            mSelecting = false;
            mMouseDownInSelection = false;
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            Point point = PointToClient(Cursor.Position);
            var args = new EditorViewMouseEventArgs(SelectedView, MouseButtons.None, HitTest(point));
            ViewMouseHover?.Invoke(this, args);
            if (!string.IsNullOrEmpty(args.ToolTipText))
            {
                // Only these two line-break forms and the two entities become plain text here, so
                // any other markup tag shows up literally, unlike SyntaxEditor, which renders its
                // tooltip markup.
                string text = args.ToolTipText.Replace("<br />", "\n").Replace("<br/>", "\n").Replace("&lt;", "<").Replace("&gt;", ">");
                mToolTip.Show(text, this, point.X + 12, point.Y + 16, 5000);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            SelectedView.FirstVisibleDisplayLineIndex -= Math.Sign(e.Delta) * 3;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Only caret moves, Ctrl+C and Ctrl+A are handled, with no Shift-extended selection and no
        /// key press handling, so typing never changes the document in this stub, unlike
        /// SyntaxEditor, which edits text unless the document is read-only.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            DocumentPosition position = Caret.DocumentPosition;
            switch (e.KeyData)
            {
                case Keys.Up:
                    MoveCaret(position.Line - 1, position.Character);
                    break;
                case Keys.Down:
                    MoveCaret(position.Line + 1, position.Character);
                    break;
                case Keys.PageUp:
                    MoveCaret(position.Line - VisibleLineCount, position.Character);
                    break;
                case Keys.PageDown:
                    MoveCaret(position.Line + VisibleLineCount, position.Character);
                    break;
                case Keys.Left:
                    Caret.Offset = Math.Max(0, Caret.Offset - 1);
                    SelectedView.ScrollToCaret();
                    break;
                case Keys.Right:
                    Caret.Offset = Caret.Offset + 1;
                    SelectedView.ScrollToCaret();
                    break;
                case Keys.Home:
                    MoveCaret(position.Line, 0);
                    break;
                case Keys.End:
                    MoveCaret(position.Line, int.MaxValue);
                    break;
                case Keys.Control | Keys.C:
                    SelectedView.CopyToClipboard();
                    break;
                case Keys.Control | Keys.A:
                    SelectedView.Selection.SelectAll();
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        private void MoveCaret(int line, int character)
        {
            Caret.Offset = Document.PositionToOffset(new DocumentPosition(Math.Max(0, line), character));
            SelectedView.ScrollToCaret();
        }

        private void DrawLineText(Graphics g, DocumentLine documentLine, string text, int y, float charWidth, TextRange selection)
        {
            int offset = documentLine.StartOffset;
            int index = 0;
            while (index < text.Length)
            {
                IToken token = Document.Tokens.GetTokenAtOffset(offset + index);
                int runEnd = token != null ? Math.Min(text.Length, token.EndOffset - offset) : index + 1;
                if (runEnd <= index)
                    runEnd = index + 1;
                Color color = ForeColor;
                HighlightingStyle style = token != null && Document.Language != null ? Document.Language.HighlightingStyles[token.HighlightingStyleKey] : null;
                if (style != null && style.ForeColor != Color.Empty)
                    color = style.ForeColor;
                string run = text.Substring(index, runEnd - index);
                int column = CharacterToColumn(text, index);
                TextRenderer.DrawText(g, run.Replace("\t", new string(' ', TabSize)), Font, new Point(TextLeft + (int)(column * charWidth), y), color,
                    TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
                index = runEnd;
            }
        }

        private static int CharacterToColumn(string text, int character)
        {
            int column = 0;
            for (int i = 0; i < character && i < text.Length; i++)
                column += text[i] == '\t' ? TabSize : 1;
            return column + Math.Max(0, character - text.Length);
        }

        private static int ColumnToCharacter(string text, int column)
        {
            int current = 0;
            for (int i = 0; i < text.Length; i++)
            {
                current += text[i] == '\t' ? TabSize : 1;
                if (current > column)
                    return i;
            }
            return text.Length;
        }

        private void UpdateScrollBar()
        {
            mScrollBar.Minimum = 0;
            mScrollBar.Maximum = Math.Max(0, Document.Lines.Count - 1);
            mScrollBar.LargeChange = Math.Max(1, VisibleLineCount);
            mScrollBar.Value = Math.Min(SelectedView.FirstVisibleDisplayLineIndex, mScrollBar.Maximum);
        }

        private void Document_Changed(object sender, EventArgs e)
        {
            if (SelectedView != null)
            {
                UpdateScrollBar();
                Invalidate();
            }
        }
    }
}
