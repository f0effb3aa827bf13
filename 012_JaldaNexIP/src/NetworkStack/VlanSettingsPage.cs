/*
 * A settings page that shows the VLANs of every network stack channel in one grid, grouped by
 * channel, and lets the user add, remove and edit them. ReloadData fills the grid from a stack
 * configuration and chooses which of three groups is shown; the add and remove handlers change the
 * grid list and the owning channel's list together and tell the parent dialog. Grid editing is
 * checked per cell in the validating handler, while StoreData checks the VLAN ids again before the
 * caller accepts the page. VLANs marked as configured by the database appear gray, cannot be
 * edited and block the remove button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// VLAN settings page.
    /// </summary>
    public class VlanSettingsPage : UserControl
    {
        /// <summary>
        /// VLAN configuration list.
        /// </summary>
        private BindingList<VlanConfiguration> mVlans = new BindingList<VlanConfiguration>();

        /// <summary>
        /// Network stack channel configuration list.
        /// </summary>
        private List<NetworkStackChannelConfiguration> mChannels = new List<NetworkStackChannelConfiguration>();

        /// <summary>
        /// Network stack configuration.
        /// </summary>
        private NetworkStackConfiguration mStackConfig = null;

        /// <summary>
        /// Network stack dialog.
        /// </summary>
        private NetworkStackDialog mStackDialog = null;

        /// <summary>
        /// Designer components container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// VLAN group.
        /// </summary>
        private Vector.Common.Forms.TitledGroup mVlanGroup;

        /// <summary>
        /// Add VLAN button.
        /// </summary>
        private System.Windows.Forms.Button mAddVlanButton;

        /// <summary>
        /// Remove VLAN button.
        /// </summary>
        private System.Windows.Forms.Button mRemoveVlanButton;

        /// <summary>
        /// VLAN grid.
        /// </summary>
        private DevExpress.XtraGrid.GridControl VlanGrid;

        /// <summary>
        /// VLAN grid-view.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView mVlanGridView;

        /// <summary>
        /// Channel column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn VlanChannel;

        /// <summary>
        /// VLAN name column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn VlanName;

        /// <summary>
        /// VLAN id column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn VlanId;

        /// <summary>
        /// VLAN priority column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn VlanPriority;

        /// <summary>
        /// CANwin stack group.
        /// </summary>
        private Vector.Common.Forms.TitledGroup mCANwinStackGroup;

        /// <summary>
        /// CANwin stack label.
        /// </summary>
        private System.Windows.Forms.Label mCANwinStackLabel;

        /// <summary>
        /// Windows stack group.
        /// </summary>
        private Vector.Common.Forms.TitledGroup mWindowsStackGroup;

        /// <summary>
        /// Windows stack info label.
        /// </summary>
        private System.Windows.Forms.Label mWindowsStackInfoLabel;

        /// <summary>
        /// VLAN id editor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit VlanIdTextEditor;

        /// <summary>
        /// VLAN priority editor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit VlanPrioTextEditor;

        /// <summary>
        /// Info provider.
        /// </summary>
        private System.Windows.Forms.ErrorProvider mInfoProvider;

        /// <summary>
        /// Initializes a new instance of the VlanSettingsPage class.
        /// </summary>
        public VlanSettingsPage()
        {
            InitializeComponent();
            // Binds the empty list at construction so the grid has a source before any data is
            // loaded.
            VlanGrid.DataSource = mVlans;
        }

        /// <summary>
        /// Store configuration data in user-interface.
        /// </summary>
        /// <param name="stackConfig">Network stack configuration.</param>
        /// <param name="dialog">Network stack dialog.</param>
        public void ReloadData(NetworkStackConfiguration stackConfig, NetworkStackDialog dialog)
        {
            mStackConfig = stackConfig;
            // The grid list holds the same VLAN objects as the channels' own lists, not copies, so
            // any cell the grid commits changes the channel's VLAN directly.
            UpdateVlanList(stackConfig);
            mChannels = stackConfig.Channels;
            mStackDialog = dialog;
            // Binds again after the list has been refilled, so the grid shows the newly loaded
            // rows.
            VlanGrid.DataSource = mVlans;
            // The VLAN editor appears only when the stack type and the selected stack agree,
            // either both node or both CANwin. A Windows selection shows only the Windows info
            // group. A node stack with a CANwin selection shows only the CANwin group.
            mVlanGroup.Visible = (((stackConfig.StackType == StackType.NodeNetworkStack) && (stackConfig.StackSelection == StackSelection.NodeNetworkStack)) ||
                                  ((stackConfig.StackType == StackType.CANwinNetworkStack) && (stackConfig.StackSelection == StackSelection.CANwinNetworkStack)));
            mWindowsStackGroup.Visible = (stackConfig.StackSelection == StackSelection.WindowsNetworkStack);
            mCANwinStackGroup.Visible = ((stackConfig.StackType == StackType.NodeNetworkStack) && (stackConfig.StackSelection == StackSelection.CANwinNetworkStack));
            // Runs last, because it reads mChannels and the grid selection, and both are only
            // current after the assignments above.
            UpdateControls();
        }

        /// <summary>
        /// Update VLAN list.
        /// </summary>
        /// <param name="stackConfig">Network stack configuration</param>
        private void UpdateVlanList(NetworkStackConfiguration stackConfig)
        {
            // Rebuilds the list from scratch on each reload so VLANs from an earlier configuration
            // do not stay. The loops keep channel order and then each channel's VLAN order, and a
            // channel with no VLANs adds nothing.
            mVlans.Clear();
            foreach (NetworkStackChannelConfiguration channel in stackConfig.Channels)
            {
                foreach (VlanConfiguration vlanConfig in channel.Vlans)
                {
                    mVlans.Add(vlanConfig);
                }
            }
        }

        /// <summary>
        /// Store configuration data.
        /// </summary>
        /// <param name="configuration">Network stack configuration.</param>
        /// <returns>True after storing data successfully, false otherwise.</returns>
        public bool StoreData(NetworkStackConfiguration configuration)
        {
            // Child validation must pass first; if a grid editor still holds a rejected value, the
            // method returns false before any id is checked.
            if (ValidateChildren() && Validate())
            {
                // check for dublicated VLAN ids
                foreach (NetworkStackChannelConfiguration channel in mChannels)
                {
                    foreach (VlanConfiguration vlanConfig in channel.Vlans)
                    {
                        // This checks every VLAN of every channel. The first VLAN whose id is not
                        // unique stops the loop after one message. Nothing is copied into the
                        // configuration here, because grid edits already sit in the shared VLAN
                        // objects.
                        if (!vlanConfig.IsVlanIdUnique())
                        {
                            MessageBox.Show(JaldaNex.IP.Properties.Resources.InvalidDialogInput);
                            return false;
                        }
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Control validating event handler.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="cancelArg">Event data.</param>
        [SuppressMessage("StyleCop", "SA1310", Justification = "Event handler signature.")]
        private void ControlValidating(object sender, CancelEventArgs cancelArg)
        {
            // cancel validation
            cancelArg.Cancel = true;
        }

        /// <summary>
        /// Add VLAN logical link event handler.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("StyleCop", "SA1310", Justification = "Event handler signature.")]
        private void OnAddVlan(object sender, System.EventArgs e)
        {
            // The dialog gets the channel list, so the new VLAN can belong to any channel on this
            // page; its ParentChannel is set by the dialog.
            AddVlanDialog vlanDialog = new AddVlanDialog(mChannels);
            if (vlanDialog.ShowDialog(ParentForm) == DialogResult.OK)
            {
                // The VLAN must go into both lists, because the grid list and the channel's list
                // are separate collections. Adding it only to the grid would show a VLAN that the
                // configuration does not hold.
                mVlans.Add(vlanDialog.Vlan);
                vlanDialog.Vlan.ParentChannel.Vlans.Add(vlanDialog.Vlan);
                if (mStackDialog != null)
                {
                    // Without a parent dialog the VLAN is still added to the page and the channel;
                    // only the notification is skipped.
                    mStackDialog.AddVlan(mStackConfig, vlanDialog.Vlan);
                }
            }
        }

        /// <summary>
        /// Remove VLAN logical link event handler.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("StyleCop", "SA1310", Justification = "Event handler signature.")]
        private void OnRemoveVlan(object sender, System.EventArgs e)
        {
            // Rows are collected before anything is removed, because each removal shifts the
            // rows the selected row handles point to. The remove button does not
            // cause validation, so this runs even while the grid editor holds an invalid value.
            List<VlanConfiguration> selectedSegments = new List<VlanConfiguration>();

            // Keeps the first selected handle, group rows included, so a row near the removed ones
            // can be selected afterwards.
            int selectedRow = -1;
            foreach (int row in mVlanGridView.GetSelectedRows())
            {
                if (selectedRow == -1)
                {
                    selectedRow = row;
                }
                // Negative handles are group rows, because the grid groups by channel, and they
                // have no VLAN. A row handle counts rows in the grouped order, not in mVlans, so
                // the row's VLAN is taken from the view.
                if (row >= 0)
                {
                    selectedSegments.Add((VlanConfiguration)mVlanGridView.GetRow(row));
                }
            }

            foreach (VlanConfiguration vlanConfig in selectedSegments)
            {
                // VLANs from the database are skipped quietly while the other selected VLANs are
                // still removed; UpdateControls disables the button when such a VLAN is selected,
                // so this covers a remove started anyway.
                if (!vlanConfig.ConfiguredByDatabase)
                {
                    // Removal from the channel and from the grid list must go together, for the
                    // same reason as on adding.
                    vlanConfig.ParentChannel.Vlans.Remove(vlanConfig);
                    mVlans.Remove(vlanConfig);
                    if (mStackDialog != null)
                    {
                        mStackDialog.RemoveVlan(mStackConfig, vlanConfig);
                    }
                }
            }

            // After removal, the first handle points to the row that has moved into the removed
            // row's place. If the list grew shorter than that handle, SelectRow gets a handle past
            // the end.
            if (selectedRow > -1)
            {
                // select row of removed VLAN
                mVlanGridView.SelectRow(selectedRow);
            }
        }

        /// <summary>
        /// Update grid-view controls when selection changed event handler.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("StyleCop", "SA1310", Justification = "Event handler signature.")]
        private void mVlanGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Selection and focus changes both recompute the button states, since either one can
            // change which rows count as selected.
            UpdateControls();
        }

        /// <summary>
        /// Update grid-view controls when row has changed event handler.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("StyleCop", "SA1310", Justification = "Event handler signature.")]
        private void mVlanGridView_FocusedRowChangedEventHandler(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Validate VLAN editor event handler.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("StyleCop", "SA1310", Justification = "Event handler signature.")]
        private void mVlanGridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            GridView view = sender as GridView;
            // The row under validation is taken from the first selected handle. The uniqueness
            // check below uses that VLAN's channel and excludes the VLAN itself.
            VlanConfiguration config = view.GetRow(view.GetSelectedRows()[0]) as VlanConfiguration;

            // Only the id and priority columns are checked. The name column cannot be edited, and
            // the channel column has no check.
            if (VlanId == mVlanGridView.FocusedColumn)
            {
                try
                {
                    string strValue = e.Value.ToString();
                    int intValue = 0;

                    // Three spellings are accepted: "0x64" parses as hex, giving 100, "64h" loses
                    // its trailing h and parses as hex, giving 100, and "100" parses as decimal.
                    // Any other text, such as "64H" or "0X64", goes to the decimal parse, throws,
                    // and ends in the catch with the id error.
                    if (strValue.StartsWith("0x"))
                    {
                        intValue = Convert.ToInt32(strValue, 16);
                    }
                    else if (strValue.EndsWith("h"))
                    {
                        strValue = strValue.TrimEnd(new char[] { 'h' });
                        intValue = Convert.ToInt32(strValue, 16);
                    }
                    else
                    {
                        intValue = Convert.ToInt32(strValue, 10);
                    }

                    // The committed value is always the decimal text, so "0x64" is stored as
                    // "100".
                    e.Value = intValue.ToString();

                    // 1 to 4094 is accepted; 0 and 4095 are refused. On refusal the open editor is
                    // also rewritten in decimal, so the user sees the parsed number, for example
                    // "0xFFF" becomes "4095".
                    if ((intValue < 1) || (intValue > 4094))
                    {
                        e.Valid = false;
                        ((TextEdit)view.ActiveEditor).Text = intValue.ToString();
                        e.ErrorText = JaldaNex.IP.Properties.Resources.VlanIdError;
                    }

                    // check uniqueness of VLAN id
                    foreach (VlanConfiguration vlan in config.ParentChannel.Vlans)
                    {
                        // Ids only need to be unique inside one channel; two channels may use the
                        // same id. If the value is both out of range and already used, the
                        // "already assigned" text replaces the range error.
                        if ((config != vlan) && (vlan.Identifier == intValue))
                        {
                            e.Valid = false;
                            e.ErrorText = JaldaNex.IP.Properties.Resources.VlanAlreadyAssigned;
                        }
                    }
                }
                catch (Exception)
                {
                    e.Valid = false;
                    e.ErrorText = JaldaNex.IP.Properties.Resources.VlanIdError;
                }
            }
            else if (VlanPriority == mVlanGridView.FocusedColumn)
            {
                try
                {
                    // Priority must be 0 to 7. The editor allows one character, so "8" and "9"
                    // reach the range check, and a non-digit makes the conversion throw, which
                    // ends in the catch with the same error.
                    int value = Convert.ToInt32(e.Value);
                    if ((value < 0) || (value > 7))
                    {
                        e.Valid = false;
                        e.ErrorText = JaldaNex.IP.Properties.Resources.VlanPrioError;
                    }
                }
                catch (Exception)
                {
                    e.Valid = false;
                    e.ErrorText = JaldaNex.IP.Properties.Resources.VlanPrioError;
                }
            }
        }

        /// <summary>
        /// Grid-view cell value changed event handler.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("StyleCop", "SA1310", Justification = "Event handler signature.")]
        private void mVlanGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // refresh UI to update VLAN interface
            if (mStackDialog != null)
            {
                // Runs after every committed cell change, and only when this page has a parent
                // dialog.
                NetworkStackDialog.UpdateView();
            }
        }

        /// <summary>
        /// User tries to show the editor.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("StyleCop", "SA1310", Justification = "Event handler signature.")]
        private void mVlanGridView_ShowEditor(object sender, CancelEventArgs e)
        {
            // check for vaild index
            if (mVlanGridView.FocusedRowHandle >= 0)
            {
                // A negative handle is a channel group row, which has no VLAN and is left alone.
                // For a data row, editing is refused when the VLAN comes from the database.
                if (((VlanConfiguration)mVlanGridView.GetRow(mVlanGridView.FocusedRowHandle)).ConfiguredByDatabase)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Grid-view row style event handler.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("StyleCop", "SA1310", Justification = "Event handler signature.")]
        private void mVlanGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // The check on the handle keeps group rows out of the cast, and those rows are painted
            // black. Any exception thrown during the lookup is ignored, and the cell keeps its
            // current appearance.
            try
            {
                // set drawing mode to gray if VLAN is configured by database
                if ((e.RowHandle >= 0) && ((VlanConfiguration)mVlanGridView.GetRow(e.RowHandle)).ConfiguredByDatabase)
                {
                    e.Appearance.ForeColor = Color.Gray;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Black;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Update controls.
        /// </summary>
        private void UpdateControls()
        {
            // remove button is only valid if at least one VLAN is selected and not configured by database
            bool removeButtonEnabled = mVlanGridView.SelectedRowsCount > 0;
            // Group rows count in SelectedRowsCount but are skipped here. A single selected
            // database VLAN is enough to disable removal for the whole selection.
            foreach (int row in mVlanGridView.GetSelectedRows())
            {
                if ((row >= 0) && (((VlanConfiguration)mVlanGridView.GetRow(row)).ConfiguredByDatabase))
                {
                    removeButtonEnabled = false;
                }
            }

            mRemoveVlanButton.Enabled = removeButtonEnabled;

            bool addButtonEnabled = false;
            bool atLeastOneConfiguredByDatabase = false;

            // Add is enabled if at least one channel is not configured by the database, since a
            // new VLAN needs a channel that can take it. With no channels at all, add stays
            // disabled and no info icon appears.
            foreach (NetworkStackChannelConfiguration channel in mChannels)
            {
                if (!channel.ConfiguredByDatabase)
                {
                    addButtonEnabled = true;
                }
                else
                {
                    atLeastOneConfiguredByDatabase = true;
                }
            }

            mAddVlanButton.Enabled = addButtonEnabled;

            if (atLeastOneConfiguredByDatabase)
            {
                // The error provider is used as an info marker: an icon to the left of the VLAN
                // group carries the note that database-configured VLANs exist. Setting an empty
                // string at 477 removes the icon.
                mInfoProvider.SetIconAlignment(mVlanGroup.Group, ErrorIconAlignment.MiddleLeft);
                mInfoProvider.SetError(mVlanGroup.Group, JaldaNex.IP.Properties.Resources.AtLeastOneVlanConfiguredByDatabase);
            }
            else
            {
                mInfoProvider.SetError(mVlanGroup.Group, string.Empty);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed, false otherwise.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the info provider created with it, so disposing the container
            // disposes the provider. The grid and the other controls are child controls, and the
            // base class disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs on both the disposing and the finalizer path, after this class's own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VlanSettingsPage));
            this.mVlanGroup = new Vector.Common.Forms.TitledGroup();
            this.VlanGrid = new DevExpress.XtraGrid.GridControl();
            this.mVlanGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.VlanChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VlanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VlanId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VlanIdTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.VlanPriority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VlanPrioTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mRemoveVlanButton = new System.Windows.Forms.Button();
            this.mAddVlanButton = new System.Windows.Forms.Button();
            this.mCANwinStackGroup = new Vector.Common.Forms.TitledGroup();
            this.mCANwinStackLabel = new System.Windows.Forms.Label();
            this.mWindowsStackGroup = new Vector.Common.Forms.TitledGroup();
            this.mWindowsStackInfoLabel = new System.Windows.Forms.Label();
            this.mInfoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mVlanGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.VlanGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.mVlanGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.VlanIdTextEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.VlanPrioTextEditor).BeginInit();
            this.mCANwinStackGroup.SuspendLayout();
            this.mWindowsStackGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.mInfoProvider).BeginInit();
            this.SuspendLayout();

            // mVlanGroup
            this.mVlanGroup.AllowDrop = true;
            this.mVlanGroup.AutoSizeGroup = true;
            this.mVlanGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mVlanGroup.Controls.Add(this.VlanGrid);
            this.mVlanGroup.Controls.Add(this.mRemoveVlanButton);
            this.mVlanGroup.Controls.Add(this.mAddVlanButton);
            resources.ApplyResources(this.mVlanGroup, "mVlanGroup");
            this.mVlanGroup.Image = null;
            this.mVlanGroup.Name = "mVlanGroup";

            // VlanGrid
            resources.ApplyResources(this.VlanGrid, "VlanGrid");
            this.VlanGrid.MainView = this.mVlanGridView;
            this.VlanGrid.Name = "VlanGrid";
            this.VlanGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.VlanIdTextEditor, this.VlanPrioTextEditor });
            this.VlanGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.mVlanGridView });

            // mVlanGridView
            this.mVlanGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.VlanChannel, this.VlanName, this.VlanId, this.VlanPriority });
            this.mVlanGridView.GridControl = this.VlanGrid;
            this.mVlanGridView.GroupCount = 1;
            this.mVlanGridView.Name = "mVlanGridView";
            this.mVlanGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.mVlanGridView.OptionsDetail.EnableMasterViewMode = false;
            this.mVlanGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.mVlanGridView.OptionsNavigation.UseTabKey = false;
            this.mVlanGridView.OptionsView.ShowGroupPanel = false;
            this.mVlanGridView.OptionsView.ShowIndicator = false;
            this.mVlanGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.VlanChannel, DevExpress.Data.ColumnSortOrder.Ascending) });
            this.mVlanGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.mVlanGridView_RowCellStyle);
            this.mVlanGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.mVlanGridView_SelectionChanged);
            this.mVlanGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mVlanGridView_ShowEditor);
            this.mVlanGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mVlanGridView_FocusedRowChangedEventHandler);
            this.mVlanGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mVlanGridView_CellValueChanged);
            this.mVlanGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.mVlanGridView_ValidatingEditor);

            // VlanChannel
            resources.ApplyResources(this.VlanChannel, "VlanChannel");
            this.VlanChannel.FieldName = "ParentChannel.Name";
            this.VlanChannel.Name = "VlanChannel";

            // VlanName
            resources.ApplyResources(this.VlanName, "VlanName");
            this.VlanName.FieldName = "VlanName";
            this.VlanName.Name = "VlanName";
            this.VlanName.OptionsColumn.AllowEdit = false;
            this.VlanName.OptionsColumn.AllowFocus = false;

            // VlanId
            resources.ApplyResources(this.VlanId, "VlanId");
            this.VlanId.ColumnEdit = this.VlanIdTextEditor;
            this.VlanId.FieldName = "Identifier";
            this.VlanId.Name = "VlanId";

            // VlanIdTextEditor
            resources.ApplyResources(this.VlanIdTextEditor, "VlanIdTextEditor");
            this.VlanIdTextEditor.MaxLength = 5;
            this.VlanIdTextEditor.Name = "VlanIdTextEditor";

            // VlanPriority
            resources.ApplyResources(this.VlanPriority, "VlanPriority");
            this.VlanPriority.ColumnEdit = this.VlanPrioTextEditor;
            this.VlanPriority.FieldName = "Priority";
            this.VlanPriority.Name = "VlanPriority";

            // VlanPrioTextEditor
            resources.ApplyResources(this.VlanPrioTextEditor, "VlanPrioTextEditor");
            this.VlanPrioTextEditor.EditFormat.FormatType = FormatType.Numeric;
            this.VlanPrioTextEditor.MaxLength = 1;
            this.VlanPrioTextEditor.Name = "VlanPrioTextEditor";

            // mRemoveVlanButton
            resources.ApplyResources(this.mRemoveVlanButton, "mRemoveVlanButton");
            this.mRemoveVlanButton.CausesValidation = false;
            this.mRemoveVlanButton.Name = "mRemoveVlanButton";
            this.mRemoveVlanButton.UseVisualStyleBackColor = true;
            this.mRemoveVlanButton.Click += new System.EventHandler(this.OnRemoveVlan);

            // mAddVlanButton
            resources.ApplyResources(this.mAddVlanButton, "mAddVlanButton");
            this.mAddVlanButton.Name = "mAddVlanButton";
            this.mAddVlanButton.UseVisualStyleBackColor = true;
            this.mAddVlanButton.Click += new System.EventHandler(this.OnAddVlan);

            // mCANwinStackGroup
            this.mCANwinStackGroup.AllowDrop = true;
            this.mCANwinStackGroup.AutoSizeGroup = true;
            this.mCANwinStackGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mCANwinStackGroup.Controls.Add(this.mCANwinStackLabel);
            resources.ApplyResources(this.mCANwinStackGroup, "mCANwinStackGroup");
            this.mCANwinStackGroup.Image = null;
            this.mCANwinStackGroup.Name = "mCANwinStackGroup";

            // mCANwinStackLabel
            resources.ApplyResources(this.mCANwinStackLabel, "mCANwinStackLabel");
            this.mCANwinStackLabel.Name = "mCANwinStackLabel";

            // mWindowsStackGroup
            this.mWindowsStackGroup.AllowDrop = true;
            this.mWindowsStackGroup.AutoSizeGroup = true;
            this.mWindowsStackGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mWindowsStackGroup.Controls.Add(this.mWindowsStackInfoLabel);
            resources.ApplyResources(this.mWindowsStackGroup, "mWindowsStackGroup");
            this.mWindowsStackGroup.Image = null;
            this.mWindowsStackGroup.Name = "mWindowsStackGroup";

            // mWindowsStackInfoLabel
            resources.ApplyResources(this.mWindowsStackInfoLabel, "mWindowsStackInfoLabel");
            this.mWindowsStackInfoLabel.Name = "mWindowsStackInfoLabel";

            // mInfoProvider
            this.mInfoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mInfoProvider.ContainerControl = this;
            resources.ApplyResources(this.mInfoProvider, "mInfoProvider");

            // VlanSettingsPage
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mCANwinStackGroup);
            this.Controls.Add(this.mWindowsStackGroup);
            this.Controls.Add(this.mVlanGroup);
            this.Name = "VlanSettingsPage";
            this.mVlanGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.VlanGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.mVlanGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.VlanIdTextEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.VlanPrioTextEditor).EndInit();
            this.mCANwinStackGroup.ResumeLayout(false);
            this.mWindowsStackGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.mInfoProvider).EndInit();
            this.ResumeLayout(false);
        }
    }
}
