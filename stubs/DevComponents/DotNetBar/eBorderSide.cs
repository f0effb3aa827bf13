// Stand-in for DevComponents.DotNetBar.eBorderSide (third-party DotNetBar): the sides a border is drawn on.
namespace DevComponents.DotNetBar
{
    [System.Flags]
    public enum eBorderSide
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        All = Left | Right | Top | Bottom
    }
}
