/*
 * Converts an XCP or CCP device's configuration to XML and moves measurement groups to and from
 * XML. The device writer adds name attributes to an element the caller has already opened. It then
 * writes the protocol settings block with seed-and-key data, the extended settings, the DAQ
 * configuration with custom events and lists, and the transport settings for the active bus. The
 * reader has two entry points: one takes a single group from a standalone document, and the other
 * takes every group under a device element. Both pass each group node to ReadXcpSignalSettings,
 * which finds or creates the group and configures the signal instances that match by name in the
 * device database. The group writer builds the whole document in a memory stream, in the order
 * header, content, tail, and copies it to the target file only after that succeeds.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using JaldaNex;
using JaldaNex.IGSFunctionBlocks;
using ZenraRo.XCPConfigurator.Application.Callbacks;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.FunctionBlocks;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Persistency
{
    internal partial class VXcpPeristencyFactory
    {
        private partial class VXcpConfigurationWriter85 : IXcpConfigurationWriter
        {
            // Write functions
            private void WriteXcpDeviceSettingsContent(XmlWriter xmlWriter, VDevice slaveData, bool replaceA2l, string a2lPath)
            {
                // Every write sits inside this try, so any exception raised while reading the
                // device data or writing reaches the caller as VXcpPersistencyException, with the
                // first exception kept as the inner exception.
                try
                {
                    // XmlWriter accepts attributes only while the current start tag is still open,
                    // so these two must come before any child element. This also means the caller
                    // must already have opened the device element.
                    xmlWriter.WriteAttributeString("name", slaveData.Name);
                    xmlWriter.WriteAttributeString("instancename", slaveData.InstanceName);

                    // XCP on CAN, FlexRay and Ethernet get a "settings" block and CCP gets
                    // "ccpsettings". Any other type, such as XcpOnLin, gets neither block but
                    // still receives the extended, DAQ and transport sections below.
                    if (slaveData.Data.XcpType == XcpType.XcpOnCan || slaveData.Data.XcpType == XcpType.XcpOnFlexRay || slaveData.Data.XcpType == XcpType.XcpOnEthernet)
                    {
                        xmlWriter.WriteStartElement("settings");

                        WriteXcpDeviceCommonSettingsContent(xmlWriter, slaveData, replaceA2l, a2lPath);

                        // In this XCP block, "seedandkey" carries SeedAndKeyActive with
                        // SeedAndKeyDll, and "seedandkeycal" carries the calibration pair.
                        xmlWriter.WriteStartElement("seedandkey");
                        xmlWriter.WriteAttributeString("active", slaveData.Data.SeedAndKeyActive ? "true" : "false");
                        // WriteString puts the based file name into the element with XML escaping,
                        // so a reader gets the text back exactly as GetBasedFileName returns it.
                        xmlWriter.WriteString(VCallbackProvider.Instance.GetBasedFileName(slaveData.Data.SeedAndKeyDll));
                        xmlWriter.WriteEndElement();

                        // Each DLL path goes through GetBasedFileName, the same call used for the
                        // a2l path, so the stored text is that method's result and not the raw
                        // property value.
                        xmlWriter.WriteStartElement("seedandkeycal");
                        xmlWriter.WriteAttributeString("active", slaveData.Data.SeedAndKeyCalibrationActive ? "true" : "false");
                        xmlWriter.WriteString(VCallbackProvider.Instance.GetBasedFileName(slaveData.Data.SeedAndKeyDllCalibration));
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteEndElement(); // settings
                    }
                    else if (slaveData.Data.XcpType == XcpType.CcpOnCan)
                    {
                        xmlWriter.WriteStartElement("ccpsettings");

                        WriteXcpDeviceCommonSettingsContent(xmlWriter, slaveData, replaceA2l, a2lPath);

                        // In the CCP block the same element name "seedandkey" holds the
                        // calibration flag and DLL, and the DAQ pair moves to "seedandkeydaq". A
                        // reader must therefore look at the parent element name to know which
                        // properties a "seedandkey" element belongs to.
                        xmlWriter.WriteStartElement("seedandkey");
                        xmlWriter.WriteAttributeString("active", slaveData.Data.SeedAndKeyCalibrationActive ? "true" : "false");
                        xmlWriter.WriteString(VCallbackProvider.Instance.GetBasedFileName(slaveData.Data.SeedAndKeyDllCalibration));
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("seedandkeydaq");
                        xmlWriter.WriteAttributeString("active", slaveData.Data.SeedAndKeyActive ? "true" : "false");
                        xmlWriter.WriteString(VCallbackProvider.Instance.GetBasedFileName(slaveData.Data.SeedAndKeyDll));
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("ccpMasterId");
                        // The CCP master ID is written with plain ToString in its default format,
                        // while the CAN request and response IDs further down are written in hex
                        // with a "0x" prefix.
                        xmlWriter.WriteAttributeString("value", slaveData.Data.NetworkSettings.Can.CcpMasterID.ToString());
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteEndElement(); // ccp settings
                    }

                    // extented settings
                    xmlWriter.WriteStartElement("extsettings");
                    // Only Collection-type extended settings are saved; every other type is
                    // skipped by the continue. Each saved one becomes a "setting" element of type
                    // "enum" whose text is the selected index, so a parameter whose Index is 2 is
                    // written as the text "2".
                    for (int index = 0; index < slaveData.Data.ExtendedSettings.Count; index++)
                    {
                        IXcpExtSettings xcpExtSettings = slaveData.Data.ExtendedSettings[index];
                        if (xcpExtSettings.Type != ExtendedSettingsType.Collection)
                            continue;
                        // The cast assumes that a Type of Collection means the object is a
                        // VXcpExtSettingsCollection. Any other class reporting Collection throws
                        // InvalidCastException, which the outer catch wraps.
                        Model.VXcpExtSettingsCollection xcpExtSettingsCollection = (Model.VXcpExtSettingsCollection)xcpExtSettings;
                        xmlWriter.WriteStartElement("setting");
                        xmlWriter.WriteAttributeString("name", xcpExtSettingsCollection.Parameter);
                        xmlWriter.WriteAttributeString("type", "enum");
                        // WriteValue writes the integer as element content using XML Schema
                        // formatting, which does not depend on the current culture.
                        xmlWriter.WriteValue(xcpExtSettingsCollection.Index);
                        xmlWriter.WriteEndElement(); // sub entry
                    }
                    xmlWriter.WriteEndElement(); // end "extsettings"

                    // daq settings
                    WriteDeviceDaqConfigurationSettings(xmlWriter, slaveData);

                    // networksettings
                    xmlWriter.WriteStartElement("tpsettings");
                    // The bus type decides which attributes and children tpsettings gets, and
                    // "bustype" is written first in every branch. Within each branch all
                    // attributes must be written before the first child element starts.
                    if (slaveData.Data.NetworkSettings.Active == Public.BusType.CAN)
                    {
                        xmlWriter.WriteAttributeString("bustype", "CAN");
                        // The channel enum is cast to int, so its numeric value is stored rather
                        // than its name.
                        xmlWriter.WriteStartAttribute("channel");
                        xmlWriter.WriteValue((int)slaveData.Data.NetworkSettings.Can.Channel);
                        xmlWriter.WriteEndAttribute();
                        xmlWriter.WriteStartElement("request");
                        // Writing "0x" and then Convert.ToString(value, 16) gives lowercase hex
                        // with no padding. For example, a RequestId of 2016 is stored as "0x7e0".
                        xmlWriter.WriteString("0x");
                        xmlWriter.WriteString(Convert.ToString((int)slaveData.Data.NetworkSettings.Can.RequestId, 16));
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("response");
                        // The response ID uses the same two-part hex form, so the reader must
                        // strip the "0x" prefix before parsing both IDs in base 16.
                        xmlWriter.WriteString("0x");
                        xmlWriter.WriteString(Convert.ToString((int)slaveData.Data.NetworkSettings.Can.ResponseId, 16));
                        xmlWriter.WriteEndElement();
                        // The CAN FD flag and the bitrate switch flag are each written as an empty
                        // child element with an "active" attribute, after both ID elements.
                        xmlWriter.WriteStartElement("canfd");
                        xmlWriter.WriteAttributeString("active", slaveData.Data.NetworkSettings.Can.UseCanFD ? "true" : "false");
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("bitrateswitch");
                        xmlWriter.WriteAttributeString("active", slaveData.Data.NetworkSettings.Can.UseBitrateSwitch ? "true" : "false");
                        xmlWriter.WriteEndElement();
                    }
                    else if (slaveData.Data.NetworkSettings.Active == Public.BusType.IP)
                    {
                        // The "tp" attribute is "TCP" only when IpType equals TCP. Every other
                        // IpType value is stored as "UDP".
                        xmlWriter.WriteAttributeString("bustype", "ETH");
                        xmlWriter.WriteAttributeString("tp", slaveData.Data.NetworkSettings.Ip.IpType == IPType.TCP ? "TCP" : "UDP");
                        xmlWriter.WriteStartElement("host");
                        // The host string is written as escaped element text, and the port is cast
                        // to int and written with WriteValue.
                        xmlWriter.WriteString(slaveData.Data.NetworkSettings.Ip.Host);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("port");
                        xmlWriter.WriteValue((int)slaveData.Data.NetworkSettings.Ip.Port);
                        xmlWriter.WriteEndElement();
                    }
                    else if (slaveData.Data.NetworkSettings.Active == Public.BusType.FlexRay)
                    {
                        // FlexRay settings are stored only as attributes on tpsettings. Unlike CAN
                        // and IP, this branch writes no child elements.
                        xmlWriter.WriteAttributeString("bustype", "FR");
                        xmlWriter.WriteStartAttribute("channel");
                        xmlWriter.WriteValue((int)slaveData.Data.NetworkSettings.FlexRay.Channel);
                        xmlWriter.WriteEndAttribute();
                        xmlWriter.WriteStartAttribute("nax");
                        xmlWriter.WriteValue((int)slaveData.Data.NetworkSettings.FlexRay.Nax);
                        xmlWriter.WriteEndAttribute();
                        xmlWriter.WriteAttributeString("dtoBuffer", slaveData.Data.NetworkSettings.FlexRay.DtoBuffer ? "true" : "false");
                        xmlWriter.WriteStartAttribute("minBufferCount");
                        xmlWriter.WriteValue(slaveData.Data.NetworkSettings.FlexRay.MinBufferCount);
                        xmlWriter.WriteEndAttribute();
                        xmlWriter.WriteStartAttribute("additionalBufferCount");
                        xmlWriter.WriteValue(slaveData.Data.NetworkSettings.FlexRay.AdditionalBufferCount);
                        xmlWriter.WriteEndAttribute();
                    }
                    else
                    {
                        // For a bus type outside the three handled ones, only the marker "Invalid"
                        // is written, with no channel or address data.
                        xmlWriter.WriteAttributeString("bustype", "Invalid");
                    }

                    xmlWriter.WriteEndElement(); // networksettings
                }
                catch (Exception ex)
                {
                    // Wrapping here also covers the sub-writers called above that have no try of
                    // their own, so their failures get this message.
                    throw new VXcpPersistencyException("Cannot write xcp device configuration data", ex);
                }
            }

            /// <summary>
            /// Writes attributes onto the "settings" or "ccpsettings" element that the caller has
            /// just opened, and finishes with the "a2l" child. The a2l element must stay last,
            /// because no attribute can be added once a child has started. Enums such as
            /// ConnectMode, SysVarGenMode and XcpVersion are stored as ints, so renumbering those
            /// enums changes what existing files mean.
            /// </summary>
            private void WriteXcpDeviceCommonSettingsContent(XmlWriter xmlWriter, VDevice slaveData, bool replaceA2l, string a2lPath)
            {
                xmlWriter.WriteStartAttribute("timeoutT1");
                // The StartAttribute, WriteValue, EndAttribute pattern writes typed values with
                // XML Schema formatting. For booleans this gives "true" or "false", which is the
                // same text the explicit ternaries produce.
                xmlWriter.WriteValue((int)slaveData.Data.TimeoutT1);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteAttributeString("allowReconnect", slaveData.Data.AllowReconnect ? "true" : "false");
                xmlWriter.WriteStartAttribute("numberOfConnects");
                xmlWriter.WriteValue(slaveData.Data.NumberOfConnects);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteAttributeString("autoConn", slaveData.Data.AutoConnect ? "true" : "false");
                xmlWriter.WriteStartAttribute("autoConnDelay");
                xmlWriter.WriteValue(slaveData.Data.AutoConnectDelay);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("connectMode");
                xmlWriter.WriteValue((int)slaveData.Data.ConnectMode);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteAttributeString("autoDisconn", slaveData.Data.AutoDisconnect ? "true" : "false");
                xmlWriter.WriteAttributeString("skOnDemand", slaveData.Data.SKOnDemand ? "true" : "false");
                xmlWriter.WriteStartAttribute("sysvarMode");
                xmlWriter.WriteValue((int)slaveData.Data.SysVarGenMode);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteAttributeString("active", slaveData.Data.Active ? "true" : "false");
                xmlWriter.WriteAttributeString("observer", slaveData.Data.Observer ? "true" : "false");
                // The page-switching values come from PageSwitchingData. The RAM page, mode and
                // segment are stored as ints, and the two AsHex flags are kept separately, since
                // the numbers themselves are always written in decimal.
                xmlWriter.WriteAttributeString("autoPageSwitching", slaveData.Data.PageSwitchingData.Enabled ? "true" : "false");
                xmlWriter.WriteStartAttribute("ramPage");
                xmlWriter.WriteValue((int)slaveData.Data.PageSwitchingData.RAMpage);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteAttributeString("ramPageAsHex", slaveData.Data.PageSwitchingData.RAMpageAsHex ? "true" : "false");
                xmlWriter.WriteStartAttribute("ramPageMode");
                xmlWriter.WriteValue((int)slaveData.Data.PageSwitchingData.RAMmode);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("ramPageSegment");
                xmlWriter.WriteValue((int)slaveData.Data.PageSwitchingData.RAMsegment);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteAttributeString("ramPageSegmentAsHex", slaveData.Data.PageSwitchingData.SegmentAsHex ? "true" : "false");
                // UseStructsForDAQ is read from the device object itself, not from its Data,
                // unlike the attributes around it.
                xmlWriter.WriteAttributeString("useStructsForDAQ", slaveData.UseStructsForDAQ ? "true" : "false");
                xmlWriter.WriteAttributeString("resetSysVarsToZero", slaveData.Data.ResetSysVarsToZero ? "true" : "false");
                xmlWriter.WriteAttributeString("updateOnSysVarChanged", slaveData.Data.UpdateOnSysVarChanged ? "true" : "false");
                xmlWriter.WriteAttributeString("epkActive", slaveData.Data.EPKActive ? "true" : "false");
                xmlWriter.WriteStartAttribute("xcpVersion");
                xmlWriter.WriteValue((int)slaveData.Data.XcpVersion);
                xmlWriter.WriteEndAttribute();
                // The optional command flags are written one attribute each through WriteValue, in
                // the fixed order given here.
                xmlWriter.WriteStartAttribute("useGetDaqProcessorInfo");
                xmlWriter.WriteValue(slaveData.Data.OptionalCommandSettings.UseGetDaqProcessorInfo);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("useGetDaqResolutionInfo");
                xmlWriter.WriteValue(slaveData.Data.OptionalCommandSettings.UseGetDaqResolutionInfo);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("useModifyBits");
                xmlWriter.WriteValue(slaveData.Data.OptionalCommandSettings.UseModifyBits);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("useSetSessionStatusCAL");
                xmlWriter.WriteValue(slaveData.Data.OptionalCommandSettings.UseSetSessionStatusCAL);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("useSetSessionStatusDAQ");
                xmlWriter.WriteValue(slaveData.Data.OptionalCommandSettings.UseSetSessionStatusDAQ);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("useShortDownload");
                xmlWriter.WriteValue(slaveData.Data.OptionalCommandSettings.UseShortDownload);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("useShortUpload");
                xmlWriter.WriteValue(slaveData.Data.OptionalCommandSettings.UseShortUpload);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("daqTimeout");
                xmlWriter.WriteValue(slaveData.Data.DaqTimeout);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("useHierachicalPartialIds");
                xmlWriter.WriteValue(slaveData.Data.HierachicalPartialIds);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("compatibilityDatatypes");
                xmlWriter.WriteValue(slaveData.Data.CompatibilityDatatypes);
                xmlWriter.WriteEndAttribute();
                // The timestamp attributes are written only for the three XCP transports, so a
                // "ccpsettings" element never carries them.
                if (slaveData.Data.XcpType == XcpType.XcpOnCan || slaveData.Data.XcpType == XcpType.XcpOnEthernet || slaveData.Data.XcpType == XcpType.XcpOnFlexRay)
                {
                    // Only TimestampMode.On produces "true". Every other mode is stored as
                    // "false", so modes other than On cannot be told apart in the file.
                    xmlWriter.WriteAttributeString("timestamps", slaveData.Data.TimeStampSettings.TimeStampMode == TimestampMode.On ? "true" : "false");
                    xmlWriter.WriteAttributeString("timediv", slaveData.Data.TimeStampSettings.TimeStampOperatorDiv ? "true" : "false");
                    xmlWriter.WriteAttributeString("driftcomp", slaveData.Data.TimeStampSettings.EnableDriftCompensation ? "true" : "false");
                    // The response delay is written with ToString instead of WriteValue.
                    xmlWriter.WriteAttributeString("respdelay", slaveData.Data.TimeStampSettings.TimeSyncResponseDelay.ToString());
                }

                // a2l file
                xmlWriter.WriteStartElement("a2l");
                // When replaceA2l is set the caller-supplied a2lPath is stored instead of the
                // device's current database file, so a configuration can be saved pointing at a
                // different description file; the path is written escaped, after being
                // made relative by GetBasedFileName.
                xmlWriter.WriteString(VCallbackProvider.Instance.GetBasedFileName(replaceA2l ? a2lPath : slaveData.Database.AbsoluteFileName));
                xmlWriter.WriteEndElement();
            }
            
            /// <summary>
            /// Writes a "daqconfigsettings" element made of the A2L and DAQ-list flags, then the
            /// "customdaqevents" and "customdaqlists" children. Both children are written even when
            /// they are empty, so a reader always finds them.
            /// </summary>
            private void WriteDeviceDaqConfigurationSettings(XmlWriter xmlWriter, VDevice slaveData)
            {
                xmlWriter.WriteStartElement("daqconfigsettings");
                xmlWriter.WriteStartAttribute("useA2LDaqEvents");
                xmlWriter.WriteValue(slaveData.Data.DaqConfigurationSettings.UseA2LDaqEvents);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("useA2LDaqLists");
                xmlWriter.WriteValue(slaveData.Data.DaqConfigurationSettings.UseA2LDaqLists);
                xmlWriter.WriteEndAttribute();
                // CCP devices get only the automatic-detection flag. Every other type gets the
                // dynamic and predefined flags instead, so the set of attributes here depends on
                // XcpType.
                if (slaveData.Data.XcpType == XcpType.CcpOnCan)
                {
                    xmlWriter.WriteStartAttribute("useDaqListAutoDetect");
                    xmlWriter.WriteValue(slaveData.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection);
                    xmlWriter.WriteEndAttribute();
                }
                else
                {
                    xmlWriter.WriteStartAttribute("useDaqListDynamic");
                    xmlWriter.WriteValue(slaveData.Data.DaqConfigurationSettings.UseDaqListsDynamic);
                    xmlWriter.WriteEndAttribute();
                    xmlWriter.WriteStartAttribute("usePredefinedDaqLists");
                    xmlWriter.WriteValue(slaveData.Data.DaqConfigurationSettings.UsePredefinedDaqLists);
                    xmlWriter.WriteEndAttribute();
                }

                xmlWriter.WriteStartElement("customdaqevents");
                // Only the Values of DaqEventListCustom are saved, in that collection's
                // enumeration order. Each event carries its own DaqEventId attribute, which is
                // what identifies it in the file.
                foreach (var daqEventListCustom in slaveData.DaqEventListCustom.Values)
                {
                    WriteCustomDaqEvent(xmlWriter, daqEventListCustom);
                }
                xmlWriter.WriteEndElement(); // end customdaqevents
                xmlWriter.WriteStartElement("customdaqlists");
                // Custom DAQ lists are written in the order DaqListsCustom enumerates them, and
                // each list's number is saved as an attribute.
                foreach (var daqList in slaveData.DaqListsCustom)
                {
                    WriteCustomDaqList(xmlWriter, daqList);
                }
                xmlWriter.WriteEndElement(); // end customdaqlists
                xmlWriter.WriteEndElement(); // end daqconfigsettings
            }

            /// <summary>
            /// Writes one empty "customDaqEvent" element whose attributes all come from ToString.
            /// The name first passes through XcpUtilities.ConvertToValidName, so the stored name
            /// can differ from the in-memory name. Failures are wrapped here with a DAQ-specific
            /// message before the device-level catch sees them.
            /// </summary>
            private void WriteCustomDaqEvent(XmlWriter xmlWriter, VDaqEvent daqEvent)
            {
                try
                {
                    xmlWriter.WriteStartElement("customDaqEvent");
                    xmlWriter.WriteAttributeString("daqEventId", daqEvent.DaqEventId.ToString());
                    xmlWriter.WriteAttributeString("name", XcpUtilities.ConvertToValidName(daqEvent.Name));
                    xmlWriter.WriteAttributeString("rate", daqEvent.Rate.ToString());
                    xmlWriter.WriteAttributeString("unit", daqEvent.Unit.ToString());
                    xmlWriter.WriteAttributeString("maxDaqLists", daqEvent.MaxDaqList.ToString());
                    xmlWriter.WriteAttributeString("priority", daqEvent.Priority.ToString());
                    // Unit and Properties are written with ToString, so an enum value is stored by
                    // name and a numeric value in ToString's default format.
                    xmlWriter.WriteAttributeString("properties", daqEvent.Properties.ToString());
                    xmlWriter.WriteEndElement(); // end customDaqEvent
                }
                catch (Exception ex)
                {
                    throw new VXcpPersistencyException("Cannot write DAQ event configuration data", ex);
                }
            }

            /// <summary>
            /// Writes one empty "customDaqList" element with the list number, first PID,
            /// fixed-channel data, ODT counts, CAN ID and DAQ/STIM support flags. Booleans are
            /// written as "true" or "false", and all other values come from ToString.
            /// </summary>
            private void WriteCustomDaqList(XmlWriter xmlWriter, VDaqList daqList)
            {
                try
                {
                    xmlWriter.WriteStartElement("customDaqList");
                    xmlWriter.WriteAttributeString("daqListNr", daqList.DaqListNr.ToString());
                    xmlWriter.WriteAttributeString("firstPid", daqList.FirstPid.ToString());
                    xmlWriter.WriteAttributeString("isEventChannelFixed", daqList.IsEventChannelFixed ? "true" : "false");
                    xmlWriter.WriteAttributeString("fixedEventChannel", daqList.FixedEventChannel.ToString());
                    xmlWriter.WriteAttributeString("numberOdts", daqList.NumberOdts.ToString());
                    xmlWriter.WriteAttributeString("daqCanId", daqList.DaqCanId.ToString());
                    xmlWriter.WriteAttributeString("maxOdtEntry", daqList.MaxOdtEntryIndex.ToString());
                    xmlWriter.WriteAttributeString("daqSupported", daqList.DaqSupported ? "true" : "false");
                    xmlWriter.WriteAttributeString("stimSupported", daqList.StimSupported ? "true" : "false");
                    xmlWriter.WriteEndElement(); // end customDaqList
                }
                catch (Exception ex)
                {
                    throw new VXcpPersistencyException("Cannot write DAQ event configuration data", ex);
                }
            }
        }
        
        /// <summary>
        /// Holds the XML document and target device for a single-group import, and also provides
        /// static helpers that read groups from any node for any device.
        /// </summary>
        private class VXcpMeasurementGroupReader : IMeasurementGroupImport
        {
            /// <summary>
            /// The helper is static because the static read methods below use it, and all instances
            /// share it.
            /// </summary>
            private static VXmlReaderHelper mXmlReaderHelper = new VXmlReaderHelper();
            private XmlDocument mXmlDocument;
            private VDevice mDevice;

            public VXcpMeasurementGroupReader(XmlDocument xmlDocument, VDevice device)
            {
                mXmlDocument = xmlDocument;
                mDevice = device;
            }

            #region IMeasurementGroupImport Member

            /// <summary>
            /// Returns null without reading anything if the document, the device or its database is
            /// missing. Otherwise it takes the first "measurementgroup" under the
            /// "xcpconfiguration" root that has name, description and active attributes. If there
            /// is no such node, ReadXcpSignalSettings returns null. Merge is true here, so an
            /// existing group with the same name is updated instead of duplicated.
            /// </summary>
            public VMeasurementGroup ImportMeasurementGroup(IList<string> notFoundSignals)
            {
                if ((mXmlDocument == null) || (mDevice == null) || (mDevice.Database == null))
                {
                    return null;
                }

                try
                {
                    XmlNode xmlMeasurementGroup = mXmlDocument.SelectSingleNode("xcpconfiguration/measurementgroup[@name and @description and @active]");
                    VMeasurementGroup measGroup = ReadXcpSignalSettings(xmlMeasurementGroup, mDevice, mDevice.Database, true);
                    if (measGroup != null)
                    {
                        // System variables are reinitialized only when a group was actually read
                        // or created, so a null result leaves the device unchanged.
                        mDevice.InitSysVars();
                    }
                    return measGroup;
                }
                catch (VXcpPersistencyException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new VXcpPersistencyException("Cannot read signal settings", ex);
                }
            }

            #endregion

            /// <summary>
            /// Reads every "measurementgroup" under the device element's "measurementgroups" that
            /// has all three attributes, and discards the groups that are returned because their
            /// effect is already on the device. Unlike ImportMeasurementGroup, this method does not
            /// call InitSysVars.
            /// </summary>
            internal static void ReadXcpMeasurementGroups(XmlElement xmlDevice, VDevice device, Database.VDatabase database, bool merge)
            {
                try
                {
                    XmlNodeList xmlMeasurementGroups = xmlDevice.SelectNodes("measurementgroups/measurementgroup[@name and @description and @active]");
                    foreach (XmlNode xmlMeasurementGroup in xmlMeasurementGroups)
                    {
                        ReadXcpSignalSettings(xmlMeasurementGroup, device, database, merge);
                    }
                }
                catch (VXcpPersistencyException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new VXcpPersistencyException("Cannot read signal settings", ex);
                }
            }

            /// <summary>
            /// Finds or creates the named group on the device, sets its description and active
            /// flag, then configures each listed signal that exists both in the database and in the
            /// group. It returns null for a null argument or when no group could be created.
            /// Otherwise it returns the group, even if no signal matched.
            /// </summary>
            internal static VMeasurementGroup ReadXcpSignalSettings(XmlNode xmlMeasurementGroup, VDevice device, Database.VDatabase database, bool merge)
            {
                if ((xmlMeasurementGroup == null) || (device == null) || (database == null)) return null;
                // The group node was selected by an element XPath, so this cast gives the element
                // that is used for the signal query below.
                XmlElement xmlMeasurementGroupElement = xmlMeasurementGroup as XmlElement;
                
                XmlAttribute xmlMeasurementGroupName = mXmlReaderHelper.GetAttributeRequired(xmlMeasurementGroup, "@name", "Expected active");
                XmlAttribute xmlMeasurementGroupDescription = mXmlReaderHelper.GetAttributeRequired(xmlMeasurementGroup, "@description", "Expected read");
                XmlAttribute xmlMeasurementGroupActive = mXmlReaderHelper.GetAttributeRequired(xmlMeasurementGroup, "@active", "Expected cycle");

                VMeasurementGroup measurementGroup = null;
                // With merge set, an existing group of that name is reused and its values are
                // overwritten. Without merge, or when no group has that name,
                // CreateMeasurementGroup is asked for a new one.
                if (merge)
                {
                    measurementGroup = device.GetMeasurementGroup(xmlMeasurementGroupName.Value.ToString());
                }
                if (measurementGroup == null)
                {
                    measurementGroup = device.CreateMeasurementGroup(xmlMeasurementGroupName.Value.ToString());
                }

                // If the device refuses to create the group, the node is skipped and null is
                // returned.
                if (measurementGroup == null)
                {
                    return null;
                }

                measurementGroup.Description = xmlMeasurementGroupDescription.Value.ToString();
                // Convert.ToBoolean accepts "true" or "false" in any letter case with surrounding
                // whitespace. Any other text throws FormatException, which the callers wrap.
                measurementGroup.Active = Convert.ToBoolean(xmlMeasurementGroupActive.Value);

                // A signal element missing any of the five required attributes is left out by the
                // XPath predicate, so it is skipped without any message.
                XmlNodeList xmlSignalList = xmlMeasurementGroupElement.SelectNodes("signals/signal[@enabled and @autoread and @read and @cycle and @name]");
                foreach (XmlNode xmlSignal in xmlSignalList)
                {
                    XmlAttribute xmlEnabled = mXmlReaderHelper.GetAttributeRequired(xmlSignal, "@enabled", "Expected enabled");
                    XmlAttribute xmlActive = mXmlReaderHelper.GetAttributeRequired(xmlSignal, "@autoread", "Expected active");
                    XmlAttribute xmlRead = mXmlReaderHelper.GetAttributeRequired(xmlSignal, "@read", "Expected read");
                    XmlAttribute xmlCycle = mXmlReaderHelper.GetAttributeRequired(xmlSignal, "@cycle", "Expected cycle");
                    XmlAttribute xmlSignalName = mXmlReaderHelper.GetAttributeRequired(xmlSignal, "@name", "Expected name");

                    // The prescaler stays 1 unless the signal is Cyclic and has a "prescaler"
                    // attribute.
                    int prescaler = 1;

                    string readValue = xmlRead.Value.ToString();
                    // The read text is compared exactly, letter case included, against four names.
                    // Anything else, such as "polling" or an empty string, leaves the mode as
                    // Unused.
                    XcpSignalReadMode readMode = XcpSignalReadMode.Unused;
                    if (readValue == "Polling")
                    {
                        readMode = XcpSignalReadMode.Polling;
                    }
                    else if (readValue == "Cyclic")
                    {
                        readMode = XcpSignalReadMode.Cyclic;
                    }
                    else if (readValue == "DAQ")
                    {
                        readMode = XcpSignalReadMode.DAQ;
                    }
                    else if (readValue == "OnConnect")
                    {
                        readMode = XcpSignalReadMode.OnConnect;
                    }
                    if (readMode == XcpSignalReadMode.Cyclic)
                    {
                        XmlAttribute xmlPrescaler = mXmlReaderHelper.GetAttributeOptional(xmlSignal, "@prescaler");
                        if (xmlPrescaler != null)
                        {
                            prescaler = Convert.ToInt32(xmlPrescaler.Value);
                        }
                    }

                    string signalName = xmlSignalName.Value.ToString();
                    // A signal name not found in the database is skipped, and so is one for which
                    // the group returns no signal instance.
                    Database.VDatabaseSignal databaseSignal = database.FindSignal(signalName);

                    if (databaseSignal != null)
                    {
                        VSignalInstance measurementGroupSignal = measurementGroup.GetSignalInstance(databaseSignal);

                        if (measurementGroupSignal != null)
                        {
                            // InitEnabled is applied whatever the read mode is, before the
                            // mode-specific handling below.
                            measurementGroupSignal.InitEnabled = Convert.ToBoolean(xmlEnabled.Value);

                            // For Unused, only AutoRead is cleared, and the instance's ReadMode
                            // and cycle settings are left as they were.
                            if (readMode == XcpSignalReadMode.Unused)
                            {
                                // Make sure to not enable a "Unused" signal when activating the AutoRead
                                measurementGroupSignal.AutoRead = false;
                            }
                            else
                            {
                                // LIN devices accept only Polling or OnConnect. DAQ and Cyclic are
                                // changed to Polling, and the warning reports the mode that was
                                // requested.
                                if (device.XcpType == XcpType.XcpOnLin)
                                {
                                    measurementGroupSignal.AutoRead = Convert.ToBoolean(xmlActive.Value);
                                    if (readMode == XcpSignalReadMode.Polling || readMode ==  XcpSignalReadMode.OnConnect)
                                    {
                                        measurementGroupSignal.ReadMode = readMode;
                                    }
                                    else
                                    {
                                        // lin works with polling or on connect, set it to polling and issue a warning in write window
                                        measurementGroupSignal.ReadMode = XcpSignalReadMode.Polling;
                                        string warningmessage = string.Format(Properties.Resources.StrWarningImportMeasurementMode, readMode.ToString(), measurementGroupSignal.Name);
                                        VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.WriteWindowSeverityWarning, warningmessage);
                                    }
                                    // This branch checks the mode read from the file, not the
                                    // changed one. For example, on LIN, read="DAQ" with cycle="7"
                                    // gives ReadMode Polling, PollingCycle 100 and a warning.
                                    // OnConnect leaves PollingCycle untouched.
                                    if (readMode == XcpSignalReadMode.Polling)
                                    {
                                        // Convert.ToUInt32 throws on text that is negative, not
                                        // numeric, or too large for a uint, and the callers wrap
                                        // that exception.
                                        uint pollingCyle = (xmlCycle != null) ? Convert.ToUInt32(xmlCycle.Value) : 0;
                                        measurementGroupSignal.PollingCycle = pollingCyle;
                                    }
                                    else if (readMode == XcpSignalReadMode.DAQ || readMode == XcpSignalReadMode.Cyclic)
                                    {
                                        // use 100ms fix for on-lin connections
                                        measurementGroupSignal.PollingCycle = 100;
                                    }
                                }
                                else
                                {
                                    // On other transports the mode is stored as given, and the
                                    // meaning of "cycle" depends on it. Polling uses it as the
                                    // polling cycle, Cyclic and DAQ use it as the DAQ event id,
                                    // and OnConnect ignores it. For example, read="Cyclic" with
                                    // cycle="3" and prescaler="5" gives DaqEventId 3 and Prescaler
                                    // 5.
                                    measurementGroupSignal.AutoRead = Convert.ToBoolean(xmlActive.Value);
                                    measurementGroupSignal.ReadMode = readMode;
                                    if (measurementGroupSignal.ReadMode == XcpSignalReadMode.Polling)
                                    {
                                        uint pollingCyle = (xmlCycle != null) ? Convert.ToUInt32(xmlCycle.Value) : 0;
                                        measurementGroupSignal.PollingCycle = pollingCyle;
                                    }
                                    else if (measurementGroupSignal.ReadMode == XcpSignalReadMode.Cyclic)
                                    {
                                        // For Cyclic, the cycle attribute is parsed as a signed
                                        // int event id, and the prescaler computed above is
                                        // applied along with it.
                                        int daqEventId = (xmlCycle != null) ? Convert.ToInt32(xmlCycle.Value) : 0;
                                        measurementGroupSignal.DaqEventId = daqEventId;
                                        measurementGroupSignal.Prescaler = (uint)prescaler;
                                    }
                                    else if (measurementGroupSignal.ReadMode == XcpSignalReadMode.DAQ)
                                    {
                                        // DAQ sets only the event id. The instance's Prescaler is
                                        // not touched.
                                        int daqEventId = (xmlCycle != null) ? Convert.ToInt32(xmlCycle.Value) : 0;
                                        measurementGroupSignal.DaqEventId = daqEventId;
                                    }
                                }
                            }
                        }
                    }
                }

                // The group is returned even when none of its signals matched, so a null result
                // means only that no group could be obtained.
                return measurementGroup;
            }
        }

        private partial class VXcpMeasurementGroupWriter : IMeasurementGroupExport
        {
            /// <summary>
            /// The path that ExportMeasurementGroup writes the finished document to.
            /// </summary>
            private string mFile;
            private VMeasurementGroup mGroup;
            /// <summary>
            /// The persistency version, read once in the constructor and written to the root
            /// element's "version" attribute.
            /// </summary>
            private int mVersion;

            /// <summary>
            /// The version is taken from the current persistency version at construction, so every
            /// export from this instance carries that number.
            /// </summary>
            public VXcpMeasurementGroupWriter(string file, VMeasurementGroup group)
            {
                mFile = file;
                mGroup = group;
                VXcpPersistencyVersion versionCurrent = VXcpPersistencyVersionManager.Instance.GetVersion(XcpCANwinVersion.eCurrentVersion);
                mVersion = versionCurrent.GetPersistencyVersion();
            }

            #region IMeasurementGroupExport Member

            /// <summary>
            /// Returns silently if there is no group or the path is empty. Otherwise it builds the
            /// document in memory with CreateXMLWriter's stream and writer, always in the order
            /// header, group content, tail. The target file is opened only after all of that
            /// succeeds, so a failure while building the XML leaves the file untouched.
            /// </summary>
            public void ExportMeasurementGroup()
            {
                if ((mGroup == null) || (mFile == string.Empty))
                {
                    return;
                }

                MemoryStream memoryStream;
                XmlWriter xmlWriter;
                CreateXMLWriter(out memoryStream, out xmlWriter);

                // Disposing the writer at the end of this block completes its output before the
                // memory stream is read below.
                using (xmlWriter)
                {
                    try
                    {
                        WriteXmlHeader(xmlWriter);
                        WriteXcpMeasurementGroupContent(xmlWriter, mGroup);
                        WriteXmlTail(xmlWriter);
                    }
                    catch (VXcpPersistencyException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        throw new VXcpPersistencyException("Cannot write xcp configuration data", ex);
                    }
                }

                if (memoryStream != null)
                {
                    StreamWriter memoryStreamWriter = new StreamWriter(mFile);
                    // The buffered bytes are turned into text with Encoding.Default and written
                    // through a StreamWriter created from the path. That StreamWriter overwrites
                    // any existing file and uses its own default UTF-8 encoding.
                    memoryStreamWriter.Write(System.Text.Encoding.Default.GetString(memoryStream.ToArray()));
                    memoryStream.Dispose();
                    memoryStreamWriter.Close();
                    memoryStreamWriter.Dispose();
                }
            }

            #endregion

            /// <summary>
            /// Opens the document and the "xcpconfiguration" root and leaves the root open.
            /// WriteXmlTail must be called after the content to close it, and the version attribute
            /// has to be written here, before any child starts.
            /// </summary>
            private void WriteXmlHeader(XmlWriter xmlWriter)
            {
                xmlWriter.WriteStartDocument();

                xmlWriter.WriteStartElement("xcpconfiguration"); // start document
                xmlWriter.WriteAttributeString("version", mVersion.ToString());
            }

            private void WriteXmlTail(XmlWriter xmlWriter)
            {
                // Closes the root opened in WriteXmlHeader, and WriteEndDocument closes anything
                // still open.
                xmlWriter.WriteEndElement(); // end document
                xmlWriter.WriteEndDocument();

                // Flushing pushes buffered output into the memory stream before the export reads
                // it back.
                xmlWriter.Flush();
            }

            /// <summary>
            /// Writes one "measurementgroup" element with the name, description and active
            /// attributes that the reader's XPath requires. A "signals" element appears only when
            /// the group has at least one signal instance, and it can still be empty if none are
            /// enabled. Each enabled instance is passed to WriteXcpDeviceSignalContent, and
            /// disabled ones are left out of the file.
            /// </summary>
            internal static void WriteXcpMeasurementGroupContent(XmlWriter xmlWriter, VMeasurementGroup group)
            {
                xmlWriter.WriteStartElement("measurementgroup");
                xmlWriter.WriteAttributeString("name", group.Name);
                xmlWriter.WriteAttributeString("description", group.Description);
                xmlWriter.WriteAttributeString("active", group.Active ? "true" : "false");
                if (group.SignalInstanceList.Count > 0)
                {
                    xmlWriter.WriteStartElement("signals");
                    foreach (var xcpSignal in group.SignalInstanceList)
                    {
                        if (xcpSignal.Enabled)
                        {
                            WriteXcpDeviceSignalContent(xmlWriter, xcpSignal);
                        }
                    }
                    xmlWriter.WriteEndElement(); // signals
                }
                xmlWriter.WriteEndElement(); // measurementgroup
            }
        }
    }
}
