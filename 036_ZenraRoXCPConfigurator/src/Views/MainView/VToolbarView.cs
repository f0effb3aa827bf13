/*
 * Wraps toolbar buttons owned elsewhere and sets them from two inputs: the current selection in
 * the tree control and a measurement-running flag. Every notification method ends in Refresh,
 * which recomputes every button's Enabled state and the connect button image from scratch.
 * MeasurementInit and MeasurementStop are the only places that change the flag, so the other
 * notifications need not come in any order.
 */
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Views.SelectionView;

namespace ZenraRo.XCPConfigurator.Views.MainView
{
    /// <summary>
    /// Enables the toolbar buttons that fit the tree's selection and the measurement state, and shows the
    /// connect or disconnect image of the selected device.
    /// </summary>
    internal class VToolbarView
    {
        private VTreeControl mTreeControl;
        private ToolStripButton mBtnSlaveRtAction;
        private ToolStripButton mBtnAdd;
        private ToolStripButton mBtnRemove;
        private ToolStripButton mBtnImportECU;
        private ToolStripButton mBtnExportECU;
        private ToolStripButton mBtnImportDeviceSettings;
        private ToolStripButton mBtnReset;
        private ToolStripButton mBtnAddMeasurementGroup;
        private ToolStripButton mBtnDuplicateMeasurementGroup;
        private ToolStripButton mBtnRemoveMeasurementGroup;
        private ToolStripButton mBtnImportMeasurementGroup;
        private ToolStripButton mBtnExportMeasurementGroup;
        private ToolStripButton mBtnSearch;
        private ToolStripButton mBtnViewA2L;
        private ToolStripButton mBtnConfiguredFilter;
        /// <summary>
        /// Starts false, so before MeasurementInit the toolbar acts as if no measurement runs.
        /// </summary>
        private bool mMeasurementRunning;

        public VToolbarView(VTreeControl treeControl, ToolStripButton btnSlaveRtAction, ToolStripButton btnAdd,
                            ToolStripButton btnRemove, ToolStripButton btnImportECU, ToolStripButton btnExportECU,
                            ToolStripButton btnImportDeviceSettings, ToolStripButton btnReset,
                            ToolStripButton btnAddMeasurementGroup, ToolStripButton btnDuplicateMeasurementGroup,
                            ToolStripButton btnRemoveMeasurementGroup, ToolStripButton btnImportMeasurementGroup,
                            ToolStripButton btnExportMeasurementGroup, ToolStripButton btnSearch,
                            ToolStripButton btnViewA2L, ToolStripButton btnConfiguredFilter)
        {
            mTreeControl = treeControl;
            mBtnSlaveRtAction = btnSlaveRtAction;
            mBtnAdd = btnAdd;
            mBtnRemove = btnRemove;
            mBtnImportECU = btnImportECU;
            mBtnExportECU = btnExportECU;
            mBtnImportDeviceSettings = btnImportDeviceSettings;
            mBtnReset = btnReset;
            mBtnAddMeasurementGroup = btnAddMeasurementGroup;
            mBtnDuplicateMeasurementGroup = btnDuplicateMeasurementGroup;
            mBtnRemoveMeasurementGroup = btnRemoveMeasurementGroup;
            mBtnImportMeasurementGroup = btnImportMeasurementGroup;
            mBtnExportMeasurementGroup = btnExportMeasurementGroup;
            mBtnSearch = btnSearch;
            mBtnViewA2L = btnViewA2L;
            mBtnConfiguredFilter = btnConfiguredFilter;
            // Called here so the buttons match the tree's selection before the first notification.
            Refresh();
        }

        public void DeviceSelected()
        {
            Refresh();
        }

        public void DeviceRemoved(VDevice nextDevice)
        {
            // The selection is read from the tree in Refresh, not taken from the argument.
            Refresh();
        }

        public void MeasurementGroupSelected()
        {
            Refresh();
        }

        public void SignalGroupSelected()
        {
            Refresh();
        }

        public void MeasurementInit()
        {
            mMeasurementRunning = true;
            Refresh();
        }

        public void MeasurementStop()
        {
            mMeasurementRunning = false;
            Refresh();
        }

        public void Device_DeviceStateChanged(VDevice device)
        {
            Refresh();
        }

        /// <summary>
        /// Device commands need a selected device; group commands a selected measurement group; signal
        /// commands a group or signal group. Configuration changes are locked while a measurement runs,
        /// connect and disconnect work only then.
        /// </summary>
        public void Refresh()
        {
            VTreeItemDevice device = mTreeControl.GetSelectedDevice();
            bool deviceSelected = device != null;
            bool groupSelected = mTreeControl.GetSelectedMeasurementGroup() != null;
            bool signalsShown = groupSelected || mTreeControl.GetSelectedSignalGroup() != null;

            // Adding or importing a device needs no selection, only a stopped measurement.
            mBtnAdd.Enabled = !mMeasurementRunning;
            mBtnImportECU.Enabled = !mMeasurementRunning;
            mBtnRemove.Enabled = deviceSelected && !mMeasurementRunning;
            // Export and the A2L view change nothing, so they stay enabled while a measurement
            // runs.
            mBtnExportECU.Enabled = deviceSelected;
            mBtnImportDeviceSettings.Enabled = deviceSelected && !mMeasurementRunning;
            mBtnReset.Enabled = deviceSelected && !mMeasurementRunning;
            mBtnViewA2L.Enabled = deviceSelected;
            mBtnAddMeasurementGroup.Enabled = deviceSelected && !mMeasurementRunning;
            mBtnDuplicateMeasurementGroup.Enabled = groupSelected && !mMeasurementRunning;
            mBtnRemoveMeasurementGroup.Enabled = groupSelected && !mMeasurementRunning;
            mBtnImportMeasurementGroup.Enabled = groupSelected && !mMeasurementRunning;
            mBtnExportMeasurementGroup.Enabled = groupSelected;
            // Search and the configured filter work on a measurement group as well as on a signal
            // group.
            mBtnSearch.Enabled = signalsShown;
            mBtnConfiguredFilter.Enabled = signalsShown;

            // The && chain short-circuits, so device.Device is read only when a device is
            // selected. For example, with a measurement running and a selected runtime-capable
            // device in state Connected, the button is enabled. While the device is Connecting or
            // Disconnecting, it is disabled.
            bool canConnect = mMeasurementRunning && deviceSelected && device.Device.IsRuntimeCapable() &&
                              device.Device.State != VDevice.DeviceState.Connecting &&
                              device.Device.State != VDevice.DeviceState.Disconnecting;
            mBtnSlaveRtAction.Enabled = canConnect;
            // The image shows the action that would happen: disconnect for a connected device,
            // connect otherwise. The grey variant is used when the button is disabled. With the
            // measurement stopped and the device connected, the result is disconnectGray.
            if (deviceSelected && device.Device.Connected)
            {
                mBtnSlaveRtAction.Image = canConnect ? Resources.disconnect : Resources.disconnectGray;
            }
            else
            {
                mBtnSlaveRtAction.Image = canConnect ? Resources.Connect : Resources.ConnectGray;
            }
        }
    }
}
