/*
 * A modal dialog that lets the user choose which columns of a view are visible. The constructor
 * fills a checkbox list from the view's column info map. It then replaces each default check with
 * the visibility of the configured column of the same type. The check-all, uncheck-all and
 * defaults actions change only the checkboxes. Nothing reaches the columns until OK copies each
 * row's check state back, matching rows to columns by the FilterColType kept in each item's Tag.
 */
namespace JaldaNex.J1587.FilterBlock {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    /// <summary>
    /// Provides GUI to configure view columns.
    /// </summary>
    internal class ColumnConfigurationWindow : Form {
        // Fields
        private FilterBlockComponent mComponent;
        /// <summary>
        /// Replaced in the constructor by the view's list. OK sets Visible on the objects held
        /// here.
        /// </summary>
        private List<IConfiguredColumn> mColumns = new List<IConfiguredColumn>();
        private IConfigurableColumnView mView;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnConfigurationWindow"/> class.
        /// </summary>
        internal ColumnConfigurationWindow(FilterBlockComponent component, IConfigurableColumnView view) {
            this.InitializeComponent();

            mComponent = component;
            mView = view;
            ColumnInfoMap map = mView.GetColumnInfoMap();
            mColumns = mView.GetColumns();
            foreach (ColumnInfo ci in map) {
                ListViewItem lvi = new ListViewItem(ci.Title);
                // The Tag links the row back to its column type for OK and for restoring defaults.
                lvi.Tag = ci.Type;
                lvi.Checked = ci.Visible;
                lvi.SubItems.Add(ci.Description);
                // If no configured column has this type, the row keeps the map's default
                // visibility.
                IConfiguredColumn icc = mColumns.Find(delegate(IConfiguredColumn icc1) { return (icc1.Type == ci.Type); });
                if (icc != null) {
                    lvi.Checked = icc.Visible;
                }
                mListView.Items.Add(lvi);
            }
            // A width of -1 sizes each column to fit its longest item text.
            mListView.Columns[0].Width = -1;
            mListView.Columns[1].Width = -1;
        }

        /// <summary>
        /// The Cancel button's DialogResult of Cancel closes the dialog by itself, so no settings
        /// are written.
        /// </summary>
        private void mButtonCancel_Click(object sender, EventArgs e) {
        }

