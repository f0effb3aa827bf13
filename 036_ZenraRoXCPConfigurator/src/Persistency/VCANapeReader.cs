/*
 * Imports device settings from a CANape configuration file in Windows INI format into a VDevice.
 * ImportTo first picks a module. GetModules reads the MODULES section and turns each entry into a
 * Module_ section name. It then reads each such section into a key/value dictionary and keeps
 * those whose DRIVER and NETWORK values fit the device's XcpType. If none fit, a message is shown;
 * if several fit, the user picks one in a dialog. The chosen module's tags are parsed as decimal
 * or 0x hex numbers or as plain strings and written into protocol, network, timeout, page
 * switching, timestamp, DAQ event and DAQ list settings, and most missing or unparseable tags
 * leave the matching setting as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Views.MainView;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Persistency
{
    // CANape Device Configuration
    internal class VCANapeReader
    {
        /// <summary>
        /// Path of the INI-format configuration; every section read in this class uses it.
        /// </summary>
        string mFileName;

        /// <summary>
        /// Win32 call that copies all key=value lines of one INI section into the buffer, each
        /// ended by a null character, with an extra null after the last line.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileSectionW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true, ExactSpelling = true)]
        static extern int GetPrivateProfileSection(string section, string retVal, int size, string filePath);

        /// <summary>
        /// Win32 call that reads the value of a single key in an INI section.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true, ExactSpelling = true)]
        static extern int GetPrivateProfileString(string section, string key, string def, string retVal, int size, string filePath);

        public VCANapeReader(string fileName)
        {
            mFileName = fileName;
        }

        /// <summary>
        /// Nothing is changed on the device if no module fits its XcpType or if the user cancels
        /// the choice dialog, because both cases return before the first assignment.
        /// </summary>
        public void ImportTo(VDevice device)
        {
            Dictionary<string, string> module = null;

            var modules = GetModules(device.XcpType);

            if (modules.Count == 0)
            {
                // The message names both the XcpType and the file, so the user can see which
                // protocol/bus combination had no module.
                var s = string.Format(Resources.StrErrorCANapeModule, device.XcpType.ToString(), mFileName);
                XcpUtilities.ShowInfoMsgBox(s);
                return;
            }

            if (modules.Count > 1)
            {
                var dialog = new VCANapeModuleChoiceDialog(modules.Keys.ToList());

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Returns without importing if the name chosen in the dialog is not among the
                    // matching modules.
                    if (!modules.TryGetValue(dialog.Module, out module))
                        return;
                }
                else
                    return;
            }
            else
                module = modules.Values.ElementAt(0);

            int iValue = 0;

            // CCP_VERSION 201 selects CCP 2.1; any other number that parses, such as 200, selects
            // 2.0.
            if (device.XcpType == XcpType.Ccp)
            {
                if (GetIntValue(module, "CCP_VERSION", out iValue))
                {
                    if (iValue == 201)
                        device.Data.XcpVersion = XcpVersion.Ccp_2_1;
                    else
                        device.Data.XcpVersion = XcpVersion.Ccp_2_0;
                }

                if (GetIntValue(module, "CRO_ID", out iValue))
                    device.NetworkSettings.Can.RequestId = (uint)iValue;

                if (GetIntValue(module, "DTO_ID", out iValue))
                    device.NetworkSettings.Can.ResponseId = (uint)iValue;

                if (GetIntValue(module, "SHORT_UPLOAD_DISABLED", out iValue))
                    device.Data.OptionalCommandSettings.UseShortUpload = iValue == 0;

                if (GetIntValue(module, "SET_SESSION_STATUS", out iValue))
                {
                    // One SET_SESSION_STATUS value drives both the CAL and the DAQ session-status
                    // options.
                    device.Data.OptionalCommandSettings.UseSetSessionStatusCAL = (iValue != 0);
                    device.Data.OptionalCommandSettings.UseSetSessionStatusDAQ = (iValue != 0);
                }
            }
            else
            {
                if (device.XcpType == XcpType.XcpOnCan)
                {
                    if (GetIntValue(module, "USE_CAN_FD", out iValue))
                    {
                        device.NetworkSettings.Can.UseCanFD = iValue != 0;
                    }

                    if (GetIntValue(module, "CRO_ID", out iValue))
                        device.NetworkSettings.Can.RequestId = (uint)iValue;

                    if (GetIntValue(module, "XCP_MAX_DLC_REQUIRED", out iValue))
                    {
                        device.NetworkSettings.Can.UseMaxDlc = iValue != 0;
                    }

                    if (GetIntValue(module, "DTO_ID", out iValue))
                        device.NetworkSettings.Can.ResponseId = (uint)iValue;
                }
                else if (device.XcpType == XcpType.XcpOnFlexRay)
                {
                    if (GetIntValue(module, "MIN_BUFFER_COUNT", out iValue))
                        device.NetworkSettings.FlexRay.MinBufferCount = (uint)iValue;

                    if (GetIntValue(module, "ADDITIONAL_DEDICATED_BUFFER", out iValue))
                        device.NetworkSettings.FlexRay.AdditionalBufferCount = (uint)iValue;
                }
                else if (device.XcpType == XcpType.XcpOnEthernet)
                {
                    // HOST is taken as plain text, with no parsing or check.
                    string value = string.Empty;

                    if (GetStringValue(module, "HOST", out value))
                        device.NetworkSettings.Ip.Host = value;

                    if (GetIntValue(module, "PORT", out iValue))
                        device.NetworkSettings.Ip.Port = (ushort)iValue;
                }
            }

            // TIMEOUT is read for every bus type.
            if (GetIntValue(module, "TIMEOUT", out iValue))
                device.Data.TimeoutT1 = (ulong)iValue;

            // The database path is built here but not passed to the device by the code that
            // follows.
            string pathAndFile = string.Empty;

            // Sample For database import
            if (GetStringValue(module, "DATABASE_NAME", out pathAndFile))
            {
                string strPath = string.Empty;
                // DATABASE_DIR is only put in front of the name when it is present and not empty;
                // for example DATABASE_DIR=C:\db and DATABASE_NAME=ecu.a2l give C:\db\ecu.a2l.
                if (GetStringValue(module, "DATABASE_DIR", out strPath) && strPath != string.Empty)
                {
                    pathAndFile = strPath + "\\" + pathAndFile;
                }
            }

            if (GetIntValue(module, "SELECT_CAL_PAGE", out iValue))
            {
                device.Data.PageSwitchingData.Enabled = iValue != 0;
                // Whenever SELECT_CAL_PAGE is present, RAMmode is set to the fixed value 0x83,
                // whether switching ends up enabled or not.
                device.Data.PageSwitchingData.RAMmode = 0x83u;
            }

            if (GetIntValue(module, "RAM_PAGE_ID", out iValue))
            {
                // The page is stored as a decimal-displayed number and the segment is always set
                // to 0.
                device.Data.PageSwitchingData.RAMpageAsHex = false;
                device.Data.PageSwitchingData.SegmentAsHex = false;
                device.Data.PageSwitchingData.RAMpage = (uint)iValue;
                device.Data.PageSwitchingData.RAMsegment = 0u;
            }

            if (GetIntValue(module, "CONNECT_MODE", out iValue))
            {
                device.Data.ConnectMode = (uint)iValue;
            }

            if (GetIntValue(module, "CHECK_EPROM_IDENTIFIER", out iValue))
            {
                device.Data.EPKActive = iValue != 0;
            }

            // Read again outside the CCP branch so it also applies to XCP; for CCP this gives the
            // same result a second time.
            if (GetIntValue(module, "SHORT_UPLOAD_DISABLED", out iValue))  // Apply for CCP and XCP
                device.Data.OptionalCommandSettings.UseShortUpload = iValue == 0;

            if (GetIntValue(module, "SHORT_DOWNLOAD_DISABLED", out iValue))
                device.Data.OptionalCommandSettings.UseShortDownload = iValue == 0;

            if (GetIntValue(module, "MODIFY_BITS_DISABLED", out iValue))
                device.Data.OptionalCommandSettings.UseModifyBits = iValue == 0;

            if (GetIntValue(module, "XCP_DAQ_PROPERTIES", out iValue))
            {
                // Only bit 0x10 of XCP_DAQ_PROPERTIES is checked here; with it clear, timestamps
                // are turned off and no other timestamp tag is read.
                bool supportedDAQ = (iValue & 0x10) != 0;
                if (supportedDAQ == false)
                {
                    device.Data.TimeStampSettings.TimeStampMode = TimestampMode.Off;
                }
                else
                {
                    if (supportedDAQ)
                    {
                        // Timestamps are only turned on when ECU_TIMESTAMP is exactly 1; any other
                        // value leaves the current mode unchanged. The nested reads overwrite
                        // iValue.
                        if (GetIntValue(module, "ECU_TIMESTAMP", out iValue) && (iValue == 1)) //timestamps = yes
                        {
                            device.Data.TimeStampSettings.TimeStampMode = TimestampMode.On;

                            GetIntValue(module, "XCP_DAQ_TIMESTAMP_MODE", out iValue);

                            if (GetIntValue(module, "TIMESTAMP_TICK_MODE", out iValue))
                            {
                                // TIMESTAMP_TICK_MODE 0 sets TimeStampOperatorDiv to true, and any
                                // other number sets it to false.
                                device.Data.TimeStampSettings.TimeStampOperatorDiv = (iValue == 0);
                            }
                        }
                    }
                }
            }

            // take the value from CANape ...
            if (GetIntValue(module, "DAQ_TIMEOUT", out iValue))
                device.Data.DaqTimeout = iValue;

            // Extended setting for consistency
            if (GetIntValue(module, "CONSISTENCY_MODE", out iValue))
            {
                // Only the first extended setting is looked at, and only if it is a
                // VXcpExtSettingsCollection; otherwise the tag is ignored.
                if (device.Data.ExtendedSettings.Count >= 1)
                {
                    IXcpExtSettings ext = device.Data.ExtendedSettings[0];
                    if (ext is Model.VXcpExtSettingsCollection)
                    {
                        Model.VXcpExtSettingsCollection xcpCollection = (Model.VXcpExtSettingsCollection)ext;
                        if (iValue == 1)
                        {
                            // The entry is looked up by its display text. CONSISTENCY_MODE 1
                            // selects "Odt" and 2 selects "Daq". Any other value, or a missing
                            // entry, leaves Index unchanged.
                            VEnum e = xcpCollection.Enumerations.Find(e1 => e1.ToString() == "Odt");
                            if (e != null)
                                xcpCollection.Index = e.Index;
                        }
                        else if (iValue == 2)
                        {
                            VEnum e = xcpCollection.Enumerations.Find(e1 => e1.ToString() == "Daq");
                            if (e != null)
                                xcpCollection.Index = e.Index;
                        }
                    }
                }
            }

            if (GetIntValue(module, "INIT_RETRIES", out iValue))
            {
                // A retry count of 0 is treated as one connect. For example, 0 or 1 gives
                // NumberOfConnects 1 with AllowReconnect false, and 3 gives 3 with AllowReconnect
                // true.
                if (iValue == 0)
                    iValue = 1;
                device.Data.NumberOfConnects = iValue;
                device.Data.AllowReconnect = (iValue == 1) ? false : true;
            }

            // Seed'n'Key On Demand
            if (GetIntValue(module, "ENABLE_PERMANENT_SEED_KEY_CHECK", out iValue))
            {
                // Any value other than 0 turns seed and key on demand on.
                device.Data.SKOnDemand = (iValue != 0);
            }

            // List of DAQ Events
            if (GetIntValue(module, "EVENT_COUNT", out iValue) && iValue > 0)
            {
                // delete all existing custom events ...
                device.UpdateCustomDAQEventLists(new VDaqEventList(), false, device.DaqEventListCustom.Values.ToList());

                // ... and create the events from CANape
                var eventList = new VDaqEventList();

                // Events use the suffixes 0 to EVENT_COUNT-1. The custom events were already
                // removed above, so if no event below is complete the device is left with no
                // custom events.
                for (int ii = 0; ii < iValue; ii++)
                {
                    string name;
                    int channel, cycle, mode, priority, sampleUnit;

                    // An event is only added if all six of its tags are present and parse;
                    // otherwise that index is skipped.
                    if (GetStringValue(module, "EVENT_NAME_" + ii, out name) &&
                        GetIntValue(module, "EVENT_CHANNEL_" + ii, out channel) &&
                        GetIntValue(module, "EVENT_CYCLE_" + ii, out cycle) &&
                        GetIntValue(module, "EVENT_MODE_" + ii, out mode) &&
                        GetIntValue(module, "EVENT_PRIO_" + ii, out priority) &&
                        GetIntValue(module, "EVENT_SAMPLE_UNIT_" + ii, out sampleUnit)
                        )
                    {
                        // The CANape mode value 8 is stored as 12; all other modes are passed
                        // through.
                        if (mode == 8)          // for fixed CANape value mapping
                            mode = 12;

                        // Events are keyed by channel, so two indices with the same channel leave
                        // only the later one.
                        eventList[(uint)channel] = new VDaqEvent((uint)channel, name, (uint)cycle, (EnumSampleUnit)sampleUnit, Byte.MaxValue, (byte)priority, (byte)mode);
                    }
                }

                if (eventList.Count > 0)
                    device.UpdateCustomDAQEventLists(eventList, false, new List<VDaqEvent>());
            }

            // XCP_MIN_DAQ picks one of three paths. Value 0 with bit 0x01 clear imports DAQ lists
            // from the module. Value 0 with bit 0x01 set, or any value other than 0, calls
            // UpdateDaqLists with the existing custom lists and different flags.
            if (GetIntValue(module, "XCP_MIN_DAQ", out iValue))
            {
                if (iValue == 0)        // seems that import was done for a ASAP2 configuration
                {
                    // overwrite imported device with DAQ List from A2L
                    // TRICKY in later release DAQ Lists can only be imported by File->Import menu
                    if (GetIntValue(module, "XCP_DAQ_PROPERTIES", out iValue))
                    {
                        // This test looks at bit 0x01 of XCP_DAQ_PROPERTIES, separate from the
                        // 0x10 bit checked for timestamps.
                        if ((iValue & 0x01) == 0)             // DAQ supported
                        {
                            // The read of DAQ_COUNT replaces the XCP_DAQ_PROPERTIES value in
                            // iValue.
                            if (GetIntValue(module, "DAQ_COUNT", out iValue) && iValue > 0)
                            {
                                var daqLists = new List<VDaqList>();

                                for (int ii = 0; ii < iValue; ii++)
                                {
                                    int daqNum, daqODT, daqODTEntry, daqID, eventChannel, taskPrio, daqMode;
                                    // A DAQ list is only built if all seven indexed tags parse;
                                    // any list with a missing tag is skipped.
                                    if (GetIntValue(module, "DAQ_NUM_" + ii, out daqNum) &&
                                        GetIntValue(module, "DAQ_MAX_ODT_" + ii, out daqODT) &&
                                        GetIntValue(module, "DAQ_MAX_ODT_ENTRY_" + ii, out daqODTEntry) &&
                                        GetIntValue(module, "DAQ_ID_" + ii, out daqID) &&
                                        GetIntValue(module, "DAQ_EVENT_CHANNEL_" + ii, out eventChannel) &&
                                        GetIntValue(module, "DAQ_FIRST_PID_" + ii, out taskPrio) &&
                                        GetIntValue(module, "DAQ_MODE_" + ii, out daqMode)
                                        )
                                    {
                                        // A value of -1 in the file means "not given" for the
                                        // number, id and event channel, and each is replaced
                                        // below.
                                        bool hasEvent = true;

                                        if (daqNum == -1)
                                            daqNum = ii;            // when no daq num is available then fall back to index of for-loop

                                        if (daqID == -1)
                                        {
                                            // The id fallback depends on ResponseId being set
                                            // earlier in this method: for CCP and XCP on CAN it is
                                            // the DTO_ID read above, or the current value if
                                            // DTO_ID was absent; other buses use 0.
                                            daqID = device.XcpType == XcpType.Ccp || device.XcpType == XcpType.XcpOnCan ? (int)device.NetworkSettings.Can.ResponseId : 0;
                                        }

                                        if (eventChannel == -1)
                                        {
                                            hasEvent = false;
                                            eventChannel = 0;
                                        }

                                        // The ODT entry count is lowered by one before the byte
                                        // cast. The DAQ_FIRST_PID value goes into the taskPrio
                                        // slot. Mode 12 sets both flags, 4 sets only the first, 8
                                        // sets only the second, and any other mode sets neither.
                                        daqLists.Add(new VDaqList((ushort)daqNum, (byte)taskPrio, hasEvent, (ushort)eventChannel, (byte)daqODT, (uint)daqID, (byte)(daqODTEntry - 1), daqMode == 12 || daqMode == 4, daqMode == 12 || daqMode == 8));
                                    }
                                }

                                // The newly built lists are passed together with the device's
                                // current custom lists.
                                device.UpdateDaqLists(false, false, false, daqLists, device.DaqListsCustom);
                            }
                        }
                        else
                            device.UpdateDaqLists(false, true, true, device.DaqListsCustom, new List<VDaqList>());
                    }
                }
                else
                {
                    device.UpdateDaqLists(true, false, true, device.DaqListsCustom, new List<VDaqList>());
                }
            }
        }

        /// <summary>
        /// Get all modules defined in the CANape configuration whose protocol and bus type match the given type
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetModules(XcpType xcpType)
        {
            // A module is kept only if both its protocol and its bus type fit, and each candidate
            // section is read from the file once.
            var modules = new Dictionary<string, Dictionary<string, string>>();      // key: module name, value: key/value pairs (tag/value) of a module

            var moduleNames = GetModules();

            foreach (string moduleName in moduleNames)
            {
                var keyValuePairs = GetKeyValuePairs(moduleName);

                if (CheckProtocolType(keyValuePairs, xcpType))
                {
                    if (CheckBusType(keyValuePairs, xcpType))
                    {
                        modules[moduleName] = keyValuePairs;
                    }
                }
            }

            return modules;
        }

        /// <summary>
        /// List of all modules 'Module_i'
        /// </summary>
        /// <returns></returns>
        private List<string> GetModules()
        {
            // Each row of MODULES must have exactly three comma-separated fields, and the second
            // names the module. For example, 1,"ECU",x gives Module_ECU.
            var values = new List<string>();

            var section = GetKeyValuePairs("MODULES");

            foreach (string row in section.Values)
            {
                string[] w = row.Split(',');
                if (w.Length == 3)
                {
                    string moduleName = w[1];
                    moduleName = moduleName.Trim();
                    // Quotes are removed after the whitespace, so a name like " \"ECU\" " becomes
                    // ECU.
                    moduleName = "Module_" + moduleName.Trim('"');
                    // Duplicate names are listed only once, keeping their first position.
                    if (!values.Contains(moduleName))
                        values.Add(moduleName);
                }
            }

            return values;
        }

        private List<string> GetKeyValues(string section)
        {
            // The buffer is preset to 65536 spaces, and its length is passed as the size, so the
            // whole section must fit in that many characters.
            string retVal = new string(' ', 65536);

            GetPrivateProfileSection(section, retVal, 65536, mFileName);

            var v = new List<string>(retVal.Split('\0'));           // return will be in the format: "attr1=value1\0attr2=value2\0". A double \0\0 will be at the end

            // The last two pieces of the split are dropped. The comment names them as the empty
            // elements after the double null at the end.
            if (v.Count > 1)
                v.RemoveRange(v.Count - 2, 2);                      // Remove two empty elements

            return v;
        }

        private Dictionary<string, string> GetKeyValuePairs(string section)
        {
            var v = GetKeyValues(section);

            var tbl = new Dictionary<string, string>();

            // An empty section gives an empty dictionary, so every lookup on it fails and
            // GetIntValue/GetStringValue return false.
            if (v == null || !v.Any())
                return tbl;

            foreach (var row in v)
            {
                // Leftover empty rows from the split are skipped here.
                if (string.IsNullOrEmpty(row))
                    continue;

                // Rows without '=' are ignored. Only the text between the first and second '=' is
                // kept as the value, so a=b=c yields a → b. A repeated key keeps its last value.
                string[] w = row.Split('=');

                if (w.Length > 1)
                    tbl[w[0]] = w[1];
            }

            return tbl;
        }

        /// <summary>
        /// Check if module contains CCP_PROTOCOL or XCP_PROTOCOL
        /// </summary>
        /// <param name="moduleValues"></param>
        /// <param name="xcpType"></param>
        /// <returns></returns>
        private bool CheckProtocolType(Dictionary<string, string> moduleValues, XcpType xcpType)
        {
            string driver = string.Empty;

            // A missing or non-numeric DRIVER value rejects the module.
            if (moduleValues.TryGetValue("DRIVER", out driver))
            {
                int driverValue = 0;
                if (int.TryParse(driver, out driverValue))
                {
                    // DRIVER 13 is accepted for every non-CCP type and DRIVER 8 only for CCP; any
                    // other number is rejected.
                    if (driverValue == 13 && xcpType != XcpType.Ccp) // XCP
                    {
                        return true;
                    }
                    else if (driverValue == 8 && xcpType == XcpType.Ccp)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CheckBusType(Dictionary<string, string> moduleValues, XcpType xcpType)
        {
            string network = string.Empty;

            // NETWORK 1 fits CCP and XCP on CAN, 7 only FlexRay, and 11 only Ethernet; anything
            // else, or a missing value, rejects the module.
            if (moduleValues.TryGetValue("NETWORK", out network))
            {
                int iNetwork = 0;
                if (int.TryParse(network, out iNetwork))
                {
                    if (iNetwork == 1)    // CAN
                    {
                        if (xcpType == XcpType.Ccp || xcpType == XcpType.XcpOnCan)
                        {
                            return true;
                        }
                    }
                    else if (iNetwork == 7 && xcpType == XcpType.XcpOnFlexRay)
                    {
                        return true;
                    }
                    else if (iNetwork == 11 && xcpType == XcpType.XcpOnEthernet)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool GetIntValue(Dictionary<string, string> module, string tag, out int value)
        {
            string s = string.Empty;
            if (module.TryGetValue(tag, out s))
            {
                int i;
                // Only a lowercase "0x" prefix selects hex parsing, so "0X10" goes to the decimal
                // parse and fails. Negative decimals such as "-1" parse normally.
                if (!s.StartsWith("0x"))
                {
                    if (int.TryParse(s, out i))
                    {
                        value = i;
                        return true;
                    }
                }
                else if (s.StartsWith("0x"))
                {
                    // The text after 0x is parsed as hex into an int, for example 0x7E0 gives
                    // 2016. A value with the top bit set, like 0xFFFFFFFF, comes out negative
                    // (-1).
                    if (int.TryParse(s.Substring("0x".Length), System.Globalization.NumberStyles.AllowHexSpecifier, null, out i))
                    {
                        value = i;
                        return true;
                    }
                }
            }

            // On failure the out value is 0, which callers ignore because each assignment is
            // guarded by the return value.
            value = 0;
            return false;
        }

        private bool GetStringValue(Dictionary<string, string> module, string tag, out string value)
        {
            // Any present value counts as found, including an empty string; no trimming or checks
            // are done.
            value = string.Empty;
            string s = string.Empty;
            if (module.TryGetValue(tag, out s))
            {
                value = s;
                return true;
            }
            return false;
        }
    }
}
