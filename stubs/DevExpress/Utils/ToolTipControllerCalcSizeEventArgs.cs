// Stand-in for DevExpress.Utils.ToolTipControllerCalcSizeEventArgs (third-party DevExpress): the size and place of a hint.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipControllerCalcSizeEventArgs : EventArgs
    {
        public ToolTipControllerCalcSizeEventArgs(ToolTipControllerShowEventArgs showInfo, Size size, Point position)
        {
            ShowInfo = showInfo;
            Size = size;
            Position = position;
        }

        public ToolTipControllerShowEventArgs ShowInfo { get; }
        public string Title => ShowInfo.Title;
        public string ToolTip => ShowInfo.ToolTip;
        public Size Size { get; set; }
        public Point Position { get; set; }
    }
}
