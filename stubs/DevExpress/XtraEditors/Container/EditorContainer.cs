// Stand-in for DevExpress.XtraEditors.Container.EditorContainer (third-party DevExpress): the base of controls that host
// in-place editors (the grid); here a DataGridView, with the tooltip controller its editors use.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Container
{
    public class EditorContainer : DataGridView
    {
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
    }
}
