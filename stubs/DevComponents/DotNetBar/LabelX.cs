// Stand-in for DevComponents.DotNetBar.LabelX (third-party DotNetBar): a Label with a background style.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
