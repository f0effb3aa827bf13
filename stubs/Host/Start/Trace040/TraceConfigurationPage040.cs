// Host stand-in for part 040: a configuration page of the native trace window (one check box) that the host adds
// to the configuration dialog.
using System.Windows.Forms;
using JaldaNex.Trace;

namespace HostStart.Trace040
{
    public class TraceConfigurationPage040 : INativeConfigurationPageHolder
    {
        private readonly CheckBox mPage = new CheckBox { Text = "Option", AutoSize = true, Left = 8, Top = 8 };

        /// <summary>The page's value (saved on OK).</summary>
        public bool Option { get; private set; }

        public void AttachToParent(Control parent)
        {
            mPage.Checked = Option;
            parent.Controls.Add(mPage);
        }

        public void DetachFromParent()
        {
            mPage.Parent?.Controls.Remove(mPage);
        }

        public bool SavePageData()
        {
            bool changed = Option != mPage.Checked;
            Option = mPage.Checked;
            return changed;
        }

        public void CancelPageData()
        {
            mPage.Checked = Option;
        }

        public bool ShowHelp()
        {
            return false;
        }
    }
}
