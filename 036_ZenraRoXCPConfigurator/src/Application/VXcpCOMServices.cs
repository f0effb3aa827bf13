/*
 * Offers a non-interactive subset of device management over the shared VDataManager. It can list
 * and look up configuration devices, add a device from an A2L path for a given XCP or IP transport
 * type, remove a device and import a configuration. Each changing call sets
 * VCallbackProvider.Instance.DirtyLock to true while it runs and back to false afterwards. No
 * dialogs are shown: failure appears as a null result or a propagated import exception.
 */
#region using

using System;
using System.Diagnostics.CodeAnalysis;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;

#endregion

namespace ZenraRo.XCPConfigurator.Application
{
    [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP0100:AdvancedNamingRules", Justification = "Reviewed.")]
    internal class VXcpCOMServices : IXcpCOMServices
    {
        #region Variables

        private VDataManager mDataManager;
        #endregion

        #region Constructors

        public VXcpCOMServices(VDataManager dataManager)
        {
            mDataManager = dataManager;
        }


        #endregion

        #region Functions

        public System.Collections.Generic.List<IConfigurationDevice> ConfigurationDeviceList
        {
            get
            {
                return mDataManager.ConfigurationDeviceList;
            }
        }

        public IConfigurationDevice GetConfigurationDevice(int ecuHandle)
        {
            return mDataManager.GetConfigurationDevice(ecuHandle);
        }

        /// <summary>
        /// Returns null when the database does not load, lacks the requested transport type, or its
        /// bus type is unavailable. Otherwise it creates the device with system variables and one
        /// active default group, then returns it looked up again by handle.
        /// </summary>
        public IConfigurationDevice AddDevice(string a2lPath, XcpType xcpType)
        {
            VCallbackProvider.Instance.DirtyLock = true;

            IConfigurationDevice device = null;
            Database.VDatabase database = null;
            if (mDataManager.LoadDatabase(a2lPath, out database))
            {
                Database.VProtocolType protocol = database.SupportedTransportProtocols.GetProtocolType(xcpType);
                if ((protocol != null) && VBusListProvider.Instance.IsBusTypeAllowed(protocol.BusType))
                {
                    string clipboard;
                    VDevice vdevice = mDataManager.CreateDevice(mDataManager.GetDefaultDeviceName(database), protocol, database, out clipboard);

                    vdevice.InitSysVars();
                    VMeasurementGroup measGroup = vdevice.CreateMeasurementGroup(vdevice.GetDefaultMeasurementGroupName());
                    measGroup.Active = true;

                    device = GetConfigurationDevice(vdevice.Handle.Value);
                }
            }

            VCallbackProvider.Instance.DirtyLock = false;
            return device;
        }

        /// <summary>
        /// Same flow as the XcpType overload, but the protocol is picked among the Ethernet
        /// protocols by IP type.
        /// </summary>
        public IConfigurationDevice AddDevice(string a2lPath, IPType ipType)
        {
            VCallbackProvider.Instance.DirtyLock = true;

            IConfigurationDevice device = null;
            Database.VDatabase database = null;
            if (mDataManager.LoadDatabase(a2lPath, out database))
            {
                Database.VProtocolTypeEthernet protocol = database.SupportedTransportProtocols.GetProtocolType(ipType);
                if ((protocol != null) && VBusListProvider.Instance.IsBusTypeAllowed(protocol.BusType))
                {
                    string clipboard;
                    VDevice vdevice = mDataManager.CreateDevice(mDataManager.GetDefaultDeviceName(database), protocol, database, out clipboard);

                    vdevice.InitSysVars();
                    VMeasurementGroup measGroup = vdevice.CreateMeasurementGroup(vdevice.GetDefaultMeasurementGroupName());
                    measGroup.Active = true;

                    device = GetConfigurationDevice(vdevice.Handle.Value);
                }
            }

            VCallbackProvider.Instance.DirtyLock = false;
            return device;
        }

        /// <summary>
        /// Unknown handles are ignored; DirtyLock is still set and cleared.
        /// </summary>
        public void RemoveDevice(uint deviceHandle)
        {
            VCallbackProvider.Instance.DirtyLock = true;

            VDevice device = mDataManager.GetDevice(deviceHandle);
            if (device != null)
            {
                mDataManager.RemoveDevice(device);
            }

            VCallbackProvider.Instance.DirtyLock = false;
        }

        public void ImportData(string cfgPath)
        {
            VCallbackProvider.Instance.DirtyLock = true;

            try
            {
                mDataManager.ImportData(cfgPath);
            }
            catch (Exception)
            {
                VCallbackProvider.Instance.DirtyLock = false;
                throw;
            }

            VCallbackProvider.Instance.DirtyLock = false;
        }

        #endregion
    }
}
