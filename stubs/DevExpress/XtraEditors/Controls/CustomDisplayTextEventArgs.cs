// Stand-in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs (third-party DevExpress): the text an editor
// shows for a value.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }
        public string DisplayText { get; set; }
    }
}
