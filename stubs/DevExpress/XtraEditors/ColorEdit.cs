// Stand-in for DevExpress.XtraEditors.ColorEdit (third-party DevExpress): an editor whose value is a colour.
using System.Drawing;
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
            // Opens the modal Windows colour dialog, where the real ColorEdit drops down its own
            // colour palette.
            using (System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog() { Color = Color })
            {
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Color = dialog.Color;
                }
            }
            ClosePopup();
        }
    }
}
