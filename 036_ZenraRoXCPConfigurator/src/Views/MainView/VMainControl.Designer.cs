using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Persistency;

using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Views.SelectionView;
using ZenraRo.XCPConfigurator.Views.SignalView;
using ZenraRo.XCPConfigurator.Views.CustomControls.SplitPanel;
using Vector.Common.Controls;
using Vector.Common.Forms;
using ZenraRo.XCPConfigurator.Properties;
namespace ZenraRo.XCPConfigurator.Views.MainView
{
	internal class VMainControl : UserControl
	{
		private List<VXcpPersistencyVersion> mExportVersionList;
		private VDeviceViewManager mDeviceViewManager;
		private VSignalGridControl mSignalGridControl;
		private VFocusController mFocusController;
		private VToolbarView mToolbarView;
		private VXcpApplicationServices mXcpApplicationServices;

		/// <summary>
		/// Constructor
		/// </summary>
		public VMainControl(JaldaNex.IApplication application, VXcpApplicationServices xcpApplicationServices)
		{
			InitializeComponent();

			mXcpApplicationServices = xcpApplicationServices;

			// add a handler managing the loading event of this control
			Load += new EventHandler(VMainControl_Load);

			// create Manager
			mToolbarView = new VToolbarView(
			  mTreeControl,
			  mBtnSlaveRtAction,
			  mBtnAdd,
			  mBtnRemove,
			  mBtnImportECU,
			  mBtnExportECU,
			  mBtnImportDeviceSettings,
			  mBtnReset,
			  mBtnAddMeasurementGroup,
	          mBtnDuplicateMeasurementGroup,
				mBtnRemoveMeasurementGroup,
				mBtnImportMeasurementGroup,
				mBtnExportMeasurementGroup,
				mBtnSearch,
				mBtnViewA2L,
			  mBtnConfiguredFilter
			  );
			mFocusController = new VFocusController();

			mDeviceViewManager = new VDeviceViewManager();
			mDeviceViewManager.DatabaseReplaced += new VDeviceViewManager.DatabaseReplacedHandler(mDeviceViewManager_DatabaseReplaced);
			
			// Instantiate the SignalView before any measurement related opertations
			// are done, such as Import and ECU Connection, because TreeControl selection
			// callbacks are wired.
			mSignalGridControl = new VSignalGridControl(application);

			VXcpPersistencyVersionManager.Instance.GetExportVersionList(out mExportVersionList);

			// register observers at the tree
			mTreeControl.TreeItemDeviceSelected += mTreeControl_TreeItemDeviceSelected;
			mTreeControl.TreeItemMeasurementGroupSelected += mTreeControl_TreeItemMeasurementGroupSelected;
			mTreeControl.TreeItemSignalGroupSelected += mTreeControl_TreeItemSignalGroupSelected;
			mTreeControl.TreeItemDeviceRemoving += mTreeControl_TreeItemDeviceRemoving;
			mTreeControl.TreeItemDeviceResetting += mTreeControl_TreeItemDeviceResetting;
			mTreeControl.TreeItemDeviceImportingSettings += mTreeControl_TreeItemDeviceImportingSettings;

			mTreeControl.TreeItemMeasurementGroupAdding += mTreeControl_TreeItemMeasurementGroupAdding;
			mTreeControl.TreeItemMeasurementGroupImporting += mTreeControl_TreeItemMeasurementGroupImporting;
			mTreeControl.TreeItemMeasurementGroupExporting += mTreeControl_TreeItemMeasurementGroupExporting;
		    mTreeControl.TreeItemSignalGroupExporting += mTreeControl_TreeItemSignalGroupExporting;
			mTreeControl.TreeItemMeasurementGroupRemoving += mTreeControl_TreeItemMeasurementGroupRemoving;

			mTreeControl.TreeItemMeasurementGroupDuplicating += mTreeControl_TreeItemMeasurementGroupDuplicating;

			mTreeControl.XcpSlaveRtAction += mTreeControl_XcpSlaveRtAction;

			mTreeControl.TreeControlSearchRequested += mTreeControl_TreeControlSearchRequested;

			mSignalGridControl.UploadSysVar += mSignalGridControl_UploadSysVar;
			mSignalGridControl.OnConfiguredParametersVisibilityChanged += mSignalGridControl_OnConfiguredParametersVisibilityChanged;

			mFocusController.Register(mTreeControl);
			mFocusController.Register(mSignalGridControl);
			mFocusController.Register(mDeviceViewManager);

			HelpRequested += new HelpEventHandler(MainControl_HelpRequested);

			AllowDrop = true;
			DragEnter += new DragEventHandler(VMainControl_DragEnter);
			DragDrop += new DragEventHandler(VMainControl_DragDrop);

			if (VCallbackProvider.Instance.GetFeatureMode() == VXcpFeatureMode.eXcpModeIsInvalid ||
				(VCallbackProvider.Instance.GetFeatureMode() & VXcpFeatureMode.eXcpModeIsTryMode) != 0)
			{
				Enabled = false;
				Text = ZenraRo.XCPConfigurator.Properties.Resources.StrDisabledCaption;
			}
			else
				Text = ZenraRo.XCPConfigurator.Properties.Resources.StrDefaultCaption;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// remove handler managing the loading event of this control
				Load -= new EventHandler(VMainControl_Load);

                if (mFocusController != null)
				{
					mFocusController.Dispose();
					mFocusController = null;
				}


				if (mDeviceViewManager != null)
				{
					foreach (VDevice device in mDeviceViewManager.DeviceViewDictionary.Keys)
					{
						device.DeviceStateChanged -= mToolbarView.Device_DeviceStateChanged;
					}
					mDeviceViewManager.DatabaseReplaced -= mDeviceViewManager_DatabaseReplaced;
					mDeviceViewManager.Dispose();
					mDeviceViewManager = null;
				}

				if (mSignalGridControl != null)
				{
					mSignalGridControl.UploadSysVar -= mSignalGridControl_UploadSysVar;
					mSignalGridControl.OnConfiguredParametersVisibilityChanged -= mSignalGridControl_OnConfiguredParametersVisibilityChanged;
					mSignalGridControl.Dispose();
					mSignalGridControl = null;
				}

				if (mTreeControl != null)
				{
					// unregister observers at the tree
					mTreeControl.TreeItemDeviceSelected -= mTreeControl_TreeItemDeviceSelected;
					mTreeControl.TreeItemMeasurementGroupSelected -= mTreeControl_TreeItemMeasurementGroupSelected;
					mTreeControl.TreeItemSignalGroupSelected -= mTreeControl_TreeItemSignalGroupSelected;
					mTreeControl.TreeItemDeviceRemoving -= mTreeControl_TreeItemDeviceRemoving;
					mTreeControl.TreeItemDeviceResetting -= mTreeControl_TreeItemDeviceResetting;

					mTreeControl.TreeItemDeviceImportingSettings -= mTreeControl_TreeItemDeviceImportingSettings;

					mTreeControl.TreeItemMeasurementGroupAdding -= mTreeControl_TreeItemMeasurementGroupAdding;
					mTreeControl.TreeItemMeasurementGroupImporting -= mTreeControl_TreeItemMeasurementGroupImporting;
					mTreeControl.TreeItemMeasurementGroupExporting -= mTreeControl_TreeItemMeasurementGroupExporting;
				    mTreeControl.TreeItemSignalGroupExporting -= mTreeControl_TreeItemSignalGroupExporting;
					mTreeControl.TreeItemMeasurementGroupRemoving -= mTreeControl_TreeItemMeasurementGroupRemoving;

					mTreeControl.TreeItemMeasurementGroupDuplicating -= mTreeControl_TreeItemMeasurementGroupDuplicating;

					mTreeControl.XcpSlaveRtAction -= mTreeControl_XcpSlaveRtAction;

					mTreeControl.TreeControlSearchRequested -= mTreeControl_TreeControlSearchRequested;

					mTreeControl.Dispose();
					mTreeControl = null;
				}

				if (mToolbarView != null)
				{
					mToolbarView = null;
				}

				HelpRequested -= new HelpEventHandler(MainControl_HelpRequested);
				DragEnter -= new DragEventHandler(VMainControl_DragEnter);
				DragDrop -= new DragEventHandler(VMainControl_DragDrop);

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public VSplitPanelControl SplitPanelControl
		{
			get
			{
				return mSplitPanelControl;
			}
		}

		public VSignalGridControl SignalGridControl
		{
			get
			{
				return mSignalGridControl;
			}
		}

		public VDeviceViewManager DeviceViewManager
		{
			get
			{
				return mDeviceViewManager;
			}
		}

		public VTreeControl TreeControl
		{
            get
            {
                return mTreeControl;
            }
        }

        #region private methods
        private void VMainControl_Load(object sender, EventArgs e)
        {
            // work-around to refresh splitter representation after 
            // loading main control - otherwise the splitter would not 
            // be drawn correctly
            RefreshSplitter();
        }

		/// <summary>
		/// force the splitter representation to be refreshed 
		/// to paint the splitter correctly (see problem on display 
		/// fonts like tahoma or verdana)
		/// </summary> 
		private void RefreshSplitter()
		{
			if (mSplitPanelControl != null)
			{
				mSplitPanelControl.Splitter.Visible = false;
				mSplitPanelControl.Splitter.Visible = true;
			}
		}

		/// <summary>
		/// callback for start measurement
		/// </summary>
		internal void MeasurementInit(object sender, System.EventArgs e)
		{
			if (mSignalGridControl != null)
			{
				mSignalGridControl.MeasurementInit();
				mSignalGridControl.Refresh();
			}

			if (mDeviceViewManager != null)
			{
				mDeviceViewManager.Refresh();
			}

            if (mToolbarView != null)
            {
                mToolbarView.MeasurementInit();
            }
        }

	   /// <summary>
		/// callback for stop measurement
		/// </summary>
		internal void MeasurementStop(object sender, System.EventArgs e)
		{
			if (mSignalGridControl != null)
			{
				mSignalGridControl.MeasurementStop();
				mSignalGridControl.Refresh();
			}

			if (mDeviceViewManager != null)
			{
				mDeviceViewManager.Refresh();
			}

            if (mToolbarView != null)
            {
                mToolbarView.MeasurementStop();
            }
        }

		internal void GlobalOptionsChanged(object sender, System.EventArgs e)
		{
			if (mSignalGridControl != null)
			{
				mSignalGridControl.GlobalOptionsChanged();
			}
		}

        private void MainControl_HelpRequested(object sender, HelpEventArgs e)
        {
            ShowHelp();
        }

        private void mBtnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            if (mTreeControl.IsDeviceSelected())
            {
				VCallbackProvider.Instance.ShowDeviceHelp();
            }
            else
				VCallbackProvider.Instance.ShowXcpHelp();
        }

