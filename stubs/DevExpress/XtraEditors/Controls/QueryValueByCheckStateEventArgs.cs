// Stand-in for DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventArgs (third-party DevExpress): maps a check
// state to an edit value.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class QueryValueByCheckStateEventArgs : EventArgs
    {
        public QueryValueByCheckStateEventArgs(CheckState checkState, object currentValue)
        {
            CheckState = checkState;
            CurrentValue = currentValue;
            Value = currentValue;
        }

        public CheckState CheckState { get; }
        public object CurrentValue { get; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
}
