// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit (third-party DevExpress): the settings of
// a colour pick editor in a grid column.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorPickEdit : RepositoryItemPopupBase
    {
        public Color AutomaticColor { get; set; }
    

        public event System.EventHandler ColorChanged;

        public DevExpress.Utils.HorzAlignment ColorAlignment { get; set; }
    }
}
