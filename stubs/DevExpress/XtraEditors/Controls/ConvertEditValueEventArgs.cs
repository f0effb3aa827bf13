// Stand-in for DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs (third-party DevExpress): a value to convert.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }
}
