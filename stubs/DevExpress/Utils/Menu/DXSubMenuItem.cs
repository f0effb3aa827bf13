// Stand-in for DevExpress.Utils.Menu.DXSubMenuItem (third-party DevExpress): a menu item with items of its own.
namespace DevExpress.Utils.Menu
{
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem()
        {
        }

        public DXSubMenuItem(string caption)
            : base(caption)
        {
        }

        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }
}
