// Stand-in for DevExpress.Utils.SuperToolTip (third-party DevExpress): a rich tooltip; here its text.
namespace DevExpress.Utils
{
    public class SuperToolTip
    {
        public string Text { get; set; } = "";
    }
}
