// Stand-in for DevExpress.XtraEditors.Controls.OpenLinkEventArgs (third-party DevExpress): a hyperlink editor opens its link.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }
}
