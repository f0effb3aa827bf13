// Stand-in for DevComponents.DotNetBar.eSplitterStyle (third-party DotNetBar): the look of an expandable splitter.
namespace DevComponents.DotNetBar
{
    public enum eSplitterStyle
    {
        Default,
        Office2007,
        Metro
    }
}
