// Stand-in for DevExpress.XtraEditors.FormatCondition (third-party DevExpress).
namespace DevExpress.XtraEditors
{
    public enum FormatCondition
    {
        None,
        Equal,
        NotEqual
    }
}
