using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Base of the configuration dialogs: a navigation pane of button groups, one button per page.
    /// </summary>
    public class ConfigurationDialogBaseForm : DialogBaseForm
    {
        private ButtonItem mSelectedButton;

        /// <summary>
        /// Selects the next (or previous) page: clicks the button after (or before) the selected one across the
        /// dialog's navigation groups.
        /// </summary>
        public void SelectPage(bool next)
        {
            List<ButtonItem> buttons = GetNavigationGroups(this).SelectMany(g => g.Items.OfType<ButtonItem>()).ToList();
            if (buttons.Count == 0)
            {
                return;
            }
            int index = buttons.IndexOf(mSelectedButton) + (next ? 1 : -1);
            if (index < 0 || index >= buttons.Count)
            {
                return;
            }
            mSelectedButton = buttons[index];
            mSelectedButton.RaiseClick();
        }

        /// <summary>
        /// Lets the navigation groups page through this dialog with the arrow keys.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            foreach (NavigationGroup group in GetNavigationGroups(this))
            {
                group.ConfigurationDialog = this;
            }
        }

        private static IEnumerable<NavigationGroup> GetNavigationGroups(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is NavigationGroup group)
                {
                    yield return group;
                }
                foreach (NavigationGroup inner in GetNavigationGroups(control))
                {
                    yield return inner;
                }
            }
        }
    }
}