        /// <summary>
        /// Dragging of adaptables over the window
        /// </summary>
		private void VMainControl_DragEnter(object sender, DragEventArgs e)
        {
            bool isFromFileDrop = false;
            if (CanFocus)
            {
                object target = e.Data.GetData("FileDrop");
                if (target is String[])
                {
                    string[] paths = target as string[];
					foreach (string s in paths)
					{
						if(s.ToLower().EndsWith("a2l") || s.ToLower().EndsWith("xcpcfg"))
						{
							isFromFileDrop = true;
							break;
						}
					}
                }
            }

            e.Effect = isFromFileDrop ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Dropping of adaptables over the window
        /// </summary>
        private void VMainControl_DragDrop(object sender, DragEventArgs e)
        {
            object target = e.Data.GetData("FileDrop");

            if (target is String[])
            {
				BringToFront();
                string[] paths = target as String[];
				foreach (string s in paths)
				{
					if(s.ToLower().EndsWith("a2l"))
					{
						mXcpApplicationServices.AddA2LFile(s);
					}
					else if(s.ToLower().EndsWith("xcpcfg"))
					{
						mXcpApplicationServices.ImportDevice(s);
					}
				}
            }
        }

        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// initialize the main control with the specified devices
        /// </summary>
        public void Init(List<VDevice> deviceList)
        {
            foreach (VDevice device in deviceList)
            {
                AddDevice(device);
            }
        }

        private void AddDevice(VDevice device)
        {
            device.DeviceStateChanged += new VDevice.DeviceStateChangedHandler(mToolbarView.Device_DeviceStateChanged);
			device.DeviceNameChanged += new VDevice.DeviceNameChangedHandler(Model_DeviceNameChanged);
			device.MeasurementGroupActiveChanged += new VDevice.MeasurementGroupActiveChangedHandler(Model_MeasurementGroupActiveChanged);
			device.NetworkSettings.BusChanged += new VNetworkSettings.BusChangedHandler(Model_BusChanged);
            device.NetworkSettings.NetworkNameChanged += new VNetworkSettings.NetworkNameChangedHandler(Model_NetworkNameChanged);
            device.ActivationChanged += new VDevice.ActivationChangedHandler(Model_DeviceActivationChanged);
            device.ValidChanged += new VDevice.ValidChangedHandler(Model_DeviceValidChanged);

            mDeviceViewManager.CreateDeviceView(device);
            mTreeControl.AddDevice(new VTreeItemDevicePresenter(device));

			VCallbackProvider.Instance.SetDirty();
		}

		internal void Model_DeviceCreated(DeviceCreatedEventArgs e)
        {
            if (e.Device == null) return;
            AddDevice(e.Device);
        }

		internal void Model_DeviceRemoved(DeviceRemovedEventArgs e)
        {
            if (e.Device == null) return;

            e.Device.DeviceStateChanged -= mToolbarView.Device_DeviceStateChanged;
			e.Device.DeviceNameChanged -= Model_DeviceNameChanged;
			e.Device.MeasurementGroupActiveChanged -= Model_MeasurementGroupActiveChanged;
			e.Device.NetworkSettings.BusChanged -= Model_BusChanged;
            e.Device.NetworkSettings.NetworkNameChanged -= Model_NetworkNameChanged;
            e.Device.ActivationChanged -= Model_DeviceActivationChanged;
            e.Device.ValidChanged -= Model_DeviceValidChanged;

            // remove the view
            if (mTreeControl.RemoveDevice(e.Device) &&
                mDeviceViewManager.RemoveDeviceView(e.Device) &&
                mDeviceViewManager.Count == 0)
            {
                mSplitPanelControl.PanelRight.Controls.Clear();
            }

            // enforce a reset of signal grid if device is removed (MKS-27246) 
            mSignalGridControl.DeviceRemoved(e.Device);
        }

		private void Model_DeviceNameChanged(DeviceNameChangedEventArgs e)
		{
            mFocusController.SnapShot();

			mTreeControl.Reset();

			mDeviceViewManager.Refresh();

            mFocusController.ResetFocus();
		}

		private void Model_MeasurementGroupActiveChanged(MeasurementGroupActiveChangedEventArgs e)
		{
			mToolbarView.Refresh();
			mTreeControl.Refresh();
		}

        private void Model_BusChanged(VBus bus)
        {
            mFocusController.SnapShot();

            mTreeControl.Reset();

            mFocusController.ResetFocus();
        }

        private void Model_NetworkNameChanged()
        {
            mFocusController.SnapShot();

            mTreeControl.Reset();

            mFocusController.ResetFocus();
        }

        private void Model_DeviceActivationChanged()
        {
            mToolbarView.Refresh();
            mTreeControl.Refresh();
            mDeviceViewManager.Refresh();
        }

        private void Model_DeviceValidChanged()
        {
            mFocusController.SnapShot();

            mTreeControl.Reset();

            mDeviceViewManager.Refresh();

            mFocusController.ResetFocus();
        }

        /// <summary>
        /// Database was changed - update the views
        /// </summary>
		internal void Model_DataLoaded()
        {
            mDeviceViewManager.Refresh();
        }

        /// <summary>
        /// One or many values have change - refresh the views
        /// </summary>
        internal void Model_RefreshRequired()
        {
            mDeviceViewManager.Refresh();
        }

        #endregion

        private void mBtnAdd_Click(object sender, EventArgs e)
        {
			mXcpApplicationServices.AddDevice();
        }

        private void mBtnImportECU_Click(object sender, EventArgs e)
        {
            mXcpApplicationServices.ImportDevice();
        }

        private void mBtnExportECU_Click(object sender, EventArgs e)
        {
            VectorSaveFileDialog filterDialog = new VectorSaveFileDialog();
            string filters = string.Empty;
            int canWinIndex = 1;
            for (int j = 0; j < mExportVersionList.Count; j++)
            {
                filters = filters + mExportVersionList[j].GetExportString() + " " + Resources.StrExportFileFilter + "|";
                if (mExportVersionList[j].GetCANwinVersion() == XcpCANwinVersion.eCANwin90)
                    canWinIndex = j + 1;
            }
            // Remove the trailing '|'
            filters = filters.Substring(0, filters.Length - 1);

            filterDialog.Filter = filters;

            // without LIN we set the 9.0 export as default,
            // otherwise the first export entry is the default
            filterDialog.FilterIndex = mXcpApplicationServices.ContainsLIN() ? 1 : canWinIndex;
            filterDialog.RestoreDirectory = true;
            filterDialog.CheckFileExists = false;
            filterDialog.CheckPathExists = true;
            if (filterDialog.ShowDialog() == DialogResult.OK)
            {
				mXcpApplicationServices.ExportDevice(filterDialog.FileName, mExportVersionList[filterDialog.FilterIndex - 1].GetCANwinVersion());
            }
        }

        private void RemoveDevice()
        {
            if (VXcpConfigurator.IsMeasurementStarting)
                return;

            VTreeItemDevice device = mTreeControl.GetSelectedDevice();
            if (device != null)
            {
				mXcpApplicationServices.RemoveDevice(device.Device);
            }

            // update the toolbar with the new selection, since RemoveDevice() does not refresh it
            VTreeItemDevice next = mTreeControl.GetSelectedDevice();
            VDevice nextDevice = (next != null) ? next.Device : null;
            mToolbarView.DeviceRemoved(nextDevice);

            VCallbackProvider.Instance.SetDirty();
		}

        private void mBtnRemove_Click(object sender, EventArgs e)
        {
            RemoveDevice();
        }

        private void mTreeControl_TreeItemDeviceRemoving(object sender, TreeItemDeviceRemovingEventArgs e)
        {
            RemoveDevice();
        }

		private void mTreeControl_TreeItemDeviceResetting(object sender, TreeItemDeviceResettingEventArgs e)
		{
			ResetDevice();
		}

        private void mTreeControl_TreeItemDeviceImportingSettings(object sender, TreeItemDeviceImportingSettingsEventArgs e)
        {
            ImportCANapeSettings();
        }

        private void mBtnSlaveRtAction_Click(object sender, EventArgs e)
        {
            if (!VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

            VTreeItemDevice device = mTreeControl.GetSelectedDevice();
            if (device != null &&
                (device.Device.State != VDevice.DeviceState.Connecting &&
                 device.Device.State != VDevice.DeviceState.Disconnecting))
            {
                SlaveRtAction(device.Device);
            }
        }

        private void mTreeControl_XcpSlaveRtAction(VDevice device)
        {
            if (!VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

            SlaveRtAction(device);
        }

        private void SlaveRtAction(VDevice device)
        {
            if (!device.IsRuntimeCapable())
            {
                return;
            }

            EcuRtAction action = device.Connected ? EcuRtAction.Disconnect : EcuRtAction.Connect;

            device.SetState(action);

            VMeasurementGroup selectedMeasurementGroup = device.GetActiveMeasurementGroup();
            mXcpApplicationServices.RaiseXcpSlaveRtAction(selectedMeasurementGroup, action);
        }

        private void mDeviceViewManager_DatabaseReplaced(VDevice device, string newAbsoluteDatabaseFileName)
        {
            mXcpApplicationServices.ReplaceDatabase(device, newAbsoluteDatabaseFileName);
        }

        private void mTreeControl_TreeItemDeviceSelected(object sender, TreeItemDeviceSelectedEventArgs e)
        {
            Control deviceView = mDeviceViewManager.GetDeviceView(e.Device);
            if (deviceView != null)
            {
                mSplitPanelControl.PanelRight.Controls.Clear();
                mSplitPanelControl.PanelRight.Controls.Add(deviceView);
                mToolbarView.DeviceSelected();
            }
        }

		private void mTreeControl_TreeItemMeasurementGroupSelected(object sender, TreeItemMeasurementGroupSelectedEventArgs e)
		{
			mSplitPanelControl.PanelRight.Controls.Clear();
			mSignalGridControl.DataChanged(e.MeasurementGroup, e.SignalPresenterList);
			mSplitPanelControl.PanelRight.Controls.Add(mSignalGridControl);
			mToolbarView.MeasurementGroupSelected();
		}

		private void mTreeControl_TreeItemSignalGroupSelected(object sender, TreeItemSignalGroupSelectedEventArgs e)
		{
			mSplitPanelControl.PanelRight.Controls.Clear();
			mSignalGridControl.DataChanged(e.MeasurementGroup, e.SignalPresenterList);
			mSplitPanelControl.PanelRight.Controls.Add(mSignalGridControl);
			mToolbarView.SignalGroupSelected();
		}

		private void mBtnReset_Click(object sender, EventArgs e)
		{
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

			ResetDevice();
		}

		private void ResetDevice()
		{
			VTreeItemDevice treeItem = mTreeControl.GetSelectedDevice();
			if (treeItem == null)
			{
				return;
			}

			VDevice device = treeItem.Device;
			if (device == null)
			{
				return;
			}

			mDeviceViewManager.Reset(device);

			VCallbackProvider.Instance.SetDirty();
		}

		private void mBtnImportDeviceSettings_Click(object sender, EventArgs e)
		{
			ImportCANapeSettings();
		}

		private void ImportCANapeSettings()
		{
			VTreeItemDevice treeItem = mTreeControl.GetSelectedDevice();
			if (treeItem == null)
			{
				return;
			}

			VDevice device = treeItem.Device;
			if (device == null)
			{
				return;
			}

			string filename = XcpUtilities.GetCANapeFileFromUser();
			if (filename.Length > 0)
			{
				VCANapeReader reader = new VCANapeReader(filename);
				reader.ImportTo(device);
				device.Refresh();
			}
		}

		private void mBtnAddMeasurementGroup_Click(object sender, EventArgs e)
		{
			AddMeasurementGroup();
		}

		private void mTreeControl_TreeItemMeasurementGroupAdding(object sender)
		{
			AddMeasurementGroup();
		}

		private void mBtnImportMeasurementGroup_Click(object sender, EventArgs e)
		{
			ImportMeasurementGroup();
		}

		private void mTreeControl_TreeItemMeasurementGroupImporting(object sender)
		{
			ImportMeasurementGroup();
		}

		private void mBtnExportMeasurementGroup_Click(object sender, EventArgs e)
		{
			DevExpress.XtraTreeList.Nodes.TreeListNode node = mTreeControl.TreeList.FocusedNode;
			if (node != null)
			{
				VTreeItem data = (VTreeItem)mTreeControl.TreeList.GetDataRecordByNode(node);
				if (data != null && data is VTreeItemMeasurementGroup)
				{
					VMeasurementGroup mg = (data as VTreeItemMeasurementGroup).MeasurementGroup;
					ExportMeasurementGroup(mg, mg.SignalInstanceList);
				}
				else if (data != null && data is VTreeItemSignalGroup)
				{
					VTreeItemSignalGroup parent = (VTreeItemSignalGroup)(data);
					ExportMeasurementGroup(parent.MeasurementGroup, parent.SignalGroupInstance.SignalInstanceList);
				}
			}
		}

		private void mTreeControl_TreeItemMeasurementGroupExporting(object sender)
		{
			VTreeItemMeasurementGroup treeItem = mTreeControl.GetSelectedMeasurementGroup();
			if (treeItem != null)
			{
				ExportMeasurementGroup(treeItem.MeasurementGroup, treeItem.MeasurementGroup.SignalInstanceList);
			}
		}

	    private void mTreeControl_TreeItemSignalGroupExporting(object sender)
	    {
	        VTreeItemSignalGroup signalGroup = mTreeControl.GetSelectedSignalGroup();
	        if (signalGroup != null)
	        {
	            ExportMeasurementGroup(signalGroup.MeasurementGroup, signalGroup.SignalGroupInstance.SignalInstanceList);
	        }
	    }

		private void AddMeasurementGroup()
		{
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

			VTreeItemDevice treeItem = mTreeControl.GetSelectedDevice();
			if (treeItem != null)
			{
				treeItem.Device.CreateMeasurementGroup(treeItem.Device.GetDefaultMeasurementGroupName());
			}

			VCallbackProvider.Instance.SetDirty();
		}

		private void ImportMeasurementGroup()
		{
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

			VTreeItemDevice treeItem = mTreeControl.GetSelectedDevice();
			if (treeItem != null)
			{
				string[] filenames = XcpUtilities.GetMeasurementGroupImportFileFromUser();
				if (filenames.Length > 0)
				{
					foreach (string filename in filenames)
					{
						IMeasurementGroupImport importer = VXcpPeristencyFactory.CreateImportFileReader(filename, treeItem.Device);
						if (importer == null)
						{
							break;
						}

						IList<string> noParams = new List<string>();
						VMeasurementGroup mg = importer.ImportMeasurementGroup(noParams);
						if (mg != null)
						{
							mg.Refresh();

							if (noParams.Count > 0)
							{
								String fileBaseName = System.IO.Path.GetFileName(filename);
								String msg = String.Format(Resources.StrParamsNotFoundWarning, fileBaseName, noParams.Count, treeItem.Device.Name);
								VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.eSeverityWarn, msg);
								foreach (string s in noParams)
									VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.eSeverityWarn, s);
								noParams.Clear();
							}

							VCallbackProvider.Instance.SetDirty();
						}
					}
				}
			}
		}

		private void ExportMeasurementGroup(VMeasurementGroup group, VSignalInstanceList signalList)
		{
			string filename = XcpUtilities.GetMeasurementGroupExportFileFromUser();
			if (filename != string.Empty)
			{
				IMeasurementGroupExport exporter = VXcpPeristencyFactory.CreateExportFileWriter(filename, group.Device, group, signalList);
				if (exporter != null)
				{
					exporter.ExportMeasurementGroup();
				}
			}
		}

		private void RemoveMeasurementGroup()
		{
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

			VTreeItemMeasurementGroup treeItem = mTreeControl.GetSelectedMeasurementGroup();
			if (treeItem != null)
			{
				treeItem.MeasurementGroup.Device.RemoveMeasurementGroup(treeItem.MeasurementGroup);
			}

			VCallbackProvider.Instance.SetDirty();
		}

        private void DuplicateMeasurementGroup()
        {
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }

            VTreeItemMeasurementGroup treeItem = mTreeControl.GetSelectedMeasurementGroup();
            if (treeItem != null)
            {
                treeItem.MeasurementGroup.Device.DuplicateMeasurementGroup(treeItem.MeasurementGroup);
            }

            VCallbackProvider.Instance.SetDirty();
        }

