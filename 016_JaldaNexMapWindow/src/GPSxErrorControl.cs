using System.Windows.Forms;

namespace JaldaNex.MapWindow
{
    /// <summary>
    /// Shown in place of the map window when the map control is missing.
    /// </summary>
    public class GPSxErrorControl : UserControl
    {
        public GPSxErrorControl()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.Text = Resource.AxNotFound;
            this.Controls.Add(label);
        }
    }
}
