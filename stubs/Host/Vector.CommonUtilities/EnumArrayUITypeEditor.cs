// Stand-in for the maker's common utilities (namespace Vector.CommonUtilities): the property grid editor of enum values;
// it offers the enum's values in a drop-down list.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Vector.CommonUtilities
{
    public class EnumArrayUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (editorService == null || value == null || !value.GetType().IsEnum)
            {
                return value;
            }
            ListBox list = new ListBox();
            list.Items.AddRange(Enum.GetNames(value.GetType()));
            list.SelectedItem = value.ToString();
            list.Click += (sender, e) => editorService.CloseDropDown();
            editorService.DropDownControl(list);
            return list.SelectedItem == null ? value : Enum.Parse(value.GetType(), (string)list.SelectedItem);
        }
    }
}
