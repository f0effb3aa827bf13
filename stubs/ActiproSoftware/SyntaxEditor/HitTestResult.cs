// Stand-in for ActiproSoftware.SyntaxEditor.HitTestResult (third-party ActiproSoftware SyntaxEditor): what is under a point of an editor.
using System.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public class HitTestResult
    {
        public HitTestResult(SyntaxEditorHitTestTarget target, int displayLineIndex, int offset, Point point)
        {
            Target = target;
            DisplayLineIndex = displayLineIndex;
            Offset = offset;
            Point = point;
        }

        public SyntaxEditorHitTestTarget Target { get; private set; }

        /// <summary>The line under the point; -1 below the last line.</summary>
        public int DisplayLineIndex { get; private set; }

        /// <summary>The character offset under the point; -1 outside the text.</summary>
        public int Offset { get; private set; }

        public Point Point { get; private set; }
    }
}
