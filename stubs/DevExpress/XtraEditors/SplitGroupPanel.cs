// Stand-in for DevExpress.XtraEditors.SplitGroupPanel (third-party DevExpress): one side of a SplitContainerControl.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitGroupPanel : Panel
    {
        public int MinSize { get; set; }
    }
}
