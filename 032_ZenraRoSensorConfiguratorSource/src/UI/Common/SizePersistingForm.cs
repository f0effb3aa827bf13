/*
 * A base form that remembers its size for the session, keyed by its caption Text. On closing it
 * stores the current size and then calls PersistUiSettings. On load it applies the stored size,
 * re-centres the form, pulls it back onto the screen and then calls RestoreUiSettings. Forms that
 * share a caption share one stored size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Common
{
    internal class SizePersistingForm : Form
    {
        protected SizePersistingForm()
        {
            Closing += OnClosing;
            Load += SizePersistingForm_Load;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            SessionScopePersistence.Instance.StoreSize(Text, Size);
            PersistUiSettings();
        }

        protected virtual void PersistUiSettings()
        {
        }

        protected virtual void RestoreUiSettings()
        {
        }

        private void SizePersistingForm_Load(object sender, System.EventArgs e)
        {
            Size? storedSize = SessionScopePersistence.Instance.LoadSize(Text);

            // A stored size with zero or negative width or height is ignored.
            if (storedSize.HasValue
                && storedSize.Value.Height > 0
                && storedSize.Value.Width > 0)
            {
                // Half the size change moves the location so the centre stays put. An 800x600 form
                // restored to 1000x700 gives differences of -200 and -100, so it moves by (-100,
                // -50).
                int diffWidth = Size.Width - storedSize.Value.Width;
                int diffHeight = Size.Height - storedSize.Value.Height;
                Size = storedSize.Value;
                Location = new Point(Location.X + diffWidth / 2, Location.Y + diffHeight / 2);
            }

            GuiUtils.EnsureVisible(this);
            RestoreUiSettings();
        }
    }
}
