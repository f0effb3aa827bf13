// Stand-in for DevExpress.XtraEditors.ColorEdit (third-party DevExpress): an editor whose value is a colour; the popup
// button opens the colour dialog.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ColorEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "ColorEdit";

        public new RepositoryItemColorEdit Properties => base.Properties as RepositoryItemColorEdit;

        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : Color.Empty; }
            set { EditValue = value; }
        }

        public override void ShowPopup()
        {
            base.ShowPopup();
            using (ColorDialog dialog = new ColorDialog() { Color = Color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Color = dialog.Color;
                }
            }
            ClosePopup();
        }
    }
}
