// Stand-in for DevComponents.DotNetBar.ExpandChangeEventHandler (third-party DotNetBar).
namespace DevComponents.DotNetBar
{
    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);
}
