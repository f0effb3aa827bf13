// Stand-in for DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventArgs (third-party DevExpress): maps an edit
// value to a check state.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class QueryCheckStateByValueEventArgs : EventArgs
    {
        public QueryCheckStateByValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
        public CheckState CheckState { get; set; }
        public bool Handled { get; set; }
    }
}
