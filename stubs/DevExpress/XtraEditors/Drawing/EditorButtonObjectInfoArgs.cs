// Stand-in for DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs (third-party DevExpress): a laid-out editor button.
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing
{
    public class EditorButtonObjectInfoArgs : ObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }
}
