// Stand-in for DevExpress.XtraEditors.Mask.AutoCompleteType (third-party DevExpress): how a regular-expression mask completes input.
namespace DevExpress.XtraEditors.Mask
{
    public enum AutoCompleteType
    {
        Default,
        None,
        Strong,
        Optimistic
    }
}
