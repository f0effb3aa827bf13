// Stand-in for DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void QueryValueByCheckStateEventHandler(object sender, QueryValueByCheckStateEventArgs e);
}
