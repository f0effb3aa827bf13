// Stand-in for DevExpress.Utils.Menu.DXMenuItemCollection (third-party DevExpress).
using System.Collections.ObjectModel;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }
}