        private void mBtnRemoveMeasurementGroup_Click(object sender, EventArgs e)
        {
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }
            RemoveMeasurementGroup();
        }

        private void mTreeControl_TreeItemMeasurementGroupRemoving(object sender, TreeItemMeasurementGroupRemovingEventArgs e)
        {
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }
            RemoveMeasurementGroup();
        }

        private void mBtnDuplicateMeasurementGroup_Click(object sender, EventArgs e)
        {
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                return;
            }
            DuplicateMeasurementGroup();
        }

        private void mTreeControl_TreeItemMeasurementGroupDuplicating(object sender, TreeItemMeasurementGroupDuplicatingEventArgs e)
        {
            DuplicateMeasurementGroup();
        }

        private void mBtnSearch_Click(object sender, EventArgs e)
        {
            mSignalGridControl.ToggleFindPanel();
        }

        private void mTreeControl_TreeControlSearchRequested(object sender)
        {
            mSignalGridControl.ToggleFindPanel();
        }

        private void mBtnViewA2L_Click(object sender, EventArgs e)
        {
            VTreeItemDevice treeItem = mTreeControl.GetSelectedDevice();
            if (treeItem != null)
            {
				VCallbackProvider.Instance.OpenA2LViewer(treeItem.Device.Database.AbsoluteFileName);
            }
        }

		private void mBtnBestFitAll_Click(object sender, EventArgs e)
		{
			mTreeControl.BestFitAll();
			mSignalGridControl.BestFitAll();
		}

		private void mBtnConfiguredFilter_Click(object sender, EventArgs e)
		{
			mSignalGridControl.ToggleConfiguredSignalsFilter(mBtnConfiguredFilter.Checked);
		}

		private void mSignalGridControl_OnConfiguredParametersVisibilityChanged(object sender, bool value)
		{
			mBtnConfiguredFilter.Checked = value;
		}

		/// <summary>Called to request an XCP SlaveRtAction, triggered directly by a grid control view.</summary>
		private void mSignalGridControl_UploadSysVar(VDevice device, VSignalInstance signal)
		{
			if (!device.IsRuntimeCapable())
			{
				return;
			}

			mXcpApplicationServices.RaiseXcpSlaveRtAction(signal, EcuRtAction.Upload);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip mToolBarControl;
		private System.Windows.Forms.ToolStripButton mBtnAdd;
		private System.Windows.Forms.ToolStripButton mBtnRemove;
		private System.Windows.Forms.ToolStripButton mBtnReset;
		private System.Windows.Forms.ToolStripButton mBtnAddMeasurementGroup;
		private System.Windows.Forms.ToolStripButton mBtnRemoveMeasurementGroup;
		private System.Windows.Forms.ToolStripButton mBtnSlaveRtAction;
		private System.Windows.Forms.ToolStripButton mBtnSearch;
		private System.Windows.Forms.ToolStripButton mBtnBestFitAll;
		private System.Windows.Forms.ToolStripButton mBtnViewA2L;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private VSplitPanelControl mSplitPanelControl;
		private VTreeControl mTreeControl;
		private System.Windows.Forms.ToolStripButton mBtnConfiguredFilter;
		private System.Windows.Forms.ToolStripButton mBtnExportMeasurementGroup;
		private System.Windows.Forms.ToolStripButton mBtnImportMeasurementGroup;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton mBtnDuplicateMeasurementGroup;
		private System.Windows.Forms.ToolStripButton mBtnImportDeviceSettings;
		private System.Windows.Forms.ToolStripButton mBtnImportECU;
		private System.Windows.Forms.ToolStripButton mBtnExportECU;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VMainControl));
			this.mSplitPanelControl = new VSplitPanelControl();
			this.mTreeControl = new VTreeControl();
			this.mToolBarControl = new System.Windows.Forms.ToolStrip();
			this.mBtnAdd = new System.Windows.Forms.ToolStripButton();
			this.mBtnRemove = new System.Windows.Forms.ToolStripButton();
			this.mBtnImportECU = new System.Windows.Forms.ToolStripButton();
			this.mBtnExportECU = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mBtnImportDeviceSettings = new System.Windows.Forms.ToolStripButton();
			this.mBtnReset = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mBtnAddMeasurementGroup = new System.Windows.Forms.ToolStripButton();
			this.mBtnDuplicateMeasurementGroup = new System.Windows.Forms.ToolStripButton();
			this.mBtnRemoveMeasurementGroup = new System.Windows.Forms.ToolStripButton();
			this.mBtnImportMeasurementGroup = new System.Windows.Forms.ToolStripButton();
			this.mBtnExportMeasurementGroup = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.mBtnSlaveRtAction = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mBtnSearch = new System.Windows.Forms.ToolStripButton();
			this.mBtnConfiguredFilter = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mBtnBestFitAll = new System.Windows.Forms.ToolStripButton();
			this.mBtnViewA2L = new System.Windows.Forms.ToolStripButton();
			this.mSplitPanelControl.PanelLeft.SuspendLayout();
			this.mSplitPanelControl.SuspendLayout();
			this.mToolBarControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// mSplitPanelControl
			// 
			resources.ApplyResources(this.mSplitPanelControl, "mSplitPanelControl");
			this.mSplitPanelControl.Name = "mSplitPanelControl";
			// 
			// mSplitPanelControl.PanelLeft
			// 
			this.mSplitPanelControl.PanelLeft.Controls.Add(this.mTreeControl);
			resources.ApplyResources(this.mSplitPanelControl.PanelLeft, "mSplitPanelControl.PanelLeft");
			this.mSplitPanelControl.PanelLeft.Name = "PanelLeft";
			// 
			// mSplitPanelControl.PanelRight
			// 
			this.mSplitPanelControl.PanelRight.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.mSplitPanelControl.PanelRight, "mSplitPanelControl.PanelRight");
			this.mSplitPanelControl.PanelRight.Name = "PanelRight";
			// 
			// mTreeControl
			// 
			resources.ApplyResources(this.mTreeControl, "mTreeControl");
			this.mTreeControl.Name = "mTreeControl";
			// 
			// mToolBarControl
			// 
			this.mToolBarControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mToolBarControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mBtnAdd,
			this.mBtnRemove,
			this.mBtnImportECU,
			this.mBtnExportECU,
			this.toolStripSeparator2,
			this.mBtnImportDeviceSettings,
			this.mBtnReset,
			this.toolStripSeparator1,
			this.mBtnAddMeasurementGroup,
			this.mBtnDuplicateMeasurementGroup,
			this.mBtnRemoveMeasurementGroup,
			this.mBtnImportMeasurementGroup,
			this.mBtnExportMeasurementGroup,
			this.toolStripSeparator5,
			this.mBtnSlaveRtAction,
			this.toolStripSeparator3,
			this.mBtnSearch,
			this.mBtnConfiguredFilter,
			this.toolStripSeparator4,
			this.mBtnBestFitAll,
			this.mBtnViewA2L});
			resources.ApplyResources(this.mToolBarControl, "mToolBarControl");
			this.mToolBarControl.Name = "mToolBarControl";
			// 
			// mBtnAdd
			// 
			this.mBtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnAdd.DoubleClickEnabled = true;
			this.mBtnAdd.Image = Resources.ECUNew;
			resources.ApplyResources(this.mBtnAdd, "mBtnAdd");
			this.mBtnAdd.Name = "mBtnAdd";
			this.mBtnAdd.Click += new System.EventHandler(this.mBtnAdd_Click);
			// 
			// mBtnRemove
			// 
			this.mBtnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnRemove.Image = Resources.ECUDelete;
			resources.ApplyResources(this.mBtnRemove, "mBtnRemove");
			this.mBtnRemove.Name = "mBtnRemove";
			this.mBtnRemove.Click += new System.EventHandler(this.mBtnRemove_Click);
			// 
			// mBtnImportECU
			// 
			this.mBtnImportECU.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnImportECU.DoubleClickEnabled = true;
			this.mBtnImportECU.Image = Resources.ImportECU;
			resources.ApplyResources(this.mBtnImportECU, "mBtnImportECU");
			this.mBtnImportECU.Name = "mBtnImportECU";
			this.mBtnImportECU.Click += new System.EventHandler(this.mBtnImportECU_Click);
			// 
			// mBtnExportECU
			// 
			this.mBtnExportECU.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnExportECU.DoubleClickEnabled = true;
			this.mBtnExportECU.Image = Resources.ExportECU;
			resources.ApplyResources(this.mBtnExportECU, "mBtnExportECU");
			this.mBtnExportECU.Name = "mBtnExportECU";
			this.mBtnExportECU.Click += new System.EventHandler(this.mBtnExportECU_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// mBtnImportDeviceSettings
			// 
			this.mBtnImportDeviceSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnImportDeviceSettings.DoubleClickEnabled = true;
			this.mBtnImportDeviceSettings.Image = Resources.ImportECUSettings;
			resources.ApplyResources(this.mBtnImportDeviceSettings, "mBtnImportDeviceSettings");
			this.mBtnImportDeviceSettings.Name = "mBtnImportDeviceSettings";
			this.mBtnImportDeviceSettings.Click += new System.EventHandler(this.mBtnImportDeviceSettings_Click);
			// 
			// mBtnReset
			// 
			this.mBtnReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnReset.Image = Resources.ECUReload;
			resources.ApplyResources(this.mBtnReset, "mBtnReset");
			this.mBtnReset.Name = "mBtnReset";
			this.mBtnReset.Click += new System.EventHandler(this.mBtnReset_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// mBtnAddMeasurementGroup
			// 
			this.mBtnAddMeasurementGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnAddMeasurementGroup.Image = Resources.GroupNew;
			resources.ApplyResources(this.mBtnAddMeasurementGroup, "mBtnAddMeasurementGroup");
			this.mBtnAddMeasurementGroup.Name = "mBtnAddMeasurementGroup";
			this.mBtnAddMeasurementGroup.Click += new System.EventHandler(this.mBtnAddMeasurementGroup_Click);
			// 
			// mBtnDuplicateMeasurementGroup
			// 
			this.mBtnDuplicateMeasurementGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnDuplicateMeasurementGroup.Image = Resources.GroupDuplicate;
			resources.ApplyResources(this.mBtnDuplicateMeasurementGroup, "mBtnDuplicateMeasurementGroup");
			this.mBtnDuplicateMeasurementGroup.Name = "mBtnDuplicateMeasurementGroup";
			this.mBtnDuplicateMeasurementGroup.Click += new System.EventHandler(this.mBtnDuplicateMeasurementGroup_Click);
			// 
			// mBtnRemoveMeasurementGroup
			// 
			this.mBtnRemoveMeasurementGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnRemoveMeasurementGroup.Image = Resources.GroupDelete;
			resources.ApplyResources(this.mBtnRemoveMeasurementGroup, "mBtnRemoveMeasurementGroup");
			this.mBtnRemoveMeasurementGroup.Name = "mBtnRemoveMeasurementGroup";
			this.mBtnRemoveMeasurementGroup.Click += new System.EventHandler(this.mBtnRemoveMeasurementGroup_Click);
			// 
			// mBtnImportMeasurementGroup
			// 
			this.mBtnImportMeasurementGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnImportMeasurementGroup.DoubleClickEnabled = true;
			this.mBtnImportMeasurementGroup.Image = Resources.ImportMeasGroup;
			this.mBtnImportMeasurementGroup.Name = "mBtnImportMeasurementGroup";
			resources.ApplyResources(this.mBtnImportMeasurementGroup, "mBtnImportMeasurementGroup");
			this.mBtnImportMeasurementGroup.Click += new System.EventHandler(this.mBtnImportMeasurementGroup_Click);
			// 
			// mBtnExportMeasurementGroup
			// 
			this.mBtnExportMeasurementGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnExportMeasurementGroup.DoubleClickEnabled = true;
			this.mBtnExportMeasurementGroup.Image = Resources.ExportMeasGroup;
			this.mBtnExportMeasurementGroup.Name = "mBtnExportMeasurementGroup";
			resources.ApplyResources(this.mBtnExportMeasurementGroup, "mBtnExportMeasurementGroup");
			this.mBtnExportMeasurementGroup.Click += new System.EventHandler(this.mBtnExportMeasurementGroup_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// mBtnSlaveRtAction
			// 
			this.mBtnSlaveRtAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnSlaveRtAction.Image = Resources.ConnectGray;
			resources.ApplyResources(this.mBtnSlaveRtAction, "mBtnSlaveRtAction");
			this.mBtnSlaveRtAction.Name = "mBtnSlaveRtAction";
			this.mBtnSlaveRtAction.Click += new System.EventHandler(this.mBtnSlaveRtAction_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// mBtnSearch
			// 
			this.mBtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnSearch.Image = Resources.Find;
			resources.ApplyResources(this.mBtnSearch, "mBtnSearch");
			this.mBtnSearch.Name = "mBtnSearch";
			this.mBtnSearch.Click += new System.EventHandler(this.mBtnSearch_Click);
			// 
			// mBtnConfiguredFilter
			// 
			this.mBtnConfiguredFilter.CheckOnClick = true;
			this.mBtnConfiguredFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnConfiguredFilter.Image = Resources.Filter;
			resources.ApplyResources(this.mBtnConfiguredFilter, "mBtnConfiguredFilter");
			this.mBtnConfiguredFilter.Name = "mBtnConfiguredFilter";
			this.mBtnConfiguredFilter.Click += new System.EventHandler(this.mBtnConfiguredFilter_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// mBtnBestFitAll
			// 
			this.mBtnBestFitAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnBestFitAll.Image = Resources.FitAllColumns;
			resources.ApplyResources(this.mBtnBestFitAll, "mBtnBestFitAll");
			this.mBtnBestFitAll.Name = "mBtnBestFitAll";
			this.mBtnBestFitAll.Click += new System.EventHandler(this.mBtnBestFitAll_Click);
			// 
			// mBtnViewA2L
			// 
			this.mBtnViewA2L.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mBtnViewA2L.Image = Resources.ASAP2Viewer;
			resources.ApplyResources(this.mBtnViewA2L, "mBtnViewA2L");
			this.mBtnViewA2L.Name = "mBtnViewA2L";
			this.mBtnViewA2L.Click += new System.EventHandler(this.mBtnViewA2L_Click);
			// 
			// VMainControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mSplitPanelControl);
			this.Controls.Add(this.mToolBarControl);
			this.Name = "VMainControl";
			this.mSplitPanelControl.PanelLeft.ResumeLayout(false);
			this.mSplitPanelControl.ResumeLayout(false);
			this.mToolBarControl.ResumeLayout(false);
			this.mToolBarControl.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
