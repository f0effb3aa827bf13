// Stand-in for DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs (third-party DevExpress): a cell value
// that validation rejected, with the error text to show.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value)
        {
            ErrorText = errorText;
            Value = value;
        }

        public string ErrorText { get; set; }
        public object Value { get; }

        public ExceptionMode ExceptionMode { get; set; }    }
}
