// Stand-in for DevExpress.Utils.ToolTipControlInfo (third-party DevExpress): the object a tooltip is about and its text.
namespace DevExpress.Utils
{
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo()
        {
        }

        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; set; }
        public string Text { get; set; }
    }
}
