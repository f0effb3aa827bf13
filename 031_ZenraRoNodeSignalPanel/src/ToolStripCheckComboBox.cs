/*
 * Hosts a DevExpress checked combo box in a tool strip and turns its check marks into node
 * selection state. The edit sits inside a transparent, auto-sizing FlowLayoutPanel, which the
 * ToolStripControlHost wraps. Callers fill Items with entries whose Value is a VNodeSelection. On
 * each edit value change, every item's check state is copied onto its VNodeSelection, and then one
 * change notification is raised on the owning list.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace ZenraRo.NodeSignalPanel
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class ToolStripCheckComboBox : ToolStripControlHost
    {
        private DevExpress.XtraEditors.CheckedComboBoxEdit mCheckedComboBoxEdit;
        private FlowLayoutPanel mPanel;

        public ToolStripCheckComboBox() : base(new FlowLayoutPanel())
        {
            mPanel = (FlowLayoutPanel)Control;
            mPanel.BackColor = Color.Transparent;
            mPanel.AutoSize = true;
            mCheckedComboBoxEdit = new CheckedComboBoxEdit();
            mCheckedComboBoxEdit.Width = 200;

            mCheckedComboBoxEdit.Properties.ShowButtons = false;
            mCheckedComboBoxEdit.Properties.ShowPopupCloseButton = false;

            mCheckedComboBoxEdit.Properties.ButtonsStyle = BorderStyles.UltraFlat;
            mCheckedComboBoxEdit.Properties.BorderStyle = BorderStyles.NoBorder;
            mCheckedComboBoxEdit.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            mCheckedComboBoxEdit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            mCheckedComboBoxEdit.Properties.LookAndFeel.UseWindowsXPTheme = true;

            mCheckedComboBoxEdit.Properties.Buttons[0].Kind = ButtonPredefines.DropDown;
            mCheckedComboBoxEdit.Properties.Buttons[0].Appearance.BackColor = SystemColors.Control;

            mPanel.Controls.Add(mCheckedComboBoxEdit);
            mCheckedComboBoxEdit.EditValueChanged += new EventHandler(CheckedComboBoxEdit_EditValueChanged);
        }

        public CheckedListBoxItemCollection Items
        {
            get { return mCheckedComboBoxEdit.Properties.Items; }
        }

        /// <summary>
        /// The handler is already subscribed in the constructor, so calls must pair as Remove then
        /// Add. Removing with a new delegate works because delegates with the same target and
        /// method compare equal. An Add without a prior Remove subscribes a second time, and the
        /// sync then runs twice per change.
        /// </summary>
        public void RemoveEventHandler()
        {
            mCheckedComboBoxEdit.EditValueChanged -= new EventHandler(CheckedComboBoxEdit_EditValueChanged);
        }

        public void AddEventHandler()
        {
            mCheckedComboBoxEdit.EditValueChanged += new EventHandler(CheckedComboBoxEdit_EditValueChanged);
        }

        /// <summary>
        /// Items whose Value is not a VNodeSelection are skipped. Any state other than Checked,
        /// Indeterminate included, clears Activated. The list comes from the first VNodeSelection
        /// found; if there is none, nothing is raised. The notification follows the loop, so
        /// listeners see all flags already updated.
        /// </summary>
        private void CheckedComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            VNodeSelectionList list = null;
            foreach (CheckedListBoxItem item in mCheckedComboBoxEdit.Properties.Items)
            {
                VNodeSelection select = item.Value as VNodeSelection;
                if (select != null)
                {
                    if (list == null)
                    {
                        list = select.ParentList;
                    }
                    if (item.CheckState == System.Windows.Forms.CheckState.Checked)
                    {
                        select.Activated = true;
                    }
                    else
                    {
                        select.Activated = false;
                    }
                }
            }
            if (list != null)
            {
                list.InvokeOnNodeSelectionListChanged();
            }
        }
    }
}
