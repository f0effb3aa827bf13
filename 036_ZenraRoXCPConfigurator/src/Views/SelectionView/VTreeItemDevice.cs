/*
 * Represents one device as a node in a DevExpress tree list, with one child node for each of the
 * device's measurement groups, and keeps those children in step with the model. The constructor
 * builds children for the groups that already exist and subscribes to the device's group-created
 * and group-removed events. Those handlers add or remove the matching child and attach or detach
 * the group's refresh handler, which makes the parent control reload its data source. Dispose
 * removes these subscriptions and disposes the children, so it should run before the node is
 * discarded.
 */
using System;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Utilities;

using DevExpress.XtraTreeList.Nodes;


namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    class VTreeItemDevice : VTreeItem, IDisposable
    {
        #region Construction, destruction
        public VTreeItemDevice(
            VTreeControl parent,
            VTreeItemDevicePresenter devicePresenter
            ) : base(parent, devicePresenter)
        {
            mDevicePresenter = devicePresenter;

            // Both handlers compare the event's device with this one, so events about groups of
            // other devices are ignored.
            mDevicePresenter.Device.MeasurementGroupCreated += Model_MeasurementGroupCreated;
            mDevicePresenter.Device.MeasurementGroupRemoved += Model_MeasurementGroupRemoved;

            // Every icon index starts as RemoteOff; GetImageIndex gives the index that matches the
            // device's state.
            ImageIndex           = (int)eUIImages.RemoteOff;
            DefaultImageIndex    = (int)eUIImages.RemoteOff;
            ExpandedImageIndex   = (int)eUIImages.RemoteOff;

            foreach( VMeasurementGroup measurementGroup in mDevicePresenter.Device.MeasurementGroupList )
            {
                // Passing false adds the groups that already exist without moving the tree's focus
                // to them.
                AddMeasurementGroup( new VTreeItemMeasurementGroupPresenter(measurementGroup), false);
                measurementGroup.RefreshRequired += MeasurementGroup_RefreshRequired;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The null check keeps a second Dispose call from unsubscribing again. After disposal,
            // XcpType, Active, Valid, Device and GetImageIndex throw because the presenter is
            // null.
            if (mDevicePresenter != null)
            {
                mDevicePresenter.Device.MeasurementGroupCreated -= Model_MeasurementGroupCreated;
                mDevicePresenter.Device.MeasurementGroupRemoved -= Model_MeasurementGroupRemoved;
                mDevicePresenter = null;
            }

            foreach (VTreeItem child in Children)
            {
                // The cast assumes every child is a VTreeItemMeasurementGroup; any other child
                // type throws InvalidCastException here.
                VTreeItemMeasurementGroup measurementGroupItem = (VTreeItemMeasurementGroup)child;
                measurementGroupItem.MeasurementGroup.RefreshRequired -= MeasurementGroup_RefreshRequired;
                measurementGroupItem.Dispose();
            }
            Children.Clear();
        }
        #endregion

        #region Properties
        public override XcpType XcpType
        {
            get
            {
                return mDevicePresenter.Device.XcpType;
            }
        }

        /// <summary>
        /// Connecting, Disconnecting, ConnectError and DisconnectError all map to the
        /// RemoteConnecting icon, and any state not listed falls back to RemoteOff.
        /// </summary>
        public int GetImageIndex()
        {
            if (mDevicePresenter.Device.State == VDevice.DeviceState.Disabled)
                return (int)eUIImages.RemoteOff;

            if (mDevicePresenter.Device.State == VDevice.DeviceState.Connecting)
                return (int)eUIImages.RemoteConnecting;

            if (mDevicePresenter.Device.State == VDevice.DeviceState.Connected)
                return (int)eUIImages.RemoteOverall;

            if (mDevicePresenter.Device.State == VDevice.DeviceState.Disconnecting)
                return (int)eUIImages.RemoteConnecting;

            if (mDevicePresenter.Device.State == VDevice.DeviceState.Disconnected)
                return (int)eUIImages.RemoteDisconnected;

            if (mDevicePresenter.Device.State == VDevice.DeviceState.ConnectError)
                return (int)eUIImages.RemoteConnecting;

            if (mDevicePresenter.Device.State == VDevice.DeviceState.DisconnectError)
                return (int)eUIImages.RemoteConnecting;

            return (int)eUIImages.RemoteOff;
        }

        public bool Active
        {
            get
            {
                // Reads and writes go straight to the device's data object; this setter raises no
                // notification of its own.
                return mDevicePresenter.Device.Data.Active;
            }
            set
            {
                mDevicePresenter.Device.Data.Active = value;
            }
        }

        public bool Valid
        {
            get { return mDevicePresenter.Device.Valid; }
        }

        public VDevice Device
        {
            get { return mDevicePresenter.Device; }
        }

        #endregion

        #region Private functions

        private void AddMeasurementGroup(VTreeItemMeasurementGroupPresenter measurementGroupPresenter, bool selectNewItem)
        {
            VTreeItem newMeasurementGroup = new VTreeItemMeasurementGroup( Parent, measurementGroupPresenter );
            Children.Add( newMeasurementGroup );

            if(selectNewItem)
            {
                // The tree node is found through its data record, and focus moves only when that
                // node exists.
                TreeListNode node = VTreeListHelper.Instance.GetNodeByDataRecord(mParent.TreeList, newMeasurementGroup);
                if (node != null)
                    mParent.TreeList.FocusedNode = node;
            }
        }

        private void RemoveMeasurementGroup(VMeasurementGroup group)
        {
            foreach (VTreeItem child in Children)
            {
                VTreeItemMeasurementGroup measurementGroupItem = (VTreeItemMeasurementGroup)child;

                if (measurementGroupItem.MeasurementGroup == group)
                {
                    // The return just below ends the loop as soon as the collection changes, so
                    // the enumerator never advances past a removal, and only the first matching
                    // child is removed.
                    Children.Remove(child);
                    measurementGroupItem.Dispose();
                    return;
                }
            }

        }
        #endregion

        #region Private attributes
        private VTreeItemDevicePresenter mDevicePresenter;
        #endregion

        #region EventHandling
        private void Model_MeasurementGroupCreated(MeasurementGroupCreatedEventArgs e)
        {
            // Check for changes in this device
            if (mDevicePresenter.Device == e.MeasurementGroup.Device)
            {
                // A duplicated group is added without taking focus, while a newly created group is
                // selected.
                AddMeasurementGroup(new VTreeItemMeasurementGroupPresenter(e.MeasurementGroup), !e.Duplicated);
                e.MeasurementGroup.RefreshRequired += MeasurementGroup_RefreshRequired;

             }
        }

        private void Model_MeasurementGroupRemoved(MeasurementGroupRemovedEventArgs e)
        {
            // Check for changes in this device
            if (mDevicePresenter.Device == e.MeasurementGroup.Device)
            {
                RemoveMeasurementGroup(e.MeasurementGroup);
                // Detaching here matches the attach in the created handler, so a removed group no
                // longer triggers refreshes.
                e.MeasurementGroup.RefreshRequired -= MeasurementGroup_RefreshRequired;
            }
        }

        private void MeasurementGroup_RefreshRequired(VMeasurementGroup group)
        {
            // A refresh request from any single group reloads the parent control's whole data
            // source.
            mParent.RefreshDataSource();

        }
        #endregion
    }
}
