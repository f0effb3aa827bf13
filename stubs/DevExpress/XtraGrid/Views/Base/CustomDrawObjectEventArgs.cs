// Stand-in for DevExpress.XtraGrid.Views.Base.CustomDrawObjectEventArgs (third-party DevExpress): an object about to be
// painted.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomDrawObjectEventArgs : EventArgs
    {
        public CustomDrawObjectEventArgs(GraphicsCache cache, ObjectInfoArgs info, AppearanceObject appearance)
        {
            Cache = cache;
            Info = info;
            Appearance = appearance;
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public ObjectInfoArgs Info { get; }
        public Rectangle Bounds => Info != null ? Info.Bounds : Rectangle.Empty;
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }
}
