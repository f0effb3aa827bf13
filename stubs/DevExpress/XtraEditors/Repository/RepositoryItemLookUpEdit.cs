// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit (third-party DevExpress): values picked from
// a data source by ValueMember, shown by DisplayMember.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBaseAutoSearch
    {
        public override string EditorTypeName => "LookUpEdit";

        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";

        public DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection Columns { get; } = new DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection();
        public bool ThrowExceptionOnInvalidLookUpEditValueType { get; set; }
        public int AutoSearchColumnIndex { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowNullInput { get; set; }
        public DevExpress.XtraEditors.Controls.BestFitMode BestFitMode { get; set; }
        public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText;

        public bool ShowHeader { get; set; } = true;

        public bool PopupSizeable { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
    }
}
