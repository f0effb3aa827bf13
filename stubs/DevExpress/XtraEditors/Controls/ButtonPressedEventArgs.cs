// Stand-in for DevExpress.XtraEditors.Controls.ButtonPressedEventArgs (third-party DevExpress).
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }
}
