using System.ComponentModel;
using System.Drawing.Design;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Design-time editor of a navigation group's items; the items are added through the designer verb "Add Button"
    /// (ConfigurationItemPanelDesigner), so the editor only shows the value.
    /// </summary>
    public class ConfigurationItemEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.None;
        }
    }
}
