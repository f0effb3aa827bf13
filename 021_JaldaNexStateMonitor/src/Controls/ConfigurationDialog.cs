/*
 * Shows a settings dialog that edits a cloned copy of a component's configuration through six
 * pages, displaying one page at a time in a panel picked from a tree. The constructor clones the
 * configuration, builds the pages (most bound to that clone) and stores each page in a tree node's
 * Tag. Selecting a node swaps the matching page into the host panel. On OK the X-axis page is
 * validated first, then every page commits its input, and the clone is applied to the live
 * configuration only when something changed. The index of the last selected node is static, so it
 * persists across dialog instances.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using JaldaNex.StateMonitor;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Controls.Configuration;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Resources;
namespace JaldaNex.StateMonitor.Controls
{
    internal class ConfigurationDialog : System.Windows.Forms.Form
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.ColorPickerDropDown colorPickerDropDown1;

        private Button mButtonHelp;
        private Button mButtonCancel;
        private Button mButtonOK;
        private TreeView mTreeView;
        private Panel mPageHostPanel;

        //components that this configuration dialog handles
        private StateMonitorComponent mComponent;
        private ComponentConfiguration mConfig;
        private IStateMonitor mStateMonitor;
        private SignalsConfigurationPage mItemsConfigPage;
        private FontsColorsConfigurationPage mFontsColorsConfigPage;
        private DiagramConfigurationPage mDiagramConfigPage;
        private XAxisConfigurationPage mXAxisConfigPage;
        private OptimizationsPage mOptizationsPage;
        private TriggerConfigurationPage mTriggerConfigPage;
        private IMonitoredSignal mFocusedSignal;


        #region properties and Events
        internal event System.EventHandler SettingsApplied;

        #endregion

        #region construction stuff
        /// <summary>
        /// Creates a new configuration dialog.
        /// </summary>
        internal ConfigurationDialog(StateMonitorComponent component, IStateMonitor sm, IMonitoredSignal focusedSignal)            
        {
            InitializeComponent();

            mComponent = component;
            // Pages edit this clone rather than the live configuration, so Cancel simply discards
            // it. OK can also compare the clone against the original before applying anything.
            mConfig = component.Configuration.Clone();
            mStateMonitor = sm;
            mFocusedSignal = focusedSignal;

            Initialize();
        }

        #endregion

        private void Initialize()
        {
            mItemsConfigPage = new SignalsConfigurationPage(mComponent, mStateMonitor, mFocusedSignal);
            mXAxisConfigPage = new XAxisConfigurationPage(mConfig);
            mDiagramConfigPage = new DiagramConfigurationPage(mConfig);
            mFontsColorsConfigPage = new FontsColorsConfigurationPage(mConfig);
            mOptizationsPage = new OptimizationsPage(mStateMonitor, mConfig);
            mTriggerConfigPage = new TriggerConfigurationPage(mConfig);

            // The indexes follow the node order loaded from the designer resources, not the field
            // order; for example, node 2 is the optimizations page. Reordering those resource
            // nodes requires matching changes here.
            mTreeView.Nodes[0].Tag = mItemsConfigPage;
            mTreeView.Nodes[1].Tag = mXAxisConfigPage;
            mTreeView.Nodes[2].Tag = mOptizationsPage;
            mTreeView.Nodes[3].Tag = mDiagramConfigPage;
            mTreeView.Nodes[4].Tag = mFontsColorsConfigPage;
            mTreeView.Nodes[5].Tag = mTriggerConfigPage;

            // -1 means no node was selected yet in any earlier dialog. Setting SelectedNode raises
            // AfterSelect, which mounts the page.
            if (_sSelectedNode != -1)
            {
                mTreeView.SelectedNode = mTreeView.Nodes[_sSelectedNode];
            }
        }


        #region event handlers

        void mButtonOK_Click(object sender, System.EventArgs e)
        {
            // The OK button's DialogResult is OK, so resetting it to None keeps the dialog open.
            // The user is then left on the invalid page with a warning.
            if(!mXAxisConfigPage.Valid())
            {
                SetActivePage(mXAxisConfigPage);
                ShowInvalidInputMessageBox();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // The signals page works on the component itself rather than the clone, so its
            // returned flag is ORed with the configuration comparison. Either one triggers
            // applying the changes and notifying listeners.
            bool positionOrSizeChanged = mItemsConfigPage.OnOK();
            mXAxisConfigPage.OnOK();
            mFontsColorsConfigPage.OnOK();
            mDiagramConfigPage.OnOK();
            mOptizationsPage.OnOK();
            mTriggerConfigPage.OnOK();
            
            if (positionOrSizeChanged || !mConfig.Equals(mComponent.Configuration))
            {
                // The configuration is applied before SettingsApplied is raised, so handlers
                // already see the new values.
                mComponent.Configuration.ApplyConfiguration(mConfig);

                if (SettingsApplied != null)
                {
                    SettingsApplied(this, EventArgs.Empty);
                }

                mStateMonitor.SetConfigurationDirty();
            }
        }

        private void ShowInvalidInputMessageBox()
        {
            System.Windows.Forms.MessageBox.Show(this, Strings.STR_MSG_INVALID_INPUT + Environment.NewLine +  Strings.STR_MSG_SEE_ERROR_SYMBOL, Strings.STR_MSG_INVALID_INPUT,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        private void mTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            Control page = e.Node.Tag as Control;
            SetActivePage(page);
            // The index is stored in the static field, so the next dialog reopens on this page.
            _sSelectedNode = e.Node.Index;
        }

        
        /// <summary>
        /// Clear detaches the previous page without disposing it. Page objects therefore keep their
        /// edits when the user switches back and forth.
        /// </summary>
        private void SetActivePage(Control c)
        {
            this.mPageHostPanel.Controls.Clear();
	        c.Dock = DockStyle.Fill;
	        this.mPageHostPanel.Controls.Add(c);
        }

        private void mButtonHelp_Click(object sender, EventArgs e)
        {
            mStateMonitor.ShowConfigurationHelp();
        }

        private void ConfigurationDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mStateMonitor.ShowConfigurationHelp();
        }

        private void ConfigurationDialog_Shown(object sender, EventArgs e)
        {
            // Shown runs after Initialize has restored the remembered node, so a focused signal
            // overrides that selection with the signals page.
            if(mFocusedSignal != null)
            {
                mTreeView.SelectedNode = mTreeView.Nodes[0]; //select signal page
                mItemsConfigPage.SetFocus(); //select focused signal in list
            }
        }
        #endregion
     
        protected override void Dispose( bool disposing )
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region design stuff
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationDialog));
            this.colorPickerDropDown1 = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.mButtonHelp = new System.Windows.Forms.Button();
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonOK = new System.Windows.Forms.Button();
            this.mTreeView = new System.Windows.Forms.TreeView();
            this.mPageHostPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // colorPickerDropDown1
            // 
            this.colorPickerDropDown1.GlobalItem = false;
            this.colorPickerDropDown1.Name = "colorPickerDropDown1";
            resources.ApplyResources(this.colorPickerDropDown1, "colorPickerDropDown1");
            // 
            // mButtonHelp
            // 
            resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
            this.mButtonHelp.Name = "mButtonHelp";
            this.mButtonHelp.UseVisualStyleBackColor = true;
            this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mButtonOK
            // 
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
            // 
            // mTreeView
            // 
            resources.ApplyResources(this.mTreeView, "mTreeView");
            this.mTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTreeView.FullRowSelect = true;
            this.mTreeView.HideSelection = false;
            this.mTreeView.ItemHeight = 18;
            this.mTreeView.Name = "mTreeView";
            this.mTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("mTreeView.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("mTreeView.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("mTreeView.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("mTreeView.Nodes3"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("mTreeView.Nodes4"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("mTreeView.Nodes5")))});
            this.mTreeView.ShowLines = false;
            this.mTreeView.ShowPlusMinus = false;
            this.mTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreeView_AfterSelect);
            // 
            // mPageHostPanel
            // 
            resources.ApplyResources(this.mPageHostPanel, "mPageHostPanel");
            this.mPageHostPanel.BackColor = System.Drawing.SystemColors.Control;
            this.mPageHostPanel.Name = "mPageHostPanel";
            // 
            // ConfigurationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.mButtonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mPageHostPanel);
            this.Controls.Add(this.mTreeView);
            this.Controls.Add(this.mButtonOK);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonHelp);
            this.DoubleBuffered = true;
            this.MinimizeBox = false;
            this.Name = "ConfigurationDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Shown += new System.EventHandler(this.ConfigurationDialog_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ConfigurationDialog_HelpRequested);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Shared by all dialog instances; it is written in AfterSelect and read in Initialize.
        /// </summary>
        private static int _sSelectedNode = -1;
    }
}
