// Stand-in for DevExpress.XtraEditors.DXErrorProvider.GetErrorIconEventArgs (third-party DevExpress): the icon for
// an error kind, which a handler may set.
using System;
using System.Drawing;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class GetErrorIconEventArgs : EventArgs
    {
        public GetErrorIconEventArgs(ErrorType errorType)
        {
            ErrorType = errorType;
        }

        public ErrorType ErrorType { get; }
        public Image ErrorIcon { get; set; }
    }
}
