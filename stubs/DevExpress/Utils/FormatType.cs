// Stand-in for DevExpress.Utils.FormatType (third-party DevExpress): the kind of value a FormatInfo formats.
namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }
}
