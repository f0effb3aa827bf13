// Stand-in for DevComponents.DotNetBar.eButtonStyle (third-party DotNetBar): what a button item shows.
namespace DevComponents.DotNetBar
{
    public enum eButtonStyle
    {
        Default,
        TextOnlyAlways,
        ImageAndText
    }
}
