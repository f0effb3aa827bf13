// Stand-in for DevComponents.DotNetBar.eBorderType (third-party DotNetBar).
namespace DevComponents.DotNetBar
{
    public enum eBorderType
    {
        None,
        SingleLine,
        RaisedInner
    }
}
