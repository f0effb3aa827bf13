using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;
using ZenraRo.XCPConfigurator.Views.ResourceView.DataConsistencyView;
using ZenraRo.XCPConfigurator.Views.ResourceView.DataConsistencyView.ResourcePresenter;
using ZenraRo.XCPConfigurator.Views.ResourceView.DaqListView;
using ZenraRo.XCPConfigurator.Views.ResourceView.DaqListView.ResourcePresenter;
using ZenraRo.XCPConfigurator.Views.ResourceView.EventChannelView;
using ZenraRo.XCPConfigurator.Views.ResourceView.EventChannelView.ResourcePresenter;
using ZenraRo.XCPConfigurator.Views.ResourceView.MeasurementView;
using ZenraRo.XCPConfigurator.Views.ResourceView.MeasurementView.ResourcePresenter;
using ZenraRo.XCPConfigurator.Views.ResourceView.MeasurementVariablesView;
using ZenraRo.XCPConfigurator.Views.ResourceView.MeasurementVariablesView.ResourcePresenter;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
    /// <summary>
    ///   Control derives from UserControl, because we want to show a
    ///   PropertyGrid for configuration of a Device, that is only valid for LIN.
    /// </summary>
    internal class VPropertyGridLIN : UserControl
    {
        #region Attributes

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox
            mDefaultBoolComboBox = null;
        private VPropertyGridPresenterLIN mPresenter = null;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraVerticalGrid.PropertyGridControl mPropertyGrid;

        #endregion Attributes

        #region Construction / Destruction

        /// <summary>
        ///   Parameterized constructor of the VPropertyGridLIN. It uses the given
        ///   presenter, but also initializes a number of combo boxes which are
        ///   used as editors for some rows in the VPropertyGrid.
        /// </summary>
        /// <param name="presenter">The presenter to be used by the devexpress
        /// property grid.</param>
        public VPropertyGridLIN(VPropertyGridPresenterLIN presenter)
        {
            // this is needed fro the VS2010 Designer:
            InitializeComponent();

            mPresenter = presenter;

            Dock = DockStyle.Fill;

            mDefaultBoolComboBox = new RepositoryItemComboBox();
            // The hidden text box makes the combo box selection-only, so only the two bool items
            // can be entered.
            mDefaultBoolComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            mDefaultBoolComboBox.Items.Add(true);
            mDefaultBoolComboBox.Items.Add(false);
            mDefaultBoolComboBox.SelectedIndexChanged +=
                new EventHandler(mDefaultBoolComboBox_SelectedIndexChanged);

            // These settings repeat values from InitializeComponent and keep them if the designer
            // code is regenerated.
            mPropertyGrid.LookAndFeel.UseWindowsXPTheme = true;
            mPropertyGrid.OptionsBehavior.ResizeHeaderPanel = true;
            mPropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
            mPropertyGrid.OptionsBehavior.ResizeRowValues = false;

            // Read-only rows keep the normal text colour, so they do not look disabled. Grey is
            // reserved for the measurement-starting state set in the draw handler.
            mPropertyGrid.Appearance.ReadOnlyRow.ForeColor =
                SystemColors.WindowText;
            mPropertyGrid.Appearance.ReadOnlyRecordValue.ForeColor =
                SystemColors.WindowText;
            mPropertyGrid.CustomDrawRowValueCell +=
                new CustomDrawRowValueCellEventHandler(
                this.mPropertyGrid_CustomDrawRowValueCell);
            mPropertyGrid.ShowingEditor += mPropertyGrid_ShowingEditor;

            // SetPresenter must run after the bool combo box exists, because it registers that
            // combo box as the default bool editor.
            SetPresenter();
        }

        /// <summary>
        ///   Dispose method of the VPropertyGrid.LIN use. It deallocates the
        ///   local variables and releases the presenter.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mPropertyGrid != null)
                {
                    // Handlers are detached before disposal so that no grid or presenter event
                    // reaches this control after it is torn down.
                    mPropertyGrid.ShowingEditor -= mPropertyGrid_ShowingEditor;
                    mPropertyGrid.Dispose();
                    mPropertyGrid = null;
                }
                if (mDefaultBoolComboBox != null)
                {
                    mDefaultBoolComboBox.SelectedIndexChanged -=
                        new EventHandler(mDefaultBoolComboBox_SelectedIndexChanged);
                    mDefaultBoolComboBox.Dispose();
                    mDefaultBoolComboBox = null;
                }
                if (mPresenter != null)
                {
                    // The presenter is owned by this control and is disposed with it. Callers must
                    // not use Presenter after this control is disposed.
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

        #endregion Construction / Destruction

        #region Properties

        // ATTENTION! This property is called from VXcpConfigurator
        public PropertyGridControl PropertyGridControl
        {
            get
            {
                return mPropertyGrid;
            }
        }

        public VPropertyGridPresenter Presenter
        {
            get
            {
                return mPresenter;
            }
        }


        #endregion Properties

        #region   Event Handling

        /// <summary>
        /// This method is needed to set value appearance.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void mPropertyGrid_CustomDrawRowValueCell(object sender,
            CustomDrawRowValueCellEventArgs e)
        {
            /* according to the XCP-Configurator specification, the item which
             * allows to select the vector data base should be printed in red,
             * if it is unknown. The red color is also necessary, if the selected
             * network has no valid bus.
             */
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                // While a measurement is starting, every value is drawn greyed out and the red
                // validity marking below is skipped. This matches ShowingEditor, which refuses all
                // editing in the same state.
                e.Appearance.ForeColor = SystemColors.GrayText;
                return;
            }
            else
            {
                // Set text color to red if network row contains a protocol for which no DB for the selected network exists
                VNetworkPresenterItem nw = mPresenter.Network.GetSelectedNetwork();
                // Both checks colour only the Network row. The row is red if the selected network
                // has no valid bus, or if the presenter reports the whole device as invalid.
                // Either condition alone is enough. A null selected network skips only the first
                // check.
                if ((null != nw) && (!nw.Bus.Valid) && e.Row.Properties.FieldName == "Network")
                {
                    e.Appearance.ForeColor = Color.Red;
                }

                if ((!mPresenter.IsDeviceValid()) && (e.Row.Properties.FieldName == "Network"))
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }

            // Long paths are shortened to fit the value column, so the full path text never has to
            // fit the cell. The width is taken from the first editor row in the grid's view info
            // rather than from the row being drawn; this relies on all value cells sharing one
            // column width. With no rows laid out yet, the cell text is left unchanged.
            if (e.Row.Properties.FieldName == "Database")
            {
                // fix to shorten long file paths according to the vgrid
                // width
                int valueRectWidth = 0;
                EditorRowViewInfo editorRowInfo = null;

                if (mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
                {
                    // get widths
                    foreach (BaseRowViewInfo baseRowInfo in mPropertyGrid
                        .ViewInfo.RowsViewInfo)
                    {
                        if (baseRowInfo is EditorRowViewInfo)
                        {
                            editorRowInfo = (EditorRowViewInfo)baseRowInfo;
                            if (null != editorRowInfo)
                            {
                                valueRectWidth
                                    = editorRowInfo.ValuesRect.Width;
                                // The shortened text is derived from the presenter's current
                                // Database value rather than from e.CellText, so each redraw
                                // starts again from the full path. The last argument, 30, is
                                // passed through unchanged to the path helper.
                                e.CellText = Vector.Common.PathUtil.GetShortenedPath(
                                    mPresenter.Database.ToString(),
                                    Font,
                                    valueRectWidth,
                                    false,
                                    30);
                                break;
                            }
                        }
                    }
                }
            }
            else if (e.Row.Properties.FieldName == "SeedAndKey")
            {
                // fix to shorten long file paths according to the vgrid
                // width
                int valueRectWidth = 0;
                EditorRowViewInfo editorRowInfo = null;

                if (mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
                {
                    // get widths
                    foreach (BaseRowViewInfo baseRowInfo in mPropertyGrid
                        .ViewInfo.RowsViewInfo)
                    {
                        if (baseRowInfo is EditorRowViewInfo)
                        {
                            editorRowInfo = (EditorRowViewInfo)baseRowInfo;
                            if (null != editorRowInfo)
                            {
                                valueRectWidth
                                    = editorRowInfo.ValuesRect.Width;
                                e.CellText = Vector.Common.PathUtil.GetShortenedPath(
                                    mPresenter.SeedAndKey.ToString(),
                                    Font,
                                    valueRectWidth,
                                    false,
                                    30);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void mPropertyGrid_ShowingEditor(object sender,
            CancelEventArgs e)
        {
            // No editor may open while a measurement is starting. The method returns before any
            // RowEdit assignment, so no row's editor is swapped in that state.
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                e.Cancel = true;
                return;
            }

            // Protocol and TransportInstanceName are never editable here. They are cancelled by
            // field name, so renaming these presenter properties silently re-enables editing.
            if (mPropertyGrid.FocusedRow.Properties.FieldName == "Protocol")
            {
                e.Cancel = true;
            }

            if (mPropertyGrid.FocusedRow.Properties.FieldName
                == "TransportInstanceName")
            {
                e.Cancel = true;
            }

            // Bool rows always get the shared true/false combo box. Returning here keeps an
            // IEditorHolder check from replacing it.
            if (mPropertyGrid.FocusedRow.Properties.Value is bool)
            {
                mPropertyGrid.FocusedRow.Properties.RowEdit
                    = mDefaultBoolComboBox;
                return;
            }

            // Values that bring their own editor have it installed on the row just before it
            // opens. This lets each presenter item decide its editor at edit time. A holder with a
            // null Editor leaves the row's current editor in place.
            IEditorHolder editorHolder
                = mPropertyGrid.FocusedRow.Properties.Value
                as IEditorHolder;
            if (null != editorHolder && null != editorHolder.Editor)
            {
                mPropertyGrid.FocusedRow.Properties.RowEdit
                    = editorHolder.Editor;
            }
        }

        /// <summary>
        ///   This method is called when the selection in the
        ///   DefaultBoolComboBox is changed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void mDefaultBoolComboBox_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            // Closing the editor on selection commits the chosen bool immediately, so the value is
            // written without the user having to leave the cell.
            mPropertyGrid.CloseEditor();
        }

        #endregion   Event Handling

        #region Methods

        // ATTENTION This method is called from VXcpConfigurator
        public override void Refresh()
        {
            base.Refresh();

            // The grid is refreshed explicitly after the base Refresh, so that it re-reads the
            // presenter values and redraws the custom cells.
            mPropertyGrid.Refresh();
        }

        /// <summary>
        /// Each top-level row is taken as a category. Properties are reset at the second level, or
        /// at the third level when the second level is a nested category. Rows nested deeper than
        /// that are not visited.
        /// </summary>
        public void Reset()
        {
            // Reset all properties that can be reset to their defaults

            // Reset all properties
            // Iterate through all rows ....
            foreach (BaseRow categoryRow in mPropertyGrid.Rows)
            {
                // Iterate through the child rows (either categories or properties)
                foreach (BaseRow row in categoryRow.ChildRows)
                {
                    // Check category rows
                    if (row is CategoryRow)
                    {
                        foreach (BaseRow childRow in row.ChildRows)
                        {
                            object childComponent = null;
                            PropertyDescriptor childDescriptor =
                                mPropertyGrid.GetPropertyDescriptor(childRow, out childComponent);
                            // Only properties whose descriptor allows a reset are changed. Rows
                            // without a descriptor or component are skipped.
                            if (childDescriptor != null && childComponent != null
                                && childDescriptor.CanResetValue(childComponent))
                            {
                                childDescriptor.ResetValue(childComponent);
                            }
                        }
                    }
                    else
                    {
                        object component = null;
                        PropertyDescriptor descriptor =
                            mPropertyGrid.GetPropertyDescriptor(row, out component);
                        if (descriptor != null && component != null
                            && descriptor.CanResetValue(component))
                        {
                            descriptor.ResetValue(component);
                        }
                    }
                }
            }

            // Update display properly
            Refresh();
        }
        #endregion Methods

        #region Presenter
        /// <summary>
        /// This method initializes the property grid.
        /// </summary>
        private void SetPresenter()
        {
            // The defaults are cleared first so that every type maps to exactly one editor, the
            // one taken from the current presenter.
            mPropertyGrid.DefaultEditors.Clear();
            // default editor for bool displayed is used on the device name.
            mPropertyGrid.DefaultEditors.Add(typeof(bool), mDefaultBoolComboBox);
            mPropertyGrid.DefaultEditors.Add(typeof(VNetworkPresenter),
                mPresenter.Network.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VDatabasePresenter),
                mPresenter.Database.Editor);

            mPropertyGrid.DefaultEditors.Add(typeof(VSeedAndKeyDAQPresenter),
                mPresenter.SeedAndKey.Editor);

            mPropertyGrid.DefaultEditors.Add(typeof(VConnectionAttemptsPresenter),
                mPresenter.ConnectionAttempts.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VRamPageSwitchingPresenter),
                mPresenter.RAMPageSwitching.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VPartialIdentifiersPresenter),
                mPresenter.UsePartialIdentifiers.Editor);

            // To be able to use the resource for open employment of the commands
            mPropertyGrid.DefaultEditors.Add(typeof(General.VOptionalCommandsPresenter),
                mPresenter.OptionalCommands.Editor);

            // SelectedObject is set only after all default editors are registered, so the rows are
            // created with their custom editors. The refresh subscription is paired with the
            // unsubscribe in Dispose.
            mPropertyGrid.SelectedObject = mPresenter;
            mPresenter.RefreshRequired +=
                new VPropertyGridPresenterLIN.RefreshRequiredHandler(
                this.mPresenter_RefreshRequired);
        }

        /// <summary>
        ///   This method is called when the presenter of the VPropertyGrid raises
        ///   an RefreshRequired event. It causes the PropertyGrid to be refreshed.
        /// </summary>
        private void mPresenter_RefreshRequired()
        {
            // The presenter asks for this refresh after its values change, so the grid redraws and
            // the red marking is recalculated.
            Refresh();
        }
        #endregion Presenter

        #region Component Designer generated code

        /// <summary>
        ///   Required method of the designer support - do not modify the contents of
        ///   this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            mPropertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            ((System.ComponentModel.ISupportInitialize)(mPropertyGrid)).BeginInit();
            SuspendLayout();
            // 
            // mPropertyGrid
            // 
            mPropertyGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            mPropertyGrid.Dock = DockStyle.Fill;
            mPropertyGrid.Location = new System.Drawing.Point(0, 0);
            mPropertyGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            mPropertyGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            mPropertyGrid.LookAndFeel.UseWindowsXPTheme = true;
            mPropertyGrid.Name = "mPropertyGrid";
            mPropertyGrid.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            mPropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
            mPropertyGrid.OptionsBehavior.ResizeRowValues = false;
            mPropertyGrid.OptionsView.MaxRowAutoHeight = 20;
            mPropertyGrid.OptionsView.MinRowAutoHeight = 20;
            mPropertyGrid.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowAlways;
            mPropertyGrid.Size = new System.Drawing.Size(329, 237);
            mPropertyGrid.TabIndex = 0;
            mPropertyGrid.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.ExplorerBar;
            // 
            // VPropertyGridLIN
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mPropertyGrid);
            Name = "VPropertyGridLIN";
            Size = new System.Drawing.Size(329, 237);
            ((System.ComponentModel.ISupportInitialize)(mPropertyGrid)).EndInit();
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
