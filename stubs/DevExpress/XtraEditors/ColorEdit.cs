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
    }
}
