// Stand-in for ActiproSoftware.SyntaxEditor.VisualStudio2005SyntaxEditorRenderer (third-party ActiproSoftware SyntaxEditor): the colours an editor is drawn with.
using System.Drawing;
using ActiproSoftware.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public class VisualStudio2005SyntaxEditorRenderer
    {
        public SimpleBorder Border { get; set; }
        public BackgroundFill LineNumberMarginBackgroundFill { get; set; } = new SolidColorBackgroundFill(Color.White);
        public Color LineNumberMarginBorderColor { get; set; } = Color.White;
        public Color LineNumberMarginForeColor { get; set; } = Color.Teal;
        public BackgroundFill TextAreaBackgroundFill { get; set; } = new SolidColorBackgroundFill(Color.White);
        public Color CurrentLineHighlightBackColor { get; set; } = Color.FromArgb(248, 248, 248);
        public Color CurrentLineHighlightBorderColor { get; set; } = Color.Transparent;
        public Color SelectionFocusedBackColor { get; set; } = SystemColors.Highlight;
        public Color SelectionFocusedForeColor { get; set; } = SystemColors.HighlightText;
        public Color SelectionUnfocusedBackColor { get; set; } = SystemColors.Control;
        public Color SelectionUnfocusedForeColor { get; set; } = SystemColors.ControlText;
        public Color WhitespaceSpaceForeColor { get; set; }
        public Color WhitespaceTabForeColor { get; set; }
        public Color IndentationGuideColor { get; set; }
    }
}
