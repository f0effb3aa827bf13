// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit (third-party DevExpress): a number editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "SpinEdit";

        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;

        public bool ValidateOnEnterKey { get; set; }
    }
}
