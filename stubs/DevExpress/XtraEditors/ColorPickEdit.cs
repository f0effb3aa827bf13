// Stand-in for DevExpress.XtraEditors.ColorPickEdit (third-party DevExpress): an editor whose value is a colour.
using System.Drawing;

namespace DevExpress.XtraEditors
{
    public class ColorPickEdit : PopupBaseEdit
    {
        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : Color.Empty; }
            set { EditValue = value; }
        }
    }
}
