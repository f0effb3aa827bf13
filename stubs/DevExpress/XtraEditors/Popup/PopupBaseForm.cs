// Stand-in for DevExpress.XtraEditors.Popup.PopupBaseForm (third-party DevExpress): the window a popup editor opens.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupBaseForm : Form
    {
        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public PopupBaseEdit OwnerEdit { get; }
    }
}
