// Stand-in for ActiproSoftware.SyntaxEditor.HighlightingStyle (third-party ActiproSoftware SyntaxEditor): the colours of one kind of token.
using System.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public class HighlightingStyle
    {
        public HighlightingStyle(string key, string name, Color foreColor, Color backColor)
        {
            Key = key;
            Name = name;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public string Key { get; private set; }

        public string Name { get; private set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }
    }
}
