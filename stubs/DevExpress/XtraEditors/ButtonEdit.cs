// Stand-in for DevExpress.XtraEditors.ButtonEdit (third-party DevExpress): a text editor with buttons; a click on a
// button goes to OnClickButton, which raises ButtonClick.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        public override string EditorTypeName => "ButtonEdit";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties => base.Properties as RepositoryItemButtonEdit;

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { Properties.ButtonPressed += value; }
            remove { Properties.ButtonPressed -= value; }
        }

        public void PerformClick(EditorButton button)
        {
            OnClickButton(new DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs(button));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            EditHitInfo hit = ViewInfo.CalcHitInfo(e.Location);
            // This path raises ButtonClick on mouse down and no ButtonPressed, whereas the real
            // editor raises ButtonPressed when a button is pressed and ButtonClick when it is
            // released.
            if (hit.HitTest == EditHitTest.Button && hit.HitObject is EditorButton button && button.Enabled)
            {
                PerformClick(button);
            }
        }

        protected virtual void OnClickButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs buttonInfo)
        {
            Properties?.RaiseButtonClick(this, buttonInfo.Button);
        }

        public BaseEditViewInfo GetViewInfo()
        {
            return ViewInfo;
        }
    }
}
