// Stand-in for DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs (third-party DevExpress): the value
// of a cell editor about to be written; a handler may reject it (Valid, ErrorText) or replace it (Value).
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }
}
