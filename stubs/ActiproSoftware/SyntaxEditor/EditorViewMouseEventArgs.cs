// Stand-in for ActiproSoftware.SyntaxEditor.EditorViewMouseEventArgs (third-party ActiproSoftware SyntaxEditor): a mouse event of a view; a hover handler may set the tool tip to show.
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public class EditorViewMouseEventArgs : EditorViewEventArgs
    {
        public EditorViewMouseEventArgs(EditorView view, MouseButtons button, HitTestResult hitTestResult)
            : base(view)
        {
            Button = button;
            HitTestResult = hitTestResult;
            ToolTipTargetOffset = -1;
        }

        public MouseButtons Button { get; private set; }

        public HitTestResult HitTestResult { get; private set; }

        /// <summary>The tool tip text (may hold &lt;br /&gt; line breaks); null for none.</summary>
        public string ToolTipText { get; set; }

        public int ToolTipTargetOffset { get; set; }
    }
}
