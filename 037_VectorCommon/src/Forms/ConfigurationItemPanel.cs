namespace Vector.Common.Forms
{
    /// <summary>
    /// The button list of a navigation group in a configuration dialog.
    /// </summary>
    [System.ComponentModel.Designer(typeof(ConfigurationItemPanelDesigner))]
    public class ConfigurationItemPanel : DevComponents.DotNetBar.ItemPanel
    {
    }
}
