using System.Windows.Forms;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Folder selection dialog of the kit.
    /// </summary>
    public class VectorFolderBrowserDialog : System.ComponentModel.Component
    {
        /// <summary>
        /// The folder shown at start and, after OK, the folder chosen.
        /// </summary>
        public string SelectedPath { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = SelectedPath, Description = Description })
            {
                DialogResult result = owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    SelectedPath = dialog.SelectedPath;
                }
                return result;
            }
        }
    }
}
