// Stand-in for DevExpress.Utils.Menu.DXMenuItem (third-party DevExpress): an item of a popup menu.
using System;
using System.Drawing;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem()
        {
        }

        public DXMenuItem(string caption)
        {
            Caption = caption;
        }

        public DXMenuItem(string caption, EventHandler click)
            : this(caption)
        {
            Click += click;
        }

        public event EventHandler Click;

        public string Caption { get; set; } = "";
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Image Image { get; set; }

        public void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        public DXMenuItem(string caption, EventHandler click, Image image)
            : this(caption, click)
        {
            Image = image;
        }
    }
}
