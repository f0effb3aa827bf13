// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit (third-party DevExpress).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "HyperLinkEdit";

        /// <summary>
        /// Never raised here, unlike DevExpress on link activation.
        /// </summary>
        public event DevExpress.XtraEditors.Controls.OpenLinkEventHandler OpenLink;

        public bool SingleClick { get; set; }

        public event System.EventHandler Click;
        public System.Drawing.Color LinkColor { get; set; } = System.Drawing.Color.Blue;
    }
}
