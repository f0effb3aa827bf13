// Stand-in for DevExpress.XtraEditors.CheckEdit (third-party DevExpress): a check box editor; a click toggles Checked.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        public CheckEdit()
        {
            EditValue = false;
        }

        public override string EditorTypeName => "CheckEdit";

        public new RepositoryItemCheckEdit Properties => base.Properties as RepositoryItemCheckEdit;

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return EditValue is bool value && value; }
            set { EditValue = value; }
        }

        public void Toggle()
        {
            if (!ReadOnly)
            {
                Checked = !Checked;
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Toggle();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Drawn with the Windows check box renderer in two states, whereas the real CheckEdit
            // paints through its look and feel and can show a grayed third state.
            CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(2, (Height - 13) / 2), new Rectangle(18, 0, Width - 18, Height),
                Properties?.Caption ?? "", Font, false, Checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
        }
    }
}
