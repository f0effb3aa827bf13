// Stand-in for DevComponents.DotNetBar.ColorPickerDropDown (third-party DotNetBar): a button item that drops down a colour
// picker.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorPickerDropDown : ButtonItem
    {
        public Color SelectedColor { get; set; } = Color.Empty;
        public bool GlobalItem { get; set; } = true;
    }
}