        private void mButtonOK_Click(object sender, EventArgs e) {
            // If child validation fails, setting DialogResult to None keeps the dialog open and
            // writes nothing.
            if (!ValidateChildren()) {
                DialogResult = DialogResult.None;
                return;
            }
            // Read all settings from the list and store them to the columns.
            for (int i = 0; i < mListView.Items.Count; ++i) {
                ListViewItem lvi = mListView.Items[i];
                // Rows whose type has no configured column are skipped, so their check state goes
                // nowhere.
                IConfiguredColumn icc = mColumns.Find(delegate(IConfiguredColumn icc1) { return (icc1.Type == (FilterColType)lvi.Tag); });
                if (icc != null) {
                    icc.Visible = lvi.Checked;
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void mListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e) {
            const int minWidth = 50;
            // Dragging below 50 pixels sets the new width to 50 and cancels the change.
            if (e.NewWidth < minWidth) {
                e.NewWidth = minWidth;
                e.Cancel = true;
            }
        }

        private void mButtonCheck_Click(object sender, EventArgs e) {
            // Clicking the main part of the split button applies the defaults, the same as its
            // first menu entry.
            mButtonCheckSetDefaults_Click(sender, e);
        }

        private void mButtonCheckSetDefaults_Click(object sender, EventArgs e) {
            // Check all column names to their default values.
            ColumnInfoMap defaults = mView.GetColumnInfoMap();
            foreach (ListViewItem lvi in mListView.Items) {
                // Restores each row from a fresh map, ignoring the configured columns' current
                // visibility.
                lvi.Checked = defaults.Get((FilterColType)lvi.Tag).Visible;
            }
        }

        private void mButtonCheckAll_Click(object sender, EventArgs e) {
            // Check all column names
            foreach (ListViewItem lvi in mListView.Items) {
                lvi.Checked = true;
            }
        }

        private void mButtonUnCheckAll_Click(object sender, EventArgs e) {
            // Uncheck all column names
            foreach (ListViewItem lvi in mListView.Items) {
                lvi.Checked = false;
            }
        }

        private void mButtonHelp_Click(object sender, EventArgs e) {
            mComponent.ShowColumnConfigurationHelpPage();
        }

        private void ColumnConfigurationWindow_HelpRequested(object sender, HelpEventArgs hlpevent) {
            // Pressing F1 and clicking the Help button open the same page.
            mComponent.ShowColumnConfigurationHelpPage();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ListView mListView;
        private System.Windows.Forms.ColumnHeader mColumn;
        private System.Windows.Forms.ColumnHeader mColumnDescription;
        private DevComponents.DotNetBar.ButtonX mButtonCheck;
        private DevComponents.DotNetBar.ButtonX mButtonOK;
        private DevComponents.DotNetBar.ButtonX mButtonCancel;
        private DevComponents.DotNetBar.ButtonItem mButtonCheckSetDefaults;
        private DevComponents.DotNetBar.ButtonItem mButtonCheckAll;        
        private DevComponents.DotNetBar.ButtonItem mButtonUnCheckAll;
        private IContainer components = null;
        private DevComponents.DotNetBar.ButtonX mButtonHelp;

        #region Designer
        /// <summary>
        /// Text, sizes and positions come from the form's resources via ApplyResources. Enter
        /// triggers OK and Escape triggers Cancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnConfigurationWindow));
            this.mListView = new System.Windows.Forms.ListView();
            this.mColumn = new System.Windows.Forms.ColumnHeader();
            this.mColumnDescription = new System.Windows.Forms.ColumnHeader();
            this.mButtonCheck = new DevComponents.DotNetBar.ButtonX();
            this.mButtonCheckSetDefaults = new DevComponents.DotNetBar.ButtonItem();
            this.mButtonCheckAll = new DevComponents.DotNetBar.ButtonItem();
            this.mButtonUnCheckAll = new DevComponents.DotNetBar.ButtonItem();
            this.mButtonOK = new DevComponents.DotNetBar.ButtonX();
            this.mButtonCancel = new DevComponents.DotNetBar.ButtonX();
            this.mButtonHelp = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // mListView
            // 
            resources.ApplyResources(this.mListView, "mListView");
            this.mListView.CheckBoxes = true;
            this.mListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumn,
            this.mColumnDescription});
            this.mListView.FullRowSelect = true;
            this.mListView.GridLines = true;
            this.mListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mListView.MultiSelect = false;
            this.mListView.Name = "mListView";
            this.mListView.ShowGroups = false;
            this.mListView.UseCompatibleStateImageBehavior = false;
            this.mListView.View = System.Windows.Forms.View.Details;
            this.mListView.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.mListView_ColumnWidthChanging);
            // 
            // mColumn
            // 
            resources.ApplyResources(this.mColumn, "mColumn");
            // 
            // mColumnDescription
            // 
            resources.ApplyResources(this.mColumnDescription, "mColumnDescription");
            // 
            // mButtonCheck
            // 
            this.mButtonCheck.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mButtonCheck, "mButtonCheck");
            this.mButtonCheck.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.mButtonCheck.Name = "mButtonCheck";
            this.mButtonCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.mButtonCheck.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mButtonCheckSetDefaults,
            this.mButtonCheckAll,
            this.mButtonUnCheckAll});
            this.mButtonCheck.ThemeAware = true;
            this.mButtonCheck.Click += new System.EventHandler(this.mButtonCheck_Click);
            // 
            // mButtonCheckSetDefaults
            // 
            this.mButtonCheckSetDefaults.ImagePaddingHorizontal = 8;
            this.mButtonCheckSetDefaults.Name = "mButtonCheckSetDefaults";
            resources.ApplyResources(this.mButtonCheckSetDefaults, "mButtonCheckSetDefaults");
            this.mButtonCheckSetDefaults.ThemeAware = true;
            this.mButtonCheckSetDefaults.Click += new System.EventHandler(this.mButtonCheckSetDefaults_Click);
            // 
            // mButtonCheckAll
            // 
            this.mButtonCheckAll.ImagePaddingHorizontal = 8;
            this.mButtonCheckAll.Name = "mButtonCheckAll";
            resources.ApplyResources(this.mButtonCheckAll, "mButtonCheckAll");
            this.mButtonCheckAll.ThemeAware = true;
            this.mButtonCheckAll.Click += new System.EventHandler(this.mButtonCheckAll_Click);
            // 
            // mButtonUnCheckAll
            // 
            this.mButtonUnCheckAll.ImagePaddingHorizontal = 8;
            this.mButtonUnCheckAll.Name = "mButtonUnCheckAll";
            resources.ApplyResources(this.mButtonUnCheckAll, "mButtonUnCheckAll");
            this.mButtonUnCheckAll.ThemeAware = true;
            this.mButtonUnCheckAll.Click += new System.EventHandler(this.mButtonUnCheckAll_Click);
            // 
            // mButtonOK
            // 
            this.mButtonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.mButtonOK.ThemeAware = true;
            this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
            // 
            // mButtonCancel
            // 
            this.mButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.mButtonCancel.ThemeAware = true;
            this.mButtonCancel.Click += new System.EventHandler(this.mButtonCancel_Click);
            // 
            // mButtonHelp
            // 
            this.mButtonHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
            this.mButtonHelp.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.mButtonHelp.Name = "mButtonHelp";
            this.mButtonHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.mButtonHelp.ThemeAware = true;
            this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
            // 
            // ColumnConfigurationWindow
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mButtonHelp);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.Controls.Add(this.mButtonCheck);
            this.Controls.Add(this.mListView);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = "ColumnConfigurationWindow";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ColumnConfigurationWindow_HelpRequested);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
