/*
 * Shows a device's settings in a DevExpress vertical property grid bound to a FlexRay presenter,
 * and keeps the presenter in charge of the editors and values. At construction the grid is styled,
 * its default editors are mapped by value type to editors supplied by the presenter, and the
 * presenter becomes the grid's selected object. While a measurement is starting, the grid's event
 * handlers gray out every value cell and block editing. The presenter's RefreshRequired event
 * redraws the grid, and Reset puts row values back to their defaults through their property
 * descriptors. The control disposes of the presenter it was given.
 */
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;
using Vector.Common;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
    /// <summary>
    /// PropertyGrid User Control for Device settings
    /// </summary>
    internal class VPropertyGridFlexRay : UserControl
    {
        /// <summary>
        /// Drop-down shared by every bool row; registered as the default bool editor and also
        /// assigned directly to the focused row in ShowingEditor.
        /// </summary>
        private RepositoryItemComboBox mDefaultBoolComboBox = null;
        /// <summary>
        /// Supplies the per-setting editors and is the grid's selected object; disposed together
        /// with this control.
        /// </summary>
        private VPropertyGridPresenterFlexRay mPresenter = null;
        private IContainer components = null;
        private PropertyGridControl mPropertyGrid;

        #region Constructor/Destructor

        /// <summary>
        /// <see cref="VPropertyGridFlexRay"/> class constructor
        /// </summary>
        public VPropertyGridFlexRay(VPropertyGridPresenterFlexRay presenter)
        {
            // Must run first: it creates mPropertyGrid, which every later statement in the
            // constructor uses.
            InitializeComponent();

            mPresenter = presenter;
            this.Dock = DockStyle.Fill;

            // combobox for bool values
            mDefaultBoolComboBox = new RepositoryItemComboBox();
            // Hides the text box so the user can only pick one of the two items, never type a
            // value.
            mDefaultBoolComboBox.TextEditStyle = TextEditStyles.HideTextEditor;

            // items used for visualization are just the constants.
            mDefaultBoolComboBox.Items.Add(true);
            mDefaultBoolComboBox.Items.Add(false);

            // Picking an item closes the editor at once, so the grid takes the value without a
            // further click or focus change.
            mDefaultBoolComboBox.SelectedIndexChanged += mDefaultBoolComboBox_SelectedIndexChanged;

            // change look and feel of the property grid
            mPropertyGrid.LookAndFeel.UseWindowsXPTheme = true;

            // do we want to resize row values?
            mPropertyGrid.OptionsBehavior.ResizeHeaderPanel = true;
            // Row headers and values keep fixed widths; only the header panel can be dragged.
            mPropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
            mPropertyGrid.OptionsBehavior.ResizeRowValues = false;

            // make visible read only property
            mPropertyGrid.Appearance.ReadOnlyRow.ForeColor = SystemColors.WindowText;
            // Read-only rows use the normal text color instead of looking disabled.
            mPropertyGrid.Appearance.ReadOnlyRecordValue.ForeColor = SystemColors.WindowText;

            // Both handlers check VXcpConfigurator.IsMeasurementStarting, so the grid goes gray
            // and read-only while it is set.
            mPropertyGrid.CustomDrawRowValueCell += mPropertyGrid_CustomDrawRowValueCell;
            mPropertyGrid.ShowingEditor += mPropertyGrid_ShowingEditor;

            // Runs only after mPresenter and mDefaultBoolComboBox are set, because it registers
            // the combo box and reads the presenter's editors.
            SetPresenter();
        }

        /// <summary>
        /// Clean up all resources being used.
        /// </summary>
        /// <param name="disposing">true if resource is to be released, false otherwise</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mPropertyGrid != null)
                {
                    // Handlers are detached before disposal so no event reaches a grid or combo
                    // box that is already disposed.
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

                // Unsubscribing first stops a late RefreshRequired from calling Refresh on a
                // disposed grid.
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
        #endregion

        /// <summary>
        /// Gets the property grid control
        /// </summary>
        public PropertyGridControl PropertyGridControl
        {
            get
            {
                return mPropertyGrid;
            }
        }

        /// <summary>
        /// Exposes the FlexRay presenter as its base type.
        /// </summary>
        public VPropertyGridPresenter Presenter
        {
            get
            {
                return mPresenter;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Informs us about the rows that are being drawn
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event arguments</param>
        private void mPropertyGrid_CustomDrawRowValueCell(object sender, CustomDrawRowValueCellEventArgs e)
        {
            // Grays every value cell and returns early, so neither the red marking nor the path
            // shortening below runs.
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                e.Appearance.ForeColor = SystemColors.GrayText;
                return;
            }

            // set red font color when selected bus is invalid
            VNetworkPresenterItem buspresenter = mPresenter.Network.GetSelectedNetwork();

            // Only the "Network" row turns red, and only when a network is selected and its bus is
            // not valid; with no selection the row keeps its color.
            if (buspresenter != null && !buspresenter.Bus.Valid && e.Row.Properties.FieldName == "Network")
            {
                e.Appearance.ForeColor = Color.Red;
            }

            // set red font color when device is invalid
            if (!mPresenter.IsDeviceValid() && e.Row.Properties.FieldName == "Nax")
            {
                e.Appearance.ForeColor = Color.Red;
            }

            #region Shorten path styling for "Database"
            // ----------------------------------------------
            if (e.Row.Properties.FieldName == "Database")
            {
                int valuesRectWidth = 0;
                EditorRowViewInfo baseRow = null;


                // The available width comes from the first EditorRowViewInfo in the view, not
                // necessarily from the row being drawn; if the view has no editor row, the full
                // text is shown.
                if (mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
                {
                    foreach (var item in mPropertyGrid.ViewInfo.RowsViewInfo)
                    {
                        if (item is EditorRowViewInfo)
                        {
                            baseRow = (EditorRowViewInfo)item;

                            // get the correct value rect
                            if (baseRow != null)
                            {
                                valuesRectWidth = baseRow.ValuesRect.Width;
                                // Only the displayed text is shortened to fit the value area; the
                                // Database value itself is not changed.
                                e.CellText = PathUtil.GetShortenedPath(mPresenter.Database.ToString(), this.Font, valuesRectWidth, false, 30);
                                break;
                            }
                        }
                    }
                }
            }
            #endregion

            #region Shorten path styling for "SeedAndKey"
            // ----------------------------------------------
            else if (e.Row.Properties.FieldName == "SeedAndKey")
            {
                int valuesRectWidth = 0;
                EditorRowViewInfo baseRow = null;

                // we (should) only have one row so there is no issue with
                // setting data in this field to an arbitrary editor row view info object
                if (mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
                {
                    foreach (var item in mPropertyGrid.ViewInfo.RowsViewInfo)
                    {
                        if (item is EditorRowViewInfo)
                        {
                            baseRow = (EditorRowViewInfo)item;;

                            // get the correct value rect
                            if (baseRow != null)
                            {
                                // Same approach as for "Database", but it shortens the text of the
                                // SeedAndKey presenter.
                                valuesRectWidth = baseRow.ValuesRect.Width;
                                e.CellText = PathUtil.GetShortenedPath(mPresenter.SeedAndKey.ToString(), this.Font, valuesRectWidth, false, 30);
                                break;
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Closes the editor when a bool value has been selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void mDefaultBoolComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // CloseEditor acts on the grid's active editor, which here is the bool combo box that
            // raised the event.
            mPropertyGrid.CloseEditor();
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public override void Refresh()
        {
            // Also redraws the grid, so the custom drawing above is applied again to the current
            // values.
            base.Refresh();
            mPropertyGrid.Refresh();
        }

        /// <summary>
        /// Resets the rows.
        /// </summary>
        public void Reset()
        {
            // Goes two levels below each top-level row: its direct children and, for category
            // rows, their children; rows nested deeper are not reset.
            foreach (var cRow in mPropertyGrid.Rows)
            {
                foreach (BaseRow row in ((BaseRow)cRow).ChildRows)
                {
                    // check if we have a category
                    if (row is CategoryRow)
                    {
                        foreach (BaseRow subRow in row.ChildRows)
                        {
                            object obj = null;

                            PropertyDescriptor propertyDescriptor = mPropertyGrid.GetPropertyDescriptor(subRow, out obj);
                            // A row is reset only if it has a descriptor and an owning object, and
                            // the descriptor reports that a reset is possible; other rows keep
                            // their values.
                            if (propertyDescriptor != null && obj != null && propertyDescriptor.CanResetValue(obj))
                            {
                                propertyDescriptor.ResetValue(obj);
                            }
                        }

                        // A category has no value of its own, so the descriptor lookup below is
                        // skipped for it.
                        continue;
                    }

                    object propObj = null;

                    PropertyDescriptor propDesc = mPropertyGrid.GetPropertyDescriptor(row, out propObj);
                    if (propDesc != null && propObj != null && propDesc.CanResetValue(propObj))
                    {
                        propDesc.ResetValue(propObj);
                    }
                }
            }

            // Redraws so the reset values appear at once.
            Refresh();
        }

        /// <summary>
        /// Sets the default editors
        /// </summary>
        private void SetPresenter()
        {
            // remove all current editors
            mPropertyGrid.DefaultEditors.Clear();

            // define DefaultEditor for bool type with combobox
            mPropertyGrid.DefaultEditors.Add(typeof(bool), mDefaultBoolComboBox);

            // define custom editor for settings
            mPropertyGrid.DefaultEditors.Add(typeof(VParameterListPresenter), mPresenter.ParameterList.Editor);
            // Each presenter type maps to the editor instance held by the matching presenter
            // property, so any row whose value has that type opens that editor.
            mPropertyGrid.DefaultEditors.Add(typeof(VTimestampSettingsPresenter), mPresenter.UseDAQTimestampOfECU.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VNetworkPresenter), mPresenter.Network.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VDatabasePresenter), mPresenter.Database.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VSeedAndKeyDAQPresenter), mPresenter.SeedAndKey.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VConnectionAttemptsPresenter), mPresenter.ConnectionAttempts.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VDaqTimeoutPresenter), mPresenter.DAQTimeout.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VRamPageSwitchingPresenter), mPresenter.RAMPageSwitching.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VPartialIdentifiersPresenter), mPresenter.UsePartialIdentifiers.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VOptionalCommandsPresenter), mPresenter.OptionalCommands.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VAutoConnectPresenter), mPresenter.AutoConnect.Editor);
            mPropertyGrid.DefaultEditors.Add(typeof(VDaqConfigurationPresenter), mPresenter.DaqConfiguration.Editor);

            // set selected object
            mPropertyGrid.SelectedObject = mPresenter;

            // Lets the presenter trigger a redraw of the whole control; Dispose removes this
            // handler.
            mPresenter.RefreshRequired += mPresenter_RefreshRequired;
        }

        void mPresenter_RefreshRequired()
        {
            // Forwards to the overridden Refresh, which redraws both the control and the grid.
            Refresh();
        }

        /// <summary>
        /// Checks if Some Rows have custom editors
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void mPropertyGrid_ShowingEditor(object sender, CancelEventArgs e)
        {
            // While a measurement is starting, no row can be edited.
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                e.Cancel = true;
                return;
            }

            // The "Protocol" and "TransportInstanceName" rows can't be edited; the checks below
            // still run, but the cancellation stays in effect.
            if (mPropertyGrid.FocusedRow.Properties.FieldName == "Protocol")
            {
                e.Cancel = true;
            }

            if (mPropertyGrid.FocusedRow.Properties.FieldName == "TransportInstanceName")
            {
                e.Cancel = true;
            }

            // Bool rows always get the shared combo box, even if another editor was set on them.
            if (mPropertyGrid.FocusedRow.Properties.Value is bool)
            {
                // combobox for bool values
                mPropertyGrid.FocusedRow.Properties.RowEdit = mDefaultBoolComboBox;
                return;
            }

            // Other values that carry their own editor get it for this row; otherwise the row
            // keeps whatever editor the grid's defaults give it.
            IEditorHolder holder = mPropertyGrid.FocusedRow.Properties.Value as IEditorHolder;

            if (holder != null && holder.Editor != null)
            {
                mPropertyGrid.FocusedRow.Properties.RowEdit = holder.Editor;
            }
        }

        #endregion

        #region Designer Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPropertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.mPropertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGridControl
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
            this.mPropertyGrid.Size = new System.Drawing.Size(389, 261);
            this.mPropertyGrid.TabIndex = 2;
            this.mPropertyGrid.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.ExplorerBar;
            // 
            // VPropertyGridFlexRay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPropertyGrid);
            this.Name = "VPropertyGridFlexRay";
            this.Size = new System.Drawing.Size(389, 261);
            ((System.ComponentModel.ISupportInitialize)(this.mPropertyGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
