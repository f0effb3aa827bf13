// Stand-in for DevComponents.DotNetBar.eColorSchemePart (third-party DotNetBar): the colour-scheme parts the callers name.
namespace DevComponents.DotNetBar
{
    public enum eColorSchemePart
    {
        None,
        BarDockedBackground,
        ItemText,
        PanelBorder,
        PanelText,
        BarDockedBorder,
        PanelBackground,
        ItemBorder,
        ItemPressedBackground,
        BarBackground,
        ItemPressedShadow,
        ExplorerBarBackground
    }
}
