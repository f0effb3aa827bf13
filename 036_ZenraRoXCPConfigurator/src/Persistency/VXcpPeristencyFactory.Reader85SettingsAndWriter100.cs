/*
 * Loads per-device XCP settings from an older XML configuration into VDevice objects, and writes a
 * list of devices back out as an XML string in the newest format. On the reading side,
 * ReadXcpDeviceCommonSettings copies attributes of a device settings element onto the device,
 * using fixed values or CANini lookups for some attributes that are absent.
 * ReadDeviceDaqConfigurationSettings reads the daqconfigsettings flags and, only where a flag
 * differs from the device's default, calls ReadCustomDaqEvents or ReadCustomDaqLists and passes
 * the results to the device's update methods. On the writing side, VXcpConfigurationWriter100
 * writes a header, a devices element holding each device's settings and measurement groups, and a
 * tail, then returns the buffered bytes as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Database;
using System.Xml;
using System.IO;
using ZenraRo.XCPConfigurator.Application;
using System.Windows.Forms;
using Vector.McModule;
using System.Collections;

namespace ZenraRo.XCPConfigurator.Persistency
{
    /// <summary>
    /// an xml writer factory class, which will read the XML document and properly instantiate the needed data structures with values from XML document 
    /// singleton
    /// </summary>
    internal partial class VXcpPeristencyFactory
    {
        #region old version xml configuration reader

        /// <summary>
        /// an xml reader factory class, which will read the XML document and properly instantiate the needed 
        /// data structures with values from the XML document
        /// </summary>

        partial class VXcpConfigurationReader85 : IXcpXmlDocumentReader
        {
            #region private

            /// <summary>
            /// reads the xcp configuration values of a device
            /// </summary>
            /// <param name="xmlDeviceSettings">xml device node</param>
            /// <param name="device">VDevice object instance</param>
            private void ReadXcpDeviceCommonSettings(XmlElement xmlDeviceSettings, VDevice device)
            {
                // timeoutT1 is the only attribute this method fetches with GetAttributeRequired.
                // Convert.ToUInt32 throws FormatException on non-numeric text and
                // OverflowException on negative text, so a value such as "-5" aborts the read.
                XmlAttribute xmlTimeoutT1 = mXmlReaderHelper.GetAttributeRequired(xmlDeviceSettings, "@timeoutT1", "Expected timeout T1");
                device.Data.TimeoutT1 = Convert.ToUInt32(xmlTimeoutT1.Value);

                // reconnect and numberOfConnects are looked up together because they are only
                // applied as a pair (see the check below).
                XmlAttribute xmlAllowReconnect = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@allowReconnect");
                XmlAttribute xmlNumberOfConnects = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@numberOfConnects");
                // Both attributes must be present. If only one appears, neither AllowReconnect nor
                // NumberOfConnects is changed, and the device keeps the values it already had.
                if (xmlAllowReconnect != null && xmlNumberOfConnects != null)
                {
                    // Convert.ToBoolean accepts only the texts True or False, ignoring case and
                    // surrounding whitespace. "1" or "yes" throws FormatException instead of being
                    // read as true.
                    device.Data.AllowReconnect = Convert.ToBoolean(xmlAllowReconnect.Value);
                    device.Data.NumberOfConnects = Convert.ToInt32(xmlNumberOfConnects.Value);
                    // Negative connect counts are clamped rather than rejected. For example,
                    // numberOfConnects="-3" is stored as 0, while "4" is stored unchanged.
                    if (device.Data.NumberOfConnects < 0)
                    {
                        device.Data.NumberOfConnects = 0;
                    }
                }

                XmlAttribute xmlAutoConnect = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@autoConn");
                // From here on, most optional attributes follow one pattern: if present, the value
                // is converted and stored; if absent, the property keeps whatever the device
                // already held. Attributes with an else branch (timestamps, driftcomp, respdelay,
                // updateOnSysVarChanged, useShortUpload, useHierachicalPartialIds,
                // compatibilityDatatypes) are the exceptions.
                if (xmlAutoConnect != null)
                {
                    device.Data.AutoConnect = Convert.ToBoolean(xmlAutoConnect.Value);
                }

                XmlAttribute xmlAutoConnectDelay = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@autoConnDelay");
                if (xmlAutoConnectDelay != null)
                {
                    device.Data.AutoConnectDelay = Convert.ToUInt32(xmlAutoConnectDelay.Value);
                }

                XmlAttribute xmlConnectMode = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@connectMode");
                if (xmlConnectMode != null)
                {
                    // connectMode is stored as a plain unsigned number and is not checked against
                    // any set of allowed modes here.
                    device.Data.ConnectMode = Convert.ToUInt32(xmlConnectMode.Value);
                }

                XmlAttribute xmlAutoDisconnect = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@autoDisconn");
                if (xmlAutoDisconnect != null)
                {
                    device.Data.AutoDisconnect = Convert.ToBoolean(xmlAutoDisconnect.Value);
                }

                XmlAttribute xmlSKOnDemand = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@skOnDemand");
                if (xmlSKOnDemand != null)
                {
                    device.Data.SKOnDemand = Convert.ToBoolean(xmlSKOnDemand.Value);
                }

                XmlAttribute xmlSysVarGenMode = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@sysvarMode");
                if (xmlSysVarGenMode != null)
                {
                    // sysvarMode is also stored as a raw unsigned number without a range check.
                    device.Data.SysVarGenMode = Convert.ToUInt32(xmlSysVarGenMode.Value);
                }

                XmlAttribute xmlActive = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@active");
                if (xmlActive != null)
                {
                    device.Data.Active = Convert.ToBoolean(xmlActive.Value);
                }

                XmlAttribute xmlObserver = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@observer");
                if (xmlObserver != null)
                {
                    device.Data.Observer = Convert.ToBoolean(xmlObserver.Value);
                }

                XmlAttribute xmlPageSwitching = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@autoPageSwitching");
                if (xmlPageSwitching != null)
                {
                    // The page switching attributes write into device.Data.PageSwitchingData, not
                    // directly into device.Data.
                    device.Data.PageSwitchingData.Enabled = Convert.ToBoolean(xmlPageSwitching.Value);
                }

                XmlAttribute xmlRAMpage = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@ramPage");
                if (xmlRAMpage != null)
                {
                    // The value is parsed as a signed Int32 and then cast to uint. Text above
                    // Int32.MaxValue throws OverflowException even though it would fit in a uint.
                    // Convert.ToInt32 reads decimal text only, so "0x10" throws; the separate
                    // ramPageAsHex flag below records the display form and is not used for
                    // parsing.
                    device.Data.PageSwitchingData.RAMpage = (uint)Convert.ToInt32(xmlRAMpage.Value);
                }

                XmlAttribute xmlRAMpageAsHex = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@ramPageAsHex");
                if (xmlRAMpageAsHex != null)
                {
                    device.Data.PageSwitchingData.RAMpageAsHex = Convert.ToBoolean(xmlRAMpageAsHex.Value);
                }

                XmlAttribute xmlRAMpageMode = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@ramPageMode");
                if (xmlRAMpageMode != null)
                {
                    // ramPageMode follows the same parse-as-Int32-then-cast rule as ramPage.
                    device.Data.PageSwitchingData.RAMmode = (uint)Convert.ToInt32(xmlRAMpageMode.Value);
                }

                XmlAttribute xmlRAMsegment = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@ramPageSegment");
                if (xmlRAMsegment != null)
                {
                    // ramPageSegment follows the same parse-as-Int32-then-cast rule; its hex
                    // display flag is the separate ramPageSegmentAsHex attribute.
                    device.Data.PageSwitchingData.RAMsegment = (uint)Convert.ToInt32(xmlRAMsegment.Value);
                }

                XmlAttribute xmlSegmentAsHex = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@ramPageSegmentAsHex");
                if (xmlSegmentAsHex != null)
                {
                    device.Data.PageSwitchingData.SegmentAsHex = Convert.ToBoolean(xmlSegmentAsHex.Value);
                }

                XmlAttribute xmlUseStructsForDAQ = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@useStructsForDAQ");
                if (xmlUseStructsForDAQ != null)
                {
                    // This flag is stored on the device object itself, not on device.Data like the
                    // other settings.
                    device.UseStructsForDAQ = Convert.ToBoolean(xmlUseStructsForDAQ.Value);
                }

                XmlAttribute xmlTimestamps = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@timestamps");
                if (xmlTimestamps != null)
                {
                    // The boolean text is mapped onto the TimestampMode enum: true gives Used and
                    // false gives Unused. For example, timestamps="True" yields
                    // TimestampMode.Used.
                    device.Data.TimeStampSettings.TimeStampMode = (TimestampMode)((Convert.ToBoolean(xmlTimestamps.Value) == true) ? (int)TimestampMode.Used : (int)TimestampMode.Unused);
                }
                else
                {
                    // Unlike most optional attributes, an absent timestamps attribute resets the
                    // mode to Unused instead of keeping the device's previous value.
                    device.Data.TimeStampSettings.TimeStampMode = TimestampMode.Unused;
                }

                XmlAttribute xmlTimeDiv = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@timediv");
                if (xmlTimeDiv != null)
                {
                    device.Data.TimeStampSettings.TimeStampOperatorDiv = Convert.ToBoolean(xmlTimeDiv.Value);
                }

                // When driftcomp is absent, the setting comes from the CANini XCP section key
                // EnableDriftCompensation, with "1" passed as the third argument. Drift
                // compensation is enabled only when that integer equals 1.
                XmlAttribute xmlDriftComp = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@driftcomp");
                if (xmlDriftComp != null)
                {
                    device.Data.TimeStampSettings.EnableDriftCompensation = Convert.ToBoolean(xmlDriftComp.Value);
                }
                else
                {
                    // Backwards compatibility
                    device.Data.TimeStampSettings.EnableDriftCompensation = (VCallbackProvider.Instance.GetCANIniIntValue("XCP", "EnableDriftCompensation", "1") == 1);
                }

                // When respdelay is absent, the delay comes from the CANini XCP section key
                // TimeSyncResponseDelay, with "50" passed as the third argument. That integer is
                // cast to byte, so an INI value of 300 becomes 44.
                XmlAttribute xmlResponseDelay = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@respdelay");
                if (xmlResponseDelay != null)
                {
                    // Convert.ToByte accepts 0 to 255 only; respdelay="256" throws
                    // OverflowException.
                    device.Data.TimeStampSettings.TimeSyncResponseDelay = Convert.ToByte(xmlResponseDelay.Value);
                }
                else
                {
                    // Backwards compatibility
                    device.Data.TimeStampSettings.TimeSyncResponseDelay = (byte)VCallbackProvider.Instance.GetCANIniIntValue("XCP", "TimeSyncResponseDelay", "50");
                }

                XmlAttribute jmlResetSysVars = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@resetSysVarsToZero");
                if (jmlResetSysVars != null)
                {
                    device.Data.ResetSysVarsToZero = Convert.ToBoolean(jmlResetSysVars.Value);
                }

                XmlAttribute xmlUpdateOnSysVarChanged = (mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@updateOnSysVarChanged"));
                if (xmlUpdateOnSysVarChanged != null)
                {
                    device.Data.UpdateOnSysVarChanged = Convert.ToBoolean(xmlUpdateOnSysVarChanged.Value);
                }
                else
                {
                    // An absent updateOnSysVarChanged forces false rather than keeping the
                    // device's previous value.
                    device.Data.UpdateOnSysVarChanged = false;
                }

                XmlAttribute xmlEpkActive = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@epkActive");
                if (xmlEpkActive != null)
                {
                    device.Data.EPKActive = Convert.ToBoolean(xmlEpkActive.Value);
                }

                XmlAttribute xmlXcpVersion = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@xcpVersion");
                if (xmlXcpVersion != null)
                {
                    // The integer is cast straight to the XcpVersion enum without a range check,
                    // so any Int32 text is accepted and stored as an enum value.
                    device.Data.XcpVersion = (XcpVersion)Convert.ToInt32(xmlXcpVersion.Value);
                }

                XmlAttribute xmlGetDaqProcessorInfo = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@useGetDaqProcessorInfo");
                if (xmlGetDaqProcessorInfo != null)
                {
                    // The optional command flags are all stored in
                    // device.Data.OptionalCommandSettings.
                    device.Data.OptionalCommandSettings.UseGetDaqProcessorInfo = Convert.ToBoolean(xmlGetDaqProcessorInfo.Value);
                }

                XmlAttribute xmlGetDaqResolutionInfo = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@useGetDaqResolutionInfo");
                if (xmlGetDaqResolutionInfo != null)
                {
                    device.Data.OptionalCommandSettings.UseGetDaqResolutionInfo = Convert.ToBoolean(xmlGetDaqResolutionInfo.Value);
                }

                XmlAttribute xmlUseModifyBits = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@useModifyBits");
                if (xmlUseModifyBits != null)
                {
                    device.Data.OptionalCommandSettings.UseModifyBits = Convert.ToBoolean(xmlUseModifyBits.Value);
                }

                XmlAttribute xmlSetSessionStatusStatCAL = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@useSetSessionStatusCAL");
                if (xmlSetSessionStatusStatCAL != null)
                {
                    device.Data.OptionalCommandSettings.UseSetSessionStatusCAL = Convert.ToBoolean(xmlSetSessionStatusStatCAL.Value);
                }

                XmlAttribute xmlSetSessionStatusDAQ = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@useSetSessionStatusDAQ");
                if (xmlSetSessionStatusDAQ != null)
                {
                    device.Data.OptionalCommandSettings.UseSetSessionStatusDAQ = Convert.ToBoolean(xmlSetSessionStatusDAQ.Value);
                }

                XmlAttribute xmlUseShortDownload = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@useShortDownload");
                if (xmlUseShortDownload != null)
                {
                    device.Data.OptionalCommandSettings.UseShortDownload = Convert.ToBoolean(xmlUseShortDownload.Value);
                }

                // When useShortUpload is absent, the value comes from the CANini XCP section key
                // UseShortUpload, with "1" as the third argument, and is true only when the
                // integer equals 1.
                XmlAttribute xmlUseShortUpload = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@useShortUpload");
                if (xmlUseShortUpload != null)
                {
                    device.Data.OptionalCommandSettings.UseShortUpload = Convert.ToBoolean(xmlUseShortUpload.Value);
                }
                else
                {
                    // Backwards compatibility
                    device.Data.OptionalCommandSettings.UseShortUpload = (VCallbackProvider.Instance.GetCANIniIntValue("XCP", "UseShortUpload", "1") == 1);
                }

                XmlAttribute xmlDaqTimeout = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@daqTimeout");
                if (xmlDaqTimeout != null)
                {
                    // daqTimeout is stored as a signed integer and, unlike numberOfConnects,
                    // negative values are not clamped.
                    device.Data.DaqTimeout = Convert.ToInt32(xmlDaqTimeout.Value);
                }

                // This attribute sets two values: the flag itself and
                // DefaultHierachicalPartialIds, which records whether the attribute appeared in
                // the file.
                XmlAttribute xmlHierachicalPartialIds = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@useHierachicalPartialIds");

                if (xmlHierachicalPartialIds != null)
                {
                    device.Data.HierachicalPartialIds = Convert.ToBoolean(xmlHierachicalPartialIds.Value);
                    // If the attribute is present in the file, the Default marker is set to true
                    // whatever the flag's value is.
                    device.Data.DefaultHierachicalPartialIds = true;
                }
                else
                {
                    // no option usage -> default to off
                    device.Data.HierachicalPartialIds = false;
                    // If the attribute is absent, both the flag and its Default marker are set to
                    // false.
                    device.Data.DefaultHierachicalPartialIds = false;
                }

                
                // This attribute also sets a value and a Default marker, but with the opposite
                // pairing from the partial IDs attribute above.
                XmlAttribute xmlCompatibilityDatatypes = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings, "@compatibilityDatatypes");

                if (xmlCompatibilityDatatypes != null)
                {
                    device.Data.CompatibilityDatatypes = Convert.ToBoolean(xmlCompatibilityDatatypes.Value);
                    // If compatibilityDatatypes is present, the flag takes the file's value and
                    // DefaultCompatibilityDatatypes is set to false.
                    device.Data.DefaultCompatibilityDatatypes = false;
                }
                else
                {
                    // no option usage -> default to on
                    device.Data.CompatibilityDatatypes = true;
                    // If compatibilityDatatypes is absent, both the flag and
                    // DefaultCompatibilityDatatypes are set to true.
                    device.Data.DefaultCompatibilityDatatypes = true;
                }

            }

            /// <summary>
            /// reads the device daq configurations
            /// </summary>
            /// <param name="xmlDevice">xml device node</param>
            /// <param name="device">VDevice object instance</param>
            private void ReadDeviceDaqConfigurationSettings(XmlElement xmlDevice, VDevice device)
            {
                // If the device element has no daqconfigsettings child, nothing in this method
                // runs, and the device's DAQ settings, events and lists stay as they are.
                XmlElement xmlDeviceDAQConfigSettings = mXmlReaderHelper.GetElementOptional(xmlDevice, "daqconfigsettings");

                if (xmlDeviceDAQConfigSettings != null)
                {
                    // These XPath lookups start from the device element, not the daqconfigsettings
                    // element, so each path repeats the daqconfigsettings prefix.
                    XmlAttribute xmlUseA2LDaqEvents = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "daqconfigsettings/@useA2LDaqEvents");
                    if (xmlUseA2LDaqEvents != null)
                    {
                        device.Data.DaqConfigurationSettings.UseA2LDaqEvents = Convert.ToBoolean(xmlUseA2LDaqEvents.Value);
                    }

                    XmlAttribute xmlUseA2LDaqLists = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "daqconfigsettings/@useA2LDaqLists");
                    if (xmlUseA2LDaqLists != null)
                    {
                        device.Data.DaqConfigurationSettings.UseA2LDaqLists = Convert.ToBoolean(xmlUseA2LDaqLists.Value);
                    }

                    XmlAttribute xmlUseDaqListsAutoDetect = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "daqconfigsettings/@useDaqListAutoDetect");
                    if (xmlUseDaqListsAutoDetect != null)
                    {
                        device.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection = Convert.ToBoolean(xmlUseDaqListsAutoDetect.Value);
                    }

                    XmlAttribute xmlUseDaqListsDynamic = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "daqconfigsettings/@useDaqListDynamic");
                    if (xmlUseDaqListsDynamic != null)
                    {
                        device.Data.DaqConfigurationSettings.UseDaqListsDynamic = Convert.ToBoolean(xmlUseDaqListsDynamic.Value);
                    }

                    XmlAttribute xmlUsePredefinedDaqLists = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "daqconfigsettings/@usePredefinedDaqLists");
                    if (xmlUsePredefinedDaqLists != null)
                    {
                        device.Data.DaqConfigurationSettings.UsePredefinedDaqLists = Convert.ToBoolean(xmlUsePredefinedDaqLists.Value);
                    }
                    else
                    {
                        // An absent usePredefinedDaqLists forces false. The other flags above keep
                        // their previous values when absent.
                        device.Data.DaqConfigurationSettings.UsePredefinedDaqLists = false;
                    }

              
                        // Custom events are read only when UseA2LDaqEvents, as just loaded,
                        // differs from the device's DefaultUseA2LDaqEvents. When the two are
                        // equal, any customdaqevents content in the file is not read.
                        if (device.Data.DaqConfigurationSettings.UseA2LDaqEvents != device.Data.DaqConfigurationSettings.DefaultUseA2LDaqEvents)
                        {
                            // read custom daq events

                            VDaqEventList eventList = ReadCustomDaqEvents(xmlDevice, device);
                            // The device's current custom events are copied into a new list, which
                            // is passed to UpdateCustomDAQEventLists together with the events just
                            // read from the file.
                            IList<VDaqEvent> customEvents = new List<VDaqEvent>();
                            foreach (VDaqEvent daqEvent in device.DaqEventListCustom.Values)
                            {
                                customEvents.Add(daqEvent);
                            }

                            // Receives the freshly read event list, the A2L flag and the snapshot
                            // of the previous custom events.
                            device.UpdateCustomDAQEventLists(eventList, device.Data.DaqConfigurationSettings.UseA2LDaqEvents, customEvents);
                        }

                        // The condition for reading custom lists depends on XcpType. When XcpType
                        // is 0, it compares the A2L and automatic-detection flags. For any other
                        // type, it compares the A2L and dynamic flags against their defaults.
                        if ((int)device.Data.XcpType == 0)
                        {
                            // Custom lists are read when either the A2L flag or the
                            // automatic-detection flag differs from its default. When both match
                            // their defaults, the file's customdaqlists content is not read.
                            if ((device.Data.DaqConfigurationSettings.UseA2LDaqLists != device.Data.DaqConfigurationSettings.DefaultUseA2LDaqLists)
                            || (device.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection != device.Data.DaqConfigurationSettings.DefaultUseDaqListsAutomaticDetection))
                            {
                                // read custom daq lists
                                IList<VDaqList> daqLists = ReadCustomDaqLists(xmlDevice, device);
                                IList<VDaqList> customDaqLists = new List<VDaqList>();
                                foreach (VDaqList daqList in device.DaqListsCustom)
                                {
                                    customDaqLists.Add(daqList);
                                }
                                // For XcpType 0, false is passed as the first argument and the
                                // automatic-detection flag as the second. UsePredefinedDaqLists is
                                // not passed in this branch.
                                device.UpdateDaqLists(false, device.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection, device.Data.DaqConfigurationSettings.UseA2LDaqLists, daqLists, customDaqLists);
                            }
                        }
                        else
                        {
                            // For other XCP types, the dynamic-list flag takes the place of the
                            // automatic-detection flag in the comparison.
                            if ((device.Data.DaqConfigurationSettings.UseA2LDaqLists != device.Data.DaqConfigurationSettings.DefaultUseA2LDaqLists)
                            || (device.Data.DaqConfigurationSettings.UseDaqListsDynamic != device.Data.DaqConfigurationSettings.DefaultUseDaqListsDynamic))
                            {
                                // The new lists are read and the current custom lists are
                                // snapshotted, the same way as in the XcpType 0 branch.
                                IList<VDaqList> daqLists = ReadCustomDaqLists(xmlDevice, device);
                                IList<VDaqList> customDaqLists = new List<VDaqList>();
                                foreach (VDaqList daqList in device.DaqListsCustom)
                                {
                                    customDaqLists.Add(daqList);
                                }
                                // Unlike the XcpType 0 branch, this call passes
                                // UsePredefinedDaqLists first and UseDaqListsDynamic second.
                                device.UpdateDaqLists(device.Data.DaqConfigurationSettings.UsePredefinedDaqLists, device.Data.DaqConfigurationSettings.UseDaqListsDynamic, device.Data.DaqConfigurationSettings.UseA2LDaqLists, daqLists, customDaqLists);
                            }
                        }
                    
                }
            }


            /// <summary>
            /// reads custom daq events
            /// </summary>
            /// <param name="xmlDevice">xml device node</param>
            /// <param name="device">VDevice object instance</param>
            private VDaqEventList ReadCustomDaqEvents(System.Xml.XmlElement xmlDevice, VDevice device)
            {
                // Starts empty; if customdaqevents is missing or none of its entries qualify, an
                // empty event list is returned.
                var daqEvents = new VDaqEventList();

                XmlElement xmlElementCustomDAQEvents = mXmlReaderHelper.GetElementOptional(xmlDevice, "daqconfigsettings/customdaqevents");

                if (xmlElementCustomDAQEvents != null)
                {
                    // The XPath predicate selects only customDaqEvent elements that carry all
                    // seven attributes. An element missing any one of them is skipped without an
                    // error, so the GetAttributeRequired calls below always find their attribute.
                    XmlNodeList xmlCustomDaqEvents = xmlDevice.SelectNodes("daqconfigsettings/customdaqevents/customDaqEvent[@daqEventId and @name and @rate and @unit and @maxDaqLists and @priority and @properties]");

                    foreach (XmlNode xmlCustomDaqEvent in xmlCustomDaqEvents)
                    {
                        XmlAttribute xmlDaqEventId = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqEvent, "@daqEventId", "Exprected daqEventId");
                        XmlAttribute xmlName = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqEvent, "@name", "Expected name");
                        XmlAttribute xmlRate = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqEvent, "@rate", "Expected rate");
                        XmlAttribute xmlUnit = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqEvent, "@unit", "Expected unit");
                        XmlAttribute xmlMaxDaqLists = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqEvent, "@maxDaqLists", "Expected maxDaqLists");
                        XmlAttribute xmlPriority = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqEvent, "@priority", "Expected priority");
                        XmlAttribute xmlProperties = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqEvent, "@properties", "Expected properties");
                               

                        // default values
                        UInt32 daqEventId = 0;
                        // The name attribute is used as the event description exactly as written.
                        string description = xmlName.Value.ToString();
                        UInt32 rate = 0;
                        // The unit stays at kSampleUnit1ms unless the switch below recognises the
                        // unit text.
                        EnumSampleUnit unit = EnumSampleUnit.kSampleUnit1ms;
                        byte maxDaqList = 0;
                        byte priority = 0;
                        // The event is created only if daqEventId and rate parse as UInt32 and
                        // maxDaqLists, priority and properties parse as byte (0 to 255). If any
                        // parse fails, for example maxDaqLists="300", the whole entry is skipped
                        // silently.
                        byte properties = 0;

                        // parse values
                        if (UInt32.TryParse(xmlDaqEventId.Value, out daqEventId)
                            && (UInt32.TryParse(xmlRate.Value, out rate) && (byte.TryParse(xmlMaxDaqLists.Value, out maxDaqList)
                            && (byte.TryParse(xmlPriority.Value, out priority) && (byte.TryParse(xmlProperties.Value, out properties))))))
                        {
                            // Reached only when all five numeric attributes parsed. The new event
                            // is then stored in daqEvents under its daqEventId.
                            string sampleUnit = xmlUnit.Value.ToString();
                            // The unit text must match one of these enum member names exactly,
                            // including case. An unknown text such as "kSampleUnit5ms" leaves the
                            // default 1 ms unit in place instead of failing.
                            switch(sampleUnit)
                            {
                                case "kSampleUnit100ms":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit100ms;
                                    }break;
                                case "kSampleUnit100ns":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit100ns;
                                    }break;
                                case "kSampleUnit100ps":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit100ps;
                                    }break;
                                case "kSampleUnit100us":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit100us;
                                    }break;
                                case "kSampleUnit10ms":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit10ms;
                                    }break;
                                case "kSampleUnit10ns":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit10ns;
                                    }break;
                                case "kSampleUnit10ps":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit10ps;
                                    }break;
                                case "kSampleUnit10us":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit10us;
                                    }break;
                                case "kSampleUnit1ms":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit1ms;
                                    }break;
                                case "kSampleUnit1ns":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit1ns;
                                    }break;
                                case "kSampleUnit1ps":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit1ps;
                                    }break;
                                case "kSampleUnit1s":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit1s;
                                    }break;
                                case "kSampleUnit1us":
                                    {
                                        unit = EnumSampleUnit.kSampleUnit1us;
                                    }break;
                            }

                                // create event
                                VDaqEvent daqEvent = new VDaqEvent(daqEventId, description, rate, unit, maxDaqList, priority, properties);

                                // add event
                                daqEvents[daqEventId] = daqEvent;
                            
                        }
                    }
                }

                // Returns the events collected from the qualifying entries; the device itself is
                // not changed here.
                return daqEvents;
            }


            /// <summary>
            /// reads custom daq lists
            /// </summary>
            /// <param name="xmlDevice">xml device node</param>
            /// <param name="device">VDevice object instance</param>
            private IList<VDaqList> ReadCustomDaqLists(XmlElement xmlDevice, VDevice device)
            {
                // Starts empty and is returned empty when customdaqlists is absent or contains no
                // usable entries.
                IList<VDaqList> daqLists = new List<VDaqList>();

                XmlElement xmlElementCustomDaqLists = mXmlReaderHelper.GetElementOptional(xmlDevice, "daqconfigsettings/customdaqlists");

                if (xmlElementCustomDaqLists != null)
                {
                    // The predicate keeps only customDaqList elements that carry all nine
                    // attributes. Incomplete elements are skipped without an error, so the
                    // required lookups below always succeed.
                    XmlNodeList xmlCustomDaqLists = xmlDevice.SelectNodes("daqconfigsettings/customdaqlists/customDaqList[@daqListNr and @firstPid and @isEventChannelFixed and @fixedEventChannel and @numberOdts and @daqCanId and @maxOdtEntry and @daqSupported and @stimSupported]");

                    foreach (XmlNode xmlCustomDaqList in xmlCustomDaqLists)
                    {
                        XmlAttribute xmlDaqListNr = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqList, "@daqListNr", "Expected daqListNr");
                        XmlAttribute xmlFirstPid = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqList, "@firstPid", "Expected firstPid");
                        XmlAttribute xmlIsEventChannelFixed = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqList, "@isEventChannelFixed", "Expected isEventChannelFixed");
                        XmlAttribute xmlFixedEventChannel = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqList, "@fixedEventChannel", "Expected fixedEventChannel");
                        XmlAttribute xmlNumberOdts = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqList, "@numberOdts", "Expected numberOdts");
                        XmlAttribute xmlDaqCanId = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqList, "@daqCanId", "Expected daqCanId");
                        XmlAttribute xmlMaxOdtEntry = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqList, "@maxOdtEntry", "Expected maxOdtEntry");
                        XmlAttribute xmlDaqSupported = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqList, "@daqSupported", "Expected daqSupported");
                        XmlAttribute xmlStimSupported = mXmlReaderHelper.GetAttributeRequired(xmlCustomDaqList, "@stimSupported", "Expected stimSupported");

                        // default values
                        UInt16 daqListNr = 0;
                        byte firstPid = 0;
                        UInt16 fixedEventChannel = 0;
                        byte numberOdts = 0;
                        byte maxOdtEntry = 0;
                        UInt32 daqCanId = 0;
                        // The three boolean attributes are converted before the numeric parse
                        // check. Non-boolean text here, such as "1", throws FormatException rather
                        // than just skipping the entry.
                        bool isEventChannelFixed = Convert.ToBoolean(xmlIsEventChannelFixed.Value);
                        bool daqSupported = Convert.ToBoolean(xmlDaqSupported.Value);
                        // A list is added only if daqListNr and fixedEventChannel parse as UInt16
                        // (0 to 65535), firstPid, numberOdts and maxOdtEntry parse as byte (0 to
                        // 255), and daqCanId parses as UInt32. Otherwise the entry is skipped
                        // silently.
                        bool stimSupported = Convert.ToBoolean(xmlStimSupported.Value);

                        // parse values
                        if (UInt16.TryParse(xmlDaqListNr.Value, out daqListNr)
                            && (byte.TryParse(xmlFirstPid.Value, out firstPid) && (UInt16.TryParse(xmlFixedEventChannel.Value, out fixedEventChannel)
                            && (byte.TryParse(xmlNumberOdts.Value, out numberOdts) && (byte.TryParse(xmlMaxOdtEntry.Value, out maxOdtEntry)
                            && (UInt32.TryParse(xmlDaqCanId.Value, out daqCanId)))))))
                        {
                            // create daqlist
                            VDaqList daqList = new VDaqList(daqListNr, firstPid, isEventChannelFixed, fixedEventChannel, numberOdts, daqCanId, maxOdtEntry, daqSupported, stimSupported);

                            // add daqlist
                            daqLists.Add(daqList);
                        }
                    }
                }

                // The lists come back in document order, and duplicate daqListNr values are kept
                // as separate entries.
                return daqLists;
            }

            #endregion


        }

        #endregion

        #region newest version - new xml configuration writer

        /// <summary>
        /// an xml writer class, which will write the XML document in newest version from the 
        /// values of the configured devices
        /// </summary>
        partial class VXcpConfigurationWriter100 : IXcpConfigurationWriter
        {
            /// <summary>
            /// the devices to write
            /// </summary>
            private List<VDevice> mDeviceList;

            /// <summary>
            /// the configuration version to write
            /// </summary>
            private int mVersion;

            /// <summary>
            /// contructor
            /// </summary>
            public VXcpConfigurationWriter100(List<VDevice> deviceList, int version)
            {
                // Only the reference to the caller's list is stored. Devices added to or removed
                // from that list before writing are reflected in the output.
                mDeviceList = deviceList;
                // This number becomes the version attribute of the root element in WriteXmlHeader.
                mVersion = version;
            }

            /// <summary>
            /// writes the xcp configuration into a string in newest format
            /// </summary>
            /// <param name="replaceA2l">if true, the A2L file needs to be replaced</param>
            /// <param name="a2lPath">the path to a2l file</param>
            public string WriteXcpConfigurationToString(bool replaceA2l, string a2lPath)
            {
                MemoryStream memoryStream;
                XmlWriter xmlWriter;
                // Stays empty if no stream was produced.
                string xmlConfigurationString = String.Empty;

                // creates the xml writer
                CreateXMLWriter(out memoryStream, out xmlWriter);

                // The stream and writer are created before this try block, so a failure during
                // creation is neither wrapped nor handled by the finally block below.
                try
                {
                    // writes the xml header
                    WriteXmlHeader(xmlWriter);

                    // With no devices, no devices element is written, and the document holds only
                    // the root element and its version attribute.
                    if (mDeviceList.Count > 0)
                    {
                        // The order of writes follows the XML nesting: devices, then device, then
                        // measurementgroups. Every start call must be matched by the corresponding
                        // WriteEndElement below.
                        xmlWriter.WriteStartElement("devices");

                        // write the device settings 
                        foreach (VDevice device in mDeviceList)
                        {
                            // One device element is opened per device, in list order; its
                            // attributes and children come from WriteXcpDeviceSettingsContent.
                            xmlWriter.WriteStartElement("device");

                            // write the settings of current device
                            WriteXcpDeviceSettingsContent(xmlWriter, device, replaceA2l, a2lPath);

                            // write the measurement group settings
                            xmlWriter.WriteStartElement("measurementgroups");
                            // A measurementgroups element is written for every device, even when
                            // the device has no groups, in which case it is empty.
                            foreach (VMeasurementGroup group in device.MeasurementGroupList)
                            {
                                // write the settings of current measurement group
                                VXcpMeasurementGroupWriter.WriteXcpMeasurementGroupContent(xmlWriter, group);
                            }
                            // Closes measurementgroups before the device element is closed,
                            // keeping the nesting intact.
                            xmlWriter.WriteEndElement(); // "measurementgroups"

                            xmlWriter.WriteEndElement(); // "device"
                        }
                        xmlWriter.WriteEndElement(); // "devices"
                    }

                    //write the tail 
                    WriteXmlTail(xmlWriter);
                }
                catch (VXcpPersistencyException)
                {
                    // Persistency exceptions are rethrown as they are, so they are not wrapped a
                    // second time by the general handler below.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other failure while writing is wrapped in a VXcpPersistencyException,
                    // with the original kept as the inner exception.
                    throw new VXcpPersistencyException("Cannot write xcp configuration data", ex);
                }
                finally
                {
                    // closes the xml writer
                    if (xmlWriter != null)
                    {
                        // Closing flushes any remaining output. MemoryStream.ToArray still works
                        // after the stream is closed, so reading the bytes below is valid even if
                        // closing the writer also closes the stream.
                        xmlWriter.Close();
                        xmlWriter = null;
                    }

                }

                // return the xml configuration string
                if (memoryStream != null)
                {
                    // The bytes are decoded with Encoding.Default. For non-ASCII text to come out
                    // unchanged, this must match the encoding the writer was given in
                    // CreateXMLWriter.
                    xmlConfigurationString = System.Text.Encoding.Default.GetString(memoryStream.ToArray());
                    // The stream is released only after its bytes have been copied out by ToArray.
                    memoryStream.Dispose();
                }
                // Returns String.Empty if no memory stream was created.
                return xmlConfigurationString;
            }



            /// <summary>
            /// writes the xml header
            /// </summary>
            /// <param name="xmlWriter">the XML writer</param>
            private void WriteXmlHeader(XmlWriter xmlWriter)
            {
                // WriteStartDocument emits the XML declaration and must come before any element is
                // written.
                xmlWriter.WriteStartDocument();
                // The root element is left open here and is closed by WriteXmlTail, so the header
                // and the tail must always be called as a pair.
                xmlWriter.WriteStartElement("xcpconfiguration");
                // The version written is the one given to the constructor, not a value taken from
                // the devices.
                xmlWriter.WriteAttributeString("version", mVersion.ToString());
            }

            /// <summary>
            /// writes the xml tail
            /// </summary>
            /// <param name="xmlWriter">the XML writer</param>
            private void WriteXmlTail(XmlWriter xmlWriter)
            {
                // Closes the xcpconfiguration root element opened in WriteXmlHeader.
                xmlWriter.WriteEndElement();
                // WriteEndDocument also closes any elements that are still open, so an unbalanced
                // element left by the device writers would be closed here.
                xmlWriter.WriteEndDocument();
                // Flushing pushes the buffered XML into the memory stream before its bytes are
                // read.
                xmlWriter.Flush();
            }
        }

        #endregion
    }
}
