// Stand-in for DevExpress.Data.SelectionChangedEventHandler (third-party DevExpress).
namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
