/*
 * Hosts a DevExpress property grid that displays and edits an Ethernet device presenter, and
 * styles and guards its rows. The constructor builds the grid through InitializeComponent and
 * creates a true/false combo editor. SetPresenter then registers per-type editors taken from the
 * presenter, binds the presenter as the grid's SelectedObject and subscribes to its
 * RefreshRequired event, which redraws the control. While drawing, value cells are greyed during
 * measurement start and greyed or reddened by field name and device validity, and the Database and
 * SeedAndKey paths are shortened to the value column width. ShowingEditor blocks editing of fixed
 * fields and picks each row's editor from its value, and Dispose unhooks and disposes the grid,
 * the combo box and the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;
using DevExpress.XtraVerticalGrid.Events;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
    /// <summary>
    /// The presenter passed to the constructor belongs to this control from then on, because
    /// Dispose unsubscribes from it and disposes it.
    /// </summary>
    internal class VPropertyGridEthernet : UserControl
    {
        /// <summary>
        /// Shared true/false editor. It serves as the grid's default editor for bool properties and
        /// as the row editor that ShowingEditor assigns to focused bool rows.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mDefaultBoolComboBox;
        private VPropertyGridPresenterEthernet mPresenter = null;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraVerticalGrid.PropertyGridControl mPropertyGrid;

        public VPropertyGridEthernet(VPropertyGridPresenterEthernet presenter)
        {
            // Creates mPropertyGrid, which every later step in the constructor dereferences.
            InitializeComponent();

            // Set the presenter before setting anchors because it calculates the size of the editor.
            mPresenter = presenter;
            Dock = DockStyle.Fill;

            // Generate the bool data type editor
            mDefaultBoolComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            // Text entry is disabled, so the only values the cell can take are the two items added
            // below.
            mDefaultBoolComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            mDefaultBoolComboBox.Items.Add(true);
            mDefaultBoolComboBox.Items.Add(false);
            // Selecting an item closes the editor at once; see the handler for the reason.
            mDefaultBoolComboBox.SelectedIndexChanged += mDefaultBoolComboBox_SelectedIndexChanged;

            mPropertyGrid.LookAndFeel.UseWindowsXPTheme = true;
            mPropertyGrid.OptionsBehavior.ResizeHeaderPanel = true;
            mPropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
            mPropertyGrid.OptionsBehavior.ResizeRowValues = false;
            // Read-only rows keep the normal text colour, so greying comes only from the custom
            // draw handlers below.
            mPropertyGrid.Appearance.ReadOnlyRow.ForeColor = System.Drawing.SystemColors.WindowText;
            mPropertyGrid.Appearance.ReadOnlyRecordValue.ForeColor = System.Drawing.SystemColors.WindowText;
            mPropertyGrid.CustomDrawRowValueCell += mPropertyGrid_CustomDrawRowValueCell;
            mPropertyGrid.ShowingEditor += mPropertyGrid_ShowingEditor;

            // Runs last on purpose. It registers mDefaultBoolComboBox, which is created above, and
            // it reads editors and subscribes to events through mPresenter, which is assigned
            // above.
            SetPresenter(presenter);
        }

        protected override void Dispose(bool disposing)
        {
            // Event handlers are removed before each object is disposed, so no callback reaches
            // this control during teardown. Each field is then nulled, so a second call skips it.
            if (disposing)
            {
                if (mPropertyGrid != null)
                {
                    mPropertyGrid.CustomDrawRowValueCell -= mPropertyGrid_CustomDrawRowValueCell;
                    mPropertyGrid.ShowingEditor -= mPropertyGrid_ShowingEditor;
                    mPropertyGrid.Dispose();
                    mPropertyGrid = null;
                }

                if (mDefaultBoolComboBox != null)
                {
                    mDefaultBoolComboBox.SelectedIndexChanged -= mDefaultBoolComboBox_SelectedIndexChanged;
                    mDefaultBoolComboBox.Dispose();
                    mDefaultBoolComboBox = null;
                }

                if (mPresenter != null)
                {
                    mPresenter.RefreshRequired -= mPresenter_RefreshRequired;
                    mPresenter.Dispose();
                    mPresenter = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public DevExpress.XtraVerticalGrid.PropertyGridControl PropertyGridControl
        {
            get { return mPropertyGrid; }
        }
        /// <summary>
        /// Exposes the Ethernet presenter through its base type.
        /// </summary>
        public VPropertyGridPresenter Presenter
        {
            get { return mPresenter; }
        }

        /// <summary>
        /// Sets each value cell's colour and text as the grid paints it. Later assignments override
        /// earlier ones: for an invalid device with no Ethernet channels, the Stack value is first
        /// set grey and then drawn red.
        /// </summary>
        private void mPropertyGrid_CustomDrawRowValueCell(object sender, CustomDrawRowValueCellEventArgs e)
        {
            // While a measurement is starting, every value is greyed and the method returns, so
            // validity colouring and path shortening are skipped for that paint.
            if(VXcpConfigurator.IsMeasurementStarting)
            {
                e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
                return;
            }

            if (e.Row.Properties.FieldName == "Stack" && !VCallbackProvider.Instance.HasEthernetChannels())
            {
                // gray out when there are no ethernet Channels, because that's restricted for this property
                e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            }

            // Evaluated for every value cell painted, so IsDeviceValid runs once per cell drawn.
            if (!mPresenter.IsDeviceValid())
            {
                if (e.Row.Properties.FieldName == "HostName")
                {
                    // color red when the device is invalid
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
                else if (e.Row.Properties.FieldName == "Port")
                {
                    // color red when the device is invalid
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
                else if (e.Row.Properties.FieldName == "Stack")
                {
                    // color red when the device is invalid
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
            }

            // resolve the path of the database value, that should be shown in the Database row
            // the resolved path will be set to the databaseRowCell.Value.text property
            if (e.Row.Properties.FieldName == "Database")
            {
                // The width comes from the ValuesRect of the first EditorRowViewInfo in
                // RowsViewInfo, not from the row being drawn. If no such view info exists,
                // CellText stays unchanged and the unshortened text is shown.
                int valueTextWidth = 0;
                DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo firstRow = null;

                if (mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
                {
                    // resolve the width of the value cell and the firstRow on the first child-level
                    foreach (object currentRow in mPropertyGrid.ViewInfo.RowsViewInfo)
                    {
                        if (currentRow is DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)
                        {
                            firstRow = (DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)currentRow;

                            if (firstRow != null)
                            {
                                valueTextWidth = firstRow.ValuesRect.Width;
                                // The presenter's ToString text, the control's Font and the
                                // resolved width go to GetShortenedPath, so the path is cut down
                                // to fit the value cell at that font.
                                e.CellText = Vector.Common.PathUtil.GetShortenedPath(mPresenter.Database.ToString(), Font, valueTextWidth, false, 30);
                                break;
                            }
                        }
                    }
                }
            }
            // resolve the path of the seed and key value, that should be shown in the SeedAndKey row
            else if (e.Row.Properties.FieldName == "SeedAndKey")
            {
                // Same width lookup as the Database branch, applied to the seed-and-key
                // presenter's text.
                int valueTextWidth = 0;
                DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo firstRow = null;

                if (mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
                {
                    // resolve the width of the value cell and the firstRow on the first child-level
                    foreach (object currentRow in mPropertyGrid.ViewInfo.RowsViewInfo)
                    {
                        if (currentRow is DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)
                        {
                            firstRow = (DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)currentRow;

                            if (firstRow != null)
                            {
                                valueTextWidth = firstRow.ValuesRect.Width;
                                e.CellText = Vector.Common.PathUtil.GetShortenedPath(mPresenter.SeedAndKey.ToString(), Font, valueTextWidth, false, 30);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wired in InitializeComponent. It applies the same Stack greying to the header cell as
        /// the value draw handler applies to the value cell, so both parts of the row match.
        /// </summary>
        private void mPropertyGrid_CustomDrawRowHeaderCell(object sender, CustomDrawRowHeaderCellEventArgs e)
        {
            if (e.Row.Properties.FieldName == "Stack" && !VCallbackProvider.Instance.HasEthernetChannels())
            {
                // gray out when there are no ethernet Channels, because that's restricted for this property
                e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            }
        }

        private void mDefaultBoolComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Close the combobox editor on selection because mPropertyGrid.ValueEditorBehavior.Immediate 
            // is causing the grid to lose focus on checkstate change -- which causes closing of the editor.
            mPropertyGrid.CloseEditor();
        }

        /// <summary>
        /// Also runs whenever the presenter raises RefreshRequired. It redraws the user control
        /// first and then the grid.
        /// </summary>
        public override void Refresh()
        {
            // Refresh the whole view -- including item list.
            base.Refresh();

            // Refresh the grid.
            mPropertyGrid.Refresh();
        }

        /// <summary>
        /// Restores default values one or two levels below each top-level row. Children of
        /// top-level rows are reset directly, and children of nested category rows one level
        /// further down; rows deeper than that are not visited.
        /// </summary>
        public void Reset()
        {
            foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow catRow in mPropertyGrid.Rows)
            {
                foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow row in catRow.ChildRows)
                {
                    if (row is DevExpress.XtraVerticalGrid.Rows.CategoryRow)
                    {
                        // due to the folding rows, it's necessary to browse on second childes level for choose the element
                        foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow row2 in row.ChildRows)
                        {
                            object tempInstanceObject1 = null;
                            PropertyDescriptor tempPropertyDescriptor1 = mPropertyGrid.GetPropertyDescriptor(row2, out tempInstanceObject1);
                            // Rows without a property descriptor or instance are skipped.
                            // Properties whose CanResetValue returns false keep their current
                            // value.
                            if (tempPropertyDescriptor1 != null && tempInstanceObject1 != null)
                            {
                                if (tempPropertyDescriptor1.CanResetValue(tempInstanceObject1))
                                {
                                    tempPropertyDescriptor1.ResetValue(tempInstanceObject1);
                                }
                            }
                        }
                    }
                    else
                    {
                        object tempInstanceObject2 = null;
                        PropertyDescriptor tempPropertyDescriptor2 = mPropertyGrid.GetPropertyDescriptor(row, out tempInstanceObject2);
                        if (tempPropertyDescriptor2 != null && tempInstanceObject2 != null)
                        {
                            if (tempPropertyDescriptor2.CanResetValue(tempInstanceObject2))
                            {
                                tempPropertyDescriptor2.ResetValue(tempInstanceObject2);
                            }
                        }
                    }
                }
            }

            // Redraws once after all resets, so the grid shows the restored values.
            Refresh();
        }

        private void SetPresenter(VPropertyGridPresenterEthernet presenter)
        {
            // Cleared first so the map holds only the entries added below.
            mPropertyGrid.DefaultEditors.Clear();
            // Each entry maps a property type to the editor the grid uses for properties of that
            // type. Apart from the bool editor, every editor comes from the matching sub-presenter
            // of the presenter.
            mPropertyGrid.DefaultEditors.Add(typeof(bool), mDefaultBoolComboBox);
            mPropertyGrid.DefaultEditors.Add(typeof(VParameterListPresenter), presenter.ParameterList.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VEthernetStackPresenter), presenter.Stack.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VTimestampSettingsPresenter), presenter.UseDAQTimestampOfECU.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VDatabasePresenter), presenter.Database.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VSeedAndKeyDAQPresenter), presenter.SeedAndKey.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VConnectionAttemptsPresenter), presenter.ConnectionAttempts.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VDaqTimeoutPresenter), presenter.DAQTimeout.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VRamPageSwitchingPresenter), presenter.RAMPageSwitching.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VPartialIdentifiersPresenter), presenter.UsePartialIdentifiers.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VOptionalCommandsPresenter), mPresenter.OptionalCommands.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VAutoConnectPresenter), mPresenter.AutoConnect.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VDaqConfigurationPresenter), mPresenter.DaqConfiguration.Editor);

            // Binding the presenter makes the grid build its rows from the presenter's properties,
            // using the editors registered above.
            mPropertyGrid.SelectedObject = presenter;

            // Handle refresh requests.
            mPresenter.RefreshRequired += mPresenter_RefreshRequired;
        }

        private void mPresenter_RefreshRequired()
        {
            Refresh();
        }

        /// <summary>
        /// Each field-name check only sets Cancel and does not return, so several checks can apply.
        /// The editor assignment at the end runs whether or not the editor was cancelled.
        /// </summary>
        private void mPropertyGrid_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Matches the greying in the value draw handler: no row can be edited while a
            // measurement is starting.
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                e.Cancel = true;
                return;
            }

            // Do not open editor if stack row is selected and no ethernet channel loaded
            if (mPropertyGrid.FocusedRow.Properties.FieldName == "Stack" && !VCallbackProvider.Instance.HasEthernetChannels())
            {
                e.Cancel = true;
            }

            // Protocol, TransportInstanceName, TransportLayer and HostType are display-only here,
            // and their editors are always cancelled.
            if (mPropertyGrid.FocusedRow.Properties.FieldName == "Protocol")
            {
                e.Cancel = true;
            }

            if (mPropertyGrid.FocusedRow.Properties.FieldName == "TransportInstanceName")
            {
                e.Cancel = true;
            }
            if (mPropertyGrid.FocusedRow.Properties.FieldName == "TransportLayer")
            {
                e.Cancel = true;
            }
            if (mPropertyGrid.FocusedRow.Properties.FieldName == "HostType")
            {
                e.Cancel = true;
            }

            // Bool values get the shared combo box. Other values get the editor they supply
            // through IEditorHolder, and values without one keep their current RowEdit.
            if (mPropertyGrid.FocusedRow.Properties.Value is bool)
            {
                mPropertyGrid.FocusedRow.Properties.RowEdit = mDefaultBoolComboBox;
            }
            else
            {
                IEditorHolder editorHolder = mPropertyGrid.FocusedRow.Properties.Value as IEditorHolder;
                if (null != editorHolder && null != editorHolder.Editor)
                {
                    mPropertyGrid.FocusedRow.Properties.RowEdit = editorHolder.Editor;
                }
            }
        }

        /// <summary>
        /// Rows have a fixed height of 20, because minimum and maximum auto height are equal.
        /// NoSort leaves rows unsorted, and the header draw handler is attached here rather than in
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPropertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.mPropertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // mPropertyGrid
            // 
            this.mPropertyGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.mPropertyGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mPropertyGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mPropertyGrid.LookAndFeel.UseWindowsXPTheme = true;
            this.mPropertyGrid.Name = "mPropertyGrid";
            this.mPropertyGrid.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.mPropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
            this.mPropertyGrid.OptionsBehavior.ResizeRowValues = false;
            this.mPropertyGrid.OptionsView.MaxRowAutoHeight = 20;
            this.mPropertyGrid.OptionsView.MinRowAutoHeight = 20;
            this.mPropertyGrid.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowAlways;
            this.mPropertyGrid.Size = new System.Drawing.Size(150, 150);
            this.mPropertyGrid.TabIndex = 1;
            this.mPropertyGrid.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.TreeView;
            this.mPropertyGrid.CustomDrawRowHeaderCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventHandler(this.mPropertyGrid_CustomDrawRowHeaderCell);
            // 
            // VPropertyGridEthernet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPropertyGrid);
            this.Name = "VPropertyGridEthernet";
            ((System.ComponentModel.ISupportInitialize)(this.mPropertyGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
