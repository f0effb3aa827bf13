// Stand-in for DevExpress.Utils.ToolTipControllerShowEventArgs (third-party DevExpress): what a hint shows.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public string Title { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;
        public ToolTipType ToolTipType { get; set; } = ToolTipType.Standard;
        public SuperToolTip SuperTip { get; set; }
        public Image ToolTipImage { get; set; }
        public Point ToolTipLocation { get; set; } = Point.Empty;
        public object SelectedObject { get; set; }

        public ToolTipIconType IconType { get; set; } = ToolTipIconType.None;
    }
}
