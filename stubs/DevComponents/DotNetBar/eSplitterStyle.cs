// Stand-in for DevComponents.DotNetBar.eSplitterStyle (third-party DevComponents): the look of an expandable splitter.
namespace DevComponents.DotNetBar
{
    public enum eSplitterStyle
    {
        Default,
        Mozilla,
        Office2003,
        Office2007
    }
}
