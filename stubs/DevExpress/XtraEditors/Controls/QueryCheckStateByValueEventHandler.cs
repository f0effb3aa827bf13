// Stand-in for DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);
}
