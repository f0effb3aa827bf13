// Stand-in for DevExpress.XtraEditors.ViewInfo.EditorButtonObjectCollection (third-party DevExpress): the laid-out buttons
// of an editor.
using System.Collections;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class EditorButtonObjectCollection : ArrayList
    {
        public new EditorButtonObjectInfoArgs this[int index]
        {
            get { return (EditorButtonObjectInfoArgs)base[index]; }
            set { base[index] = value; }
        }
    }
}
