// Stand-in for DevExpress.XtraEditors.Drawing.EditorButtonObjectCollection (third-party DevExpress): the laid out
// buttons of a button editor.
using System.Collections;

namespace DevExpress.XtraEditors.Drawing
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
