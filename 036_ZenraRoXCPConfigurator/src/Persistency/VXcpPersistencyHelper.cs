/*
 * Decides which devices and device property grids can be written for a target persistency version,
 * based on the CANwin version that target reports. A single instance is created on first access
 * and shared by all callers. Up to CANwin 9.0, only the CCP, CAN, Ethernet and FlexRay grids found
 * by type in the device view dictionary are collected. Later versions take every non-null grid by
 * index. IsCompatible narrows the allowed XCP types by the same version bounds, and the two LIN
 * checks scan a device list.
 */
using JaldaNex.Serialization;
using System.Collections.Generic;
using DevExpress.XtraVerticalGrid;
using ZenraRo.XCPConfigurator.Views.MainView;
using ZenraRo.XCPConfigurator.Model;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Views.DeviceView;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Persistency
{
    class VXcpPersistencyHelper
    {
        static VXcpPersistencyHelper mInstance;
        VXcpPersistencyHelper()
        {
        }

        public static VXcpPersistencyHelper Instance
        {
            get
            {
                // The constructor is private, so this getter is the only way to obtain an
                // instance, and the same object is returned afterwards.
                if (mInstance == null)
                {
                    mInstance = new VXcpPersistencyHelper();
                }
                return mInstance;
            }
        }

        public List<PropertyGridControl> GetCompatibleDeviceViewControls(VXcpPersistencyVersion targetVersion, VDeviceViewManager deviceViewManager)
        {
            List<PropertyGridControl> compatibleDeviceProps = new List<PropertyGridControl>();

            Dictionary<VDevice, Control> deviceViewDictionary = deviceViewManager.DeviceViewDictionary;
            // Targets at or below CANwin 9.0 take this branch, and the list order follows the
            // dictionary's enumeration rather than device indices.
            if (targetVersion.GetCANwinVersion() <= XcpCANwinVersion.eCANwin90)
            {
                foreach (var item in deviceViewDictionary)
                {
                    if (item.Value is VPropertyGridCCP)
                    {
                        VPropertyGridCCP ccpDeviceProps = (VPropertyGridCCP)item.Value;
                        compatibleDeviceProps.Add(ccpDeviceProps.PropertyGridControl);
                    }
                    else if (item.Value is VPropertyGridCAN)
                    {
                        VPropertyGridCAN canDeviceProps = (VPropertyGridCAN)item.Value;
                        compatibleDeviceProps.Add(canDeviceProps.PropertyGridControl);
                    }
                    else if (item.Value is VPropertyGridEthernet)
                    {
                        VPropertyGridEthernet ethDeviceProps = (VPropertyGridEthernet)item.Value;
                        compatibleDeviceProps.Add(ethDeviceProps.PropertyGridControl);
                    }
                    else if (item.Value is VPropertyGridFlexRay)
                    {
                        VPropertyGridFlexRay flexrayDeviceProps = (VPropertyGridFlexRay)item.Value;
                        compatibleDeviceProps.Add(flexrayDeviceProps.PropertyGridControl);
                    }
                    else if (item.Value is VPropertyGridLIN)
                    {
                        // LIN grids are matched here but nothing is added, so for these versions
                        // they never reach the returned list.
                        VPropertyGridLIN linDeviceProps = (VPropertyGridLIN)item.Value;
                        // currently not serialized.
                    }
                    else
                    { 
                        // unknown type: do not add to serialization output.
                    }
                }
            }
            else
            {
                // Newer targets walk the manager by index, so the list follows device order and
                // skips null controls.
                for (int deviceIndex = 0; deviceIndex < deviceViewManager.Count; deviceIndex++)
                {
                    PropertyGridControl propGridControl = deviceViewManager.GetControl(deviceIndex);
                    if (null != propGridControl)
                    {
                        compatibleDeviceProps.Add(propGridControl);
                    }
                }
            }

            return compatibleDeviceProps;
        }

        public bool IsCompatible(VXcpPersistencyVersion targetVersion, XcpType type)
        {
            // The bounds are checked from oldest to newest, so each branch covers the range above
            // the previous bound. For example, a CANwin 7.1 target accepts only XcpOnCan, so
            // XcpOnEthernet gives false. Above 9.0, XcpOnLin is also accepted.
            if (targetVersion.GetCANwinVersion() <= XcpCANwinVersion.eCANwin71)
            {
                if (type == XcpType.XcpOnCan)
                    return true;
            }
            else if (targetVersion.GetCANwinVersion() <= XcpCANwinVersion.eCANwin90)
            {
                if (type == XcpType.XcpOnCcp || type == XcpType.XcpOnCan || type == XcpType.XcpOnFlexRay || type == XcpType.XcpOnEthernet)
                {
                    return true;
                }
            }
            else
            {
                if (type == XcpType.XcpOnCcp || type == XcpType.XcpOnCan || type == XcpType.XcpOnFlexRay || type == XcpType.XcpOnEthernet || type == XcpType.XcpOnLin)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first device that is not LIN. An empty list gives false, and each
        /// device's Data must be non-null.
        /// </summary>
        public bool ContainsOthersThanLIN(List<VDevice> devices)
        {
            foreach (VDevice device in devices)
            {
                if (device.Data.XcpType != XcpType.XcpOnLin)
                    return true;
            }
            return false;
        }

        public bool ContainsLIN(List<VDevice> devices)
        {
            foreach (VDevice device in devices)
            {
                // Stops at the first LIN device. An empty list or a list with no LIN device gives
                // false.
                if (device.Data.XcpType == XcpType.XcpOnLin)
                    return true;
            }
            return false;
        }
    }

}
