using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;
using Vector.Common;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Stack;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Views.DeviceView.Device;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
    internal class VPropertyGridCAN : UserControl
    {
        private RepositoryItemComboBox mDefaultBoolComboBox;
        private VPropertyGridPresenterCAN mPresenter;      
        private System.ComponentModel.IContainer components;

        public VPropertyGridCAN(VPropertyGridPresenterCAN presenter)
        {
            InitializeComponent();          
            mPresenter = presenter;

            this.Dock = DockStyle.Fill;
 
            // Initialize bool artefact
            mDefaultBoolComboBox = new RepositoryItemComboBox();
            mDefaultBoolComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
            mDefaultBoolComboBox.Items.Add(true);
            mDefaultBoolComboBox.Items.Add(false);
            mDefaultBoolComboBox.SelectedIndexChanged += new System.EventHandler(this.mDefaultBoolComboBox_SelectedIndexChanged);

            // Setting Resize Properties
            mPropertyGrid.LookAndFeel.UseWindowsXPTheme = true;
            mPropertyGrid.OptionsBehavior.ResizeHeaderPanel = true;
            mPropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
            mPropertyGrid.OptionsBehavior.ResizeRowValues = false;
            
            mPropertyGrid.Appearance.ReadOnlyRow.ForeColor = SystemColors.WindowText;
            mPropertyGrid.Appearance.ReadOnlyRecordValue.ForeColor = SystemColors.WindowText;

            this.mPropertyGrid.CustomDrawRowHeaderCell += new CustomDrawRowHeaderCellEventHandler(this.mPropertyGrid_CustomDrawRowHeaderCell);
            this.mPropertyGrid.CustomDrawRowValueCell += new CustomDrawRowValueCellEventHandler(this.mPropertyGrid_CustomDrawRowValueCell);
            this.mPropertyGrid.ShowingEditor += new CancelEventHandler(this.mPropertyGrid_ShowingEditor);
            this.mPropertyGrid.CellValueChanged += new CellValueChangedEventHandler(this.mPropertyGrid_CellValueChanged);

            DXErrorProvider.GetErrorIcon += DXErrorProvider_GetErrorIcon;

			this.SetPresenter();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DXErrorProvider.GetErrorIcon -= DXErrorProvider_GetErrorIcon;

                if (mPropertyGrid != null)
                {
                    mPropertyGrid.CustomDrawRowHeaderCell -= new CustomDrawRowHeaderCellEventHandler(this.mPropertyGrid_CustomDrawRowHeaderCell);
                    mPropertyGrid.CustomDrawRowValueCell -= new CustomDrawRowValueCellEventHandler(this.mPropertyGrid_CustomDrawRowValueCell);
                    mPropertyGrid.ShowingEditor -= new CancelEventHandler(this.mPropertyGrid_ShowingEditor);
                    mPropertyGrid.CellValueChanged -= new CellValueChangedEventHandler(this.mPropertyGrid_CellValueChanged);
                    mPropertyGrid.Dispose();
                    mPropertyGrid = null;
                }
                if (mDefaultBoolComboBox != null)
                {
                    mDefaultBoolComboBox.SelectedIndexChanged -= new System.EventHandler(this.mDefaultBoolComboBox_SelectedIndexChanged);
                    mDefaultBoolComboBox.Dispose();
                    mDefaultBoolComboBox = null;
                }                                
                if (mPresenter != null)
                {
                    mPresenter.RefreshRequired -= new VPropertyGridPresenterCAN.RefreshRequiredHandler(mPresenter_RefreshRequired);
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

        public PropertyGridControl PropertyGridControl
        {
            get { return mPropertyGrid; }
        }


        public VPropertyGridPresenter Presenter
        {
            get { return mPresenter; }
        }


        private void mPropertyGrid_CustomDrawRowHeaderCell(object sender, CustomDrawRowHeaderCellEventArgs e)
        {              
            // grey out CAN FD fields if the channel does not support CAN FD
            VNetworkPresenterItem network = mPresenter.Network.GetSelectedNetwork();
            if (network != null && network.Bus.TransportLayer.IsCANFDChannel == false)
            {
                if (e.Row.Properties.FieldName == "CanFD")
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
                if (e.Row.Properties.FieldName == "BitrateSwitch")
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
            }
        }


        private void mPropertyGrid_CustomDrawRowValueCell(object sender, CustomDrawRowValueCellEventArgs e)
        {
            // grey out fields while measurement is starting
            if (VXcpConfigurator.IsMeasurementStarting == true)
            {
                e.Appearance.ForeColor = SystemColors.GrayText;
                return;
            }

            // grey out CAN FD fields if the channel does not support CAN FD
            VNetworkPresenterItem network = mPresenter.Network.GetSelectedNetwork();
            if (network != null && network.Bus.TransportLayer.IsCANFDChannel == false)
            {
                if (e.Row.Properties.FieldName == "CanFD")
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }               
                if (e.Row.Properties.FieldName == "BitrateSwitch")
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
            }
            if (network != null && network.Bus.Valid == false)
            {
                if (e.Row.Properties.FieldName == "Network")
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
            if (mPresenter.IsDeviceValid() == false)
            {
                if (e.Row.Properties.FieldName == "RequestID")
                {
                    e.Appearance.ForeColor = Color.Red;
                }
                else if (e.Row.Properties.FieldName == "ResponseID")
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }

            // Get all rows.
            if (e.Row.Properties.FieldName == "Database")
            {
                var parentRowClientWidth = 0;

                EditorRowViewInfo editorRow = null;
                if (this.mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
                {
                    foreach (BaseRowViewInfo row in this.mPropertyGrid.ViewInfo.RowsViewInfo)
                    {
                        if (row is EditorRowViewInfo)
                        {
                            editorRow = (EditorRowViewInfo)row;
                            if (editorRow != null)
                            {
                                parentRowClientWidth = editorRow.ValuesRect.Width;
                                e.CellText = PathUtil.GetShortenedPath(mPresenter.Database.ToString(), this.Font, parentRowClientWidth, false, 30);
                                break;
                            }
                        }
                    }
                }
            }
            else if (e.Row.Properties.FieldName == "SeedAndKey")
            {
                var parentRowClientWidth = 0;

                EditorRowViewInfo editorRow = null;
                if (this.mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
                {
                    foreach (BaseRowViewInfo row in this.mPropertyGrid.ViewInfo.RowsViewInfo)
                    {
                        if (row is EditorRowViewInfo)
                        {
                            editorRow = (EditorRowViewInfo)row;
                            if (editorRow != null)
                            {
                                parentRowClientWidth = editorRow.ValuesRect.Width;
                                e.CellText = PathUtil.GetShortenedPath(mPresenter.SeedAndKey.ToString(), this.Font, parentRowClientWidth, false, 30);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void mPropertyGrid_ShowingEditor(object sender, CancelEventArgs e)
        {
            // deactivate editors while measurement is starting
            if (VXcpConfigurator.IsMeasurementStarting == true)
            {
                e.Cancel = true;
                return;
            }

            if (mPropertyGrid.FocusedRow.Properties.FieldName == "Protocol")
            {
                e.Cancel = true;
            }
            if (mPropertyGrid.FocusedRow.Properties.FieldName == "TransportInstanceName")
            {
                e.Cancel = true;
            }

            // deactivate CAN FD editors if the channel does not support CAN FD
            VNetworkPresenterItem network = mPresenter.Network.GetSelectedNetwork();
            if (network != null && network.Bus.TransportLayer.IsCANFDChannel == false)
            {
                if (mPropertyGrid.FocusedRow.Properties.FieldName == "CanFD")
                {
                    // Deactiviate editor for CanFD.
                    e.Cancel = true;
                }
                else if (mPropertyGrid.FocusedRow.Properties.FieldName == "BitrateSwitch")
                {
                    // Deactivate editor for BitrateSwitch.
                    e.Cancel = true;
                }
            }

            // The only simple editor is boolean.
            if (mPropertyGrid.FocusedRow.Properties.Value is bool)
            {
                mPropertyGrid.FocusedRow.Properties.RowEdit = mDefaultBoolComboBox;
            }

            // All other editors are provided by an IEditorHolder.
            IEditorHolder editor = mPropertyGrid.FocusedRow.Properties.Value as IEditorHolder;
            if (editor != null && editor.Editor != null)
            {
                mPropertyGrid.FocusedRow.Properties.RowEdit = editor.Editor;
            }
        }


        private void mDefaultBoolComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mPropertyGrid.CloseEditor();
        }


        private void mPropertyGrid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Row.Properties.FieldName == "RequestID" || e.Row.Properties.FieldName == "ResponseID")
            {
                bool extended = false;

                string identifier = string.Empty;
                if (e.Row.Properties.FieldName == "RequestID")
                {
                    identifier = mPresenter.RequestID;
                }
                else if (e.Row.Properties.FieldName == "ResponseID")
                {
                    identifier = mPresenter.ResponseID;
                }

                if (identifier.EndsWith("x") || identifier.EndsWith("X"))
                {
                    // extended ID
                    extended = true;
                }

                if (!extended)
                {
                    uint id = 0;
                    if (XcpUtilities.GetIdFromString(identifier, ref id))
                    {
                        if (id < 0 || id > 0x7FFu)
                        {
                            mPropertyGrid.SetRowError(e.Row.Properties, Resources.StrExtendedIDError, ErrorType.User1);
                        }
                        else
                        {
                            if (mPropertyGrid.HasRowErrors)
                            {
                                mPropertyGrid.SetRowError(e.Row.Properties, "", ErrorType.None);
                            }
                        }
                    }
                }
                else
                {
                    if (mPropertyGrid.HasRowErrors)
                    {
                        mPropertyGrid.SetRowError(e.Row.Properties, "", ErrorType.None);
                    }
                }
            }
        }


        private void DXErrorProvider_GetErrorIcon(GetErrorIconEventArgs e)
        {
            if (e.ErrorType == ErrorType.User1)
            {
                e.ErrorIcon = Resources.ErrorProvider;
            }
        }


        public override void Refresh()
        {           
            base.Refresh();
            mPropertyGrid.Refresh();
        }

        public void Reset()
		{
            foreach (BaseRow cat in mPropertyGrid.Rows)
            {
                foreach (BaseRow row in cat.ChildRows)
                {
                    if (row is CategoryRow)
                    {
                        foreach (BaseRow child in row.ChildRows)
                        {
                            object owner = null;
                            var propDesc = this.mPropertyGrid.GetPropertyDescriptor(child, out owner);

                            if (propDesc != null && owner != null && propDesc.CanResetValue(owner))
                            {
                                propDesc.ResetValue(owner);
                            }
                        }
                    }
                    else
                    {
                        object owner = null;
                        var propDesc = this.mPropertyGrid.GetPropertyDescriptor(row, out owner);

                        if (propDesc != null && owner != null && propDesc.CanResetValue(owner))
                        {
                            propDesc.ResetValue(owner);
                        }
                    }
                }
            }

            this.Refresh();
        }

        private void SetPresenter()
        {
            mPropertyGrid.DefaultEditors.Clear();
            mPropertyGrid.DefaultEditors.Add(typeof(bool), mDefaultBoolComboBox);
            mPropertyGrid.DefaultEditors.Add(typeof(VParameterListPresenter), mPresenter.ParameterList.Editor);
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
            mPropertyGrid.SelectedObject = mPresenter;
            
            mPresenter.RefreshRequired += mPresenter_RefreshRequired;
        }


        private void mPresenter_RefreshRequired()
        {
            Refresh();
        }


        #region Windows Form Designer generated code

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
            this.mPropertyGrid.Size = new System.Drawing.Size(329, 237);
            this.mPropertyGrid.TabIndex = 0;
            this.mPropertyGrid.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.TreeView;
            // 
            // VPropertyGridCAN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPropertyGrid);
            this.Name = "VPropertyGridCAN";
            this.Size = new System.Drawing.Size(329, 237);
            ((System.ComponentModel.ISupportInitialize)(this.mPropertyGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PropertyGridControl mPropertyGrid;
    }
}
