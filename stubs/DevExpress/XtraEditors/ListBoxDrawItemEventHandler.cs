// Stand-in for DevExpress.XtraEditors.ListBoxDrawItemEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors
{
    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
}
