/*
 * Blank white scrollable user control used as a configuration page, with its scaling inherited
 * from its parent.
 */
namespace Vector.Common.Forms
{
#pragma warning disable 1591
    public partial class ConfigurationPageView : System.Windows.Forms.UserControl
    {
        public ConfigurationPageView()
        {
            InitializeComponent();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        }
    }
#pragma warning restore 1591
}
