/*
 * Lets the user arrange racks and modules in a RackView and writes the result back only when OK is
 * clicked. On Shown, the stored rack layout and flip setting are loaded into the view and
 * checkbox. After that, the view's unassigned-module event drives UpdateGUI, which disables OK
 * while any module is unassigned. OK marks the configuration dirty, writes the layout and flip
 * order back, stores them, then fires the database change event. Cancel closes without writing
 * anything.
 */
using System;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    public partial class PositioningDialog : Form
    {
        public PositioningDialog()
        {
            InitializeComponent();
            
            mRackView.OnNumUnassignedModulesChanged += mRackView_OnNumUnassignedModulesChanged;
            // Overrides the designer's style: Office2003 when visual styles are rendered, OfficeXP
            // otherwise.
            btnAddRack.Style = (Application.RenderWithVisualStyles ? DevComponents.DotNetBar.eDotNetBarStyle.Office2003 : DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP);
        }

        private void PositioningDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            CANoeHelpProvider.Instance.ShowPositioningDialogHelp();
        }

        private void PositioningDialog_Shown(object sender, EventArgs e)
        {
            // Loads the stored layout each time the dialog is shown; UpdateGUI follows so the
            // controls match the loaded state.
            mRackView.RackInfo = RackDatabase.Instance.RackInfo;
            chkFlipRacks.Checked = ConfigSettingsProvider.Instance.FlipRackOrder;
            UpdateGUI();
        }

        private void UpdateGUI()
        {
            bool showWarning = (mRackView.NumberOfUnassignedModules > 0);

            // The plural format is chosen only above one: a count of 1 uses the singular string, 3
            // the plural. At 0 the label is hidden.
            lblUnassignedModules.Text = string.Format((mRackView.NumberOfUnassignedModules > 1 ? GeneralStrings.NumberOfUnassignedModulesPlural : GeneralStrings.NumberOfUnassignedModules), mRackView.NumberOfUnassignedModules);
            lblUnassignedModules.Visible = showWarning;
            btnOK.Enabled = !showWarning;
            pbWarning.Visible = showWarning;

            btnAddModule.Enabled = mRackView.CanAddModule();
            // Flip order is only editable with two or more racks.
            chkFlipRacks.Enabled = (mRackView.NumberOfRacks > 1);
        }

        private void btnAddModule_Click(object sender, System.EventArgs e)
        {
            mRackView.AddCustomModule();
        }

        private void btnAddRack12_Click(object sender, System.EventArgs e)
        {
            mRackView.AddRack(12);
        }

        private void btnAddRack6_Click(object sender, System.EventArgs e)
        {
            mRackView.AddRack(6);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            CANoeHelpProvider.Instance.ShowPositioningDialogHelp();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ConfigStateProvider.Instance.MakeConfigDirty();
            // The layout is assigned before StoreConfig so the stored configuration holds the
            // edited racks; the change event fires last, after every value is set.
            RackDatabase.Instance.RackInfo = mRackView.RackInfo;
            RackDatabase.Instance.StoreConfig();
            ConfigSettingsProvider.Instance.FlipRackOrder = chkFlipRacks.Checked;
            CANoeBasedDatabase.Instance.FireChangedEvent();

            Close();
        }
        
        private void mRackView_OnNumUnassignedModulesChanged(int numUnassignedModules)
        {
            // Recomputes every control state, not just the warning.
            UpdateGUI();
        }
    }
}
