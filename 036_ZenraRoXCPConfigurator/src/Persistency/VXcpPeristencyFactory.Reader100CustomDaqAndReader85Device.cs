/*
 * Turns XCP/CCP configuration XML into device models. VXcpConfigurationReader85 walks each
 * qualifying device element in turn: it resolves the A2L path, loads the database, then finds or
 * creates the device. It then fills in transport, protocol, seed-and-key and extended settings,
 * reads DAQ settings and measurement groups, and finally calls InitSysVars. The
 * VXcpConfigurationReader100 part adds two helpers that build custom DAQ events and DAQ lists from
 * optional XML sections, quietly skipping entries whose numbers do not parse. Failures other than
 * VXcpPersistencyException are wrapped in one, so callers see a single exception type carrying the
 * original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Persistency
{
    /// <summary>
    /// A class to read, save, import and export configurations
    /// </summary>
    internal partial class VXcpPeristencyFactory
    {
        private partial class VXcpConfigurationReader100 : IXcpXmlDocumentReader
        {
            /// <summary>
            /// Reads custom DAQ events defined by user
            /// </summary>
            /// <param name="xmlDevice">XML node element of the device to be read</param>
            /// <param name="device">Device model the settings belong to</param>
            /// <returns>Container of DAQ event definitions</returns>
            private VDaqEventList ReadCustomDaqEvents(XmlElement xmlDevice, VDevice device)
            {
                // Starts empty, so a device without a customdaqevents section gets an empty list
                // rather than null.
                VDaqEventList daqEventList = new VDaqEventList();

                // This lookup only decides whether the section exists; the entries themselves are
                // selected again below, by a path relative to the device element.
                XmlElement customDaqEventsElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "daqconfigsettings/customdaqevents");

                if (customDaqEventsElement != null)
                {
                    // The XPath predicate keeps only customDaqEvent elements that carry all seven
                    // attributes. Any element missing one is skipped without an error, so the
                    // required-attribute lookups below always find their attribute.
                    XmlNodeList xmlChildNodes = xmlDevice.SelectNodes(
                        "daqconfigsettings/customdaqevents/customDaqEvent[@daqEventId and @name and @rate and @unit and @maxDaqLists and @priority and @properties]"
                        );
                    foreach (XmlNode childNode in xmlChildNodes)
                    {
                        XmlAttribute daqEventIdAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@daqEventId", "Exprected daqEventId");
                        XmlAttribute nameAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@name", "Expected name");
                        XmlAttribute rateAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@rate", "Expected rate");
                        XmlAttribute unitAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@unit", "Expected unit");
                        XmlAttribute maxDaqListsAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@maxDaqLists", "Expected maxDaqLists");
                        XmlAttribute priorityAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@priority", "Expected priority");
                        XmlAttribute propertiesAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@properties", "Expected properties");

                        // These defaults are placeholders for the TryParse out values; an entry is
                        // stored only if every parse succeeds, so the zeros never reach the list.
                        uint daqEventId = 0;
                        string daqEventName = nameAttribute.Value.ToString();
                        byte daqEventRate = 0;
                        // Stays the sample unit when the unit attribute matches none of the switch
                        // cases, e.g. unit="ms" yields kSampleUnit1ms.
                        EnumSampleUnit daqEventSampleUnit = EnumSampleUnit.kSampleUnit1ms;
                        byte daqEventMaxDaqLists = 0;
                        byte daqEventPriority = 0;
                        byte daqEventProperties = 0;

                        // The parses are chained with &&, so the first failure stops the chain and
                        // drops the whole event. Rate, maxDaqLists, priority and properties must
                        // fit a byte (0..255): rate="300" or a negative id removes the event from
                        // the result.
                        if ((UInt32.TryParse(daqEventIdAttribute.Value, out daqEventId)) &&
                            (Byte.TryParse(rateAttribute.Value, out daqEventRate)) &&
                            (Byte.TryParse(maxDaqListsAttribute.Value, out daqEventMaxDaqLists)) &&
                            (Byte.TryParse(priorityAttribute.Value, out daqEventPriority)) &&
                            (Byte.TryParse(propertiesAttribute.Value, out daqEventProperties)))
                        {
                            // The unit is matched by exact, case-sensitive enum member name as
                            // text. A value such as "ksampleunit10ms" falls through to the default
                            // set above.
                            string daqUnit = unitAttribute.Value.ToString();
                            switch (daqUnit)
                            {
                                case "kSampleUnit100ms":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit100ms;
                                    break;
                                case "kSampleUnit100ns":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit100ns;
                                    break;
                                case "kSampleUnit100ps":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit100ps;
                                    break;
                                case "kSampleUnit100us":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit100us;
                                    break;
                                case "kSampleUnit10ms":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit10ms;
                                    break;
                                case "kSampleUnit10ns":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit10ns;
                                    break;
                                case "kSampleUnit10ps":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit10ps;
                                    break;
                                case "kSampleUnit10us":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit10us;
                                    break;
                                case "kSampleUnit1ms":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit1ms;
                                    break;
                                case "kSampleUnit1ns":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit1ns;
                                    break;
                                case "kSampleUnit1ps":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit1ps;
                                    break;
                                case "kSampleUnit1s":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit1s;
                                    break;
                                case "kSampleUnit1us":
                                    daqEventSampleUnit = EnumSampleUnit.kSampleUnit1us;
                                    break;
                            }
                            // Stored under its own event id through the list's indexer, so the id
                            // read from XML is also the key used to find the event.
                            daqEventList[daqEventId] = new VDaqEvent(daqEventId,
                                daqEventName,
                                daqEventRate,
                                daqEventSampleUnit,
                                daqEventMaxDaqLists,
                                daqEventPriority,
                                daqEventProperties);
                        }
                    }
                }
                //  else daqconfigsettings/customdaqevents is missing
                //  it is not an error, the device supports no custom events.
                //  It is up to the user to harmonize settings for Static DAQ config and Custom DAQ events.

                return daqEventList;
            }

            /// <summary>
            /// Reads custom DAQ lists defined by user
            /// </summary>
            /// <param name="xmlDevice">XML node element of the device to be read</param>
            /// <param name="device">Device model the settings belong to</param>
            /// <returns>List of DAQ list definitions</returns>
            private IList<VDaqList> ReadCustomDaqLists(XmlElement xmlDevice, VDevice device)
            {
                // Returned as is when the section is missing, so callers get an empty list, never
                // null.
                IList<VDaqList> daqList = new List<VDaqList>();

                XmlElement customDaqListsElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "daqconfigsettings/customdaqlists");

                if (customDaqListsElement != null)
                {
                    // Only customDaqList elements that carry all nine attributes are selected;
                    // incomplete entries are ignored instead of reported.
                    XmlNodeList xmlChildNodes = xmlDevice.SelectNodes(
                        "daqconfigsettings/customdaqlists/customDaqList[" +
                        "@daqListNr and @firstPid and @isEventChannelFixed and @fixedEventChannel and " +
                        "@numberOdts and @daqCanId and @maxOdtEntry and @daqSupported and @stimSupported]"
                        );
                    foreach (XmlNode childNode in xmlChildNodes)
                    {
                        XmlAttribute daqListNrAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@daqListNr", "Expected daqListNr");
                        XmlAttribute firstPidAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@firstPid", "Expected firstPid");
                        XmlAttribute isEventChannelFixedAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@isEventChannelFixed", "Expected isEventChannelFixed");
                        XmlAttribute fixedEventChannelAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@fixedEventChannel", "Expected fixedEventChannel");
                        XmlAttribute numberOdtsrAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@numberOdts", "Expected numberOdts");
                        XmlAttribute daqCanIdAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@daqCanId", "Expected daqCanId");
                        XmlAttribute maxOdtEntryAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@maxOdtEntry", "Expected maxOdtEntry");
                        XmlAttribute daqSupportedAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@daqSupported", "Expected daqSupported");
                        XmlAttribute stimSupportedAttribute = mXmlReaderHelper.GetAttributeRequired(childNode, "@stimSupported", "Expected stimSupported");

                        // Out-value placeholders; the list entry is built only after all six
                        // numeric parses below succeed.
                        UInt16 daqListNr = 0;
                        Byte firstPid = 0;
                        UInt16 fixedEventChannel = 0;
                        Byte numberOdts = 0;
                        Byte maxOdtEntry = 0;
                        UInt32 daqCanId = 0;

                        // Unlike the numeric fields, these three booleans are converted before the
                        // TryParse chain and with Convert.ToBoolean. That call accepts only
                        // "true"/"false" in any letter case and throws FormatException otherwise,
                        // so a malformed flag aborts the read instead of skipping the entry.
                        bool isEventChannelFixed = System.Convert.ToBoolean(isEventChannelFixedAttribute.Value);
                        bool daqSupported = System.Convert.ToBoolean(daqSupportedAttribute.Value);
                        bool stimSupported = System.Convert.ToBoolean(stimSupportedAttribute.Value);

                        // Numeric ranges: daqListNr and fixedEventChannel are 0..65535, firstPid,
                        // numberOdts and maxOdtEntry are 0..255, and daqCanId is a decimal UInt32.
                        // A hex text such as "7E0" fails the parse and drops the list.
                        if ((UInt16.TryParse(daqListNrAttribute.Value, out daqListNr)) &&
                            (Byte.TryParse(firstPidAttribute.Value, out firstPid)) &&
                            (UInt16.TryParse(fixedEventChannelAttribute.Value, out fixedEventChannel)) &&
                            (Byte.TryParse(numberOdtsrAttribute.Value, out numberOdts)) &&
                            (Byte.TryParse(maxOdtEntryAttribute.Value, out maxOdtEntry)) &&
                            (UInt32.TryParse(daqCanIdAttribute.Value, out daqCanId)))
                        {
                            // Lists are appended in document order; unlike the events, duplicates
                            // by daqListNr are kept as separate entries.
                            daqList.Add(new VDaqList(
                                daqListNr,
                                firstPid,
                                isEventChannelFixed,
                                fixedEventChannel,
                                numberOdts,
                                daqCanId,
                                maxOdtEntry,
                                daqSupported,
                                stimSupported
                                ));
                        }
                    }
                }
                //  else daqconfigsettings/customdaqlists is missing
                //  it is not an error, the device supports no custom daq lists.
                //  It is up to the user to harmonize settings for Static DAQ config and Custom DAQ list.

                return daqList;
            }
        }

        private partial class VXcpConfigurationReader85 : IXcpXmlDocumentReader
        {
            /// <summary>
            /// Target that receives loaded databases and created or merged devices.
            /// </summary>
            private VDataManager mDataManager;
            private VXmlReaderHelper mXmlReaderHelper;
            /// <summary>
            /// Requested merge mode for the whole document. It is passed by value to ReadXcpDevice,
            /// so a per-device fallback to non-merge there does not change it for later devices.
            /// </summary>
            private Boolean mMerge;
            public VXcpConfigurationReader85(VDataManager dataManager, Boolean merge)
            {
                mDataManager = dataManager;
                mMerge = merge;
                mXmlReaderHelper = new VXmlReaderHelper();
            }

            /// <summary>
            /// Entry point for a loaded document; devices are processed in document order.
            /// </summary>
            public void ReadXcpConfiguration(XmlDocument xmlDocument)
            {
                // Selects only devices that have either settings (XCP) or ccpsettings (CCP), plus
                // extsettings, tpsettings and measurementgroups. Device elements lacking any of
                // these are skipped without notice.
                XmlNodeList xmlChildNodes = xmlDocument.SelectNodes(
                    "xcpconfiguration/devices/device[" +
                    "(settings or ccpsettings) and extsettings and tpsettings and measurementgroups]"
                    );
                foreach (XmlElement xmlChildNode in xmlChildNodes)
                {
                    try
                    {
                        // The first device that throws stops the loop, so devices after it are not
                        // read, while devices before it have already been added to the data
                        // manager.
                        ReadXcpDevice(xmlChildNode, mDataManager, mMerge);
                    }
                    catch (VXcpPersistencyException)
                    {
                        // Rethrown unchanged so its specific message survives instead of being
                        // wrapped a second time.
                        throw;
                    }
                    catch (Exception e)
                    {
                        // Any other failure is wrapped, keeping the original exception as inner
                        // exception for diagnosis.
                        throw new VXcpPersistencyException("Device element expected", e);
                    }
                }
            }

            /// <summary>
            /// Order matters: the database must be loaded before the device is created with it.
            /// Settings are read before measurement groups, and InitSysVars runs last, after the
            /// device data is complete.
            /// </summary>
            private void ReadXcpDevice(XmlElement xmlDevice, VDataManager dataManager, Boolean merge)
            {
                try
                {
                    // An empty string comes back only when neither settings nor ccpsettings
                    // exists, which the device selection above rules out.
                    String a2lPath = ReadA2LPath(xmlDevice);
                    VA2LPathChecker path = new VA2LPathChecker(a2lPath);
                    // When the stored A2L path fails the check, the checker may offer a
                    // replacement path to use instead.
                    if (!path.Check())
                    {
                        // No replacement path means this device is skipped silently; the other
                        // devices are still read.
                        if (path.NewPath == String.Empty)
                        {
                            return;
                        }
                        a2lPath = path.NewPath;
                    }

                    Database.VDatabase database = null;
                    // A failed load, or a load reporting success but giving no database, also
                    // skips the device without an exception.
                    if (!dataManager.LoadDatabase(a2lPath, out database) || (database == null))
                    {
                        return;
                    }
                    String deviceName = ReadDeviceName(xmlDevice);
                    String deviceInstanceName = ReadDeviceInstanceName(xmlDevice);
                    VProtocolType protocolType = ReadProtocolType(xmlDevice);
                    // ReadProtocolType returns null for an unrecognized bus type; this assignment
                    // then throws NullReferenceException, which the general catch below turns into
                    // "Cannot read device element".
                    protocolType.InstanceName = deviceInstanceName;

                    String deviceNameNew = String.Empty;
                    VDevice device = null;
                    // In merge mode an existing device with the same name is reused and its
                    // settings are overwritten by the XML.
                    if (merge)
                    {
                        device = dataManager.GetDevice(deviceName);
                        if (null == device)
                        {
                            // No device of that name exists, so it is created below and its
                            // measurement groups are read as for a fresh device.
                            merge = false;
                        }
                    }
                    if (null == device)
                    {
                        // The out name is the name the data manager actually assigned, which can
                        // differ from the requested one.
                        device = dataManager.CreateDevice(deviceName, protocolType, database, out deviceNameNew);
                    }

                    // CreateDevice may return null, in which case nothing more is read for this
                    // element.
                    if (device != null)
                    {
                        ReadXcpDeviceSettings(xmlDevice, device);
                        VXcpMeasurementGroupReader.ReadXcpMeasurementGroups(xmlDevice, device, database, merge);
                        device.InitSysVars();
                    }
                }
                catch (VXcpPersistencyException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw new VXcpPersistencyException("Cannot read device element", e);
                }
            }

            /// <summary>
            /// Prefers the XCP settings element when both are present; the a2l child is required
            /// inside whichever one is used.
            /// </summary>
            private String ReadA2LPath(XmlElement xmlDevice)
            {
                XmlElement xcpConfigSettingsElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "settings");
                XmlElement ccpConfigSettingsElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "ccpsettings");
                XmlElement configSettings = xcpConfigSettingsElement != null ? xcpConfigSettingsElement : ccpConfigSettingsElement;
                if (configSettings != null)
                {
                    XmlElement a2lElement = mXmlReaderHelper.GetElementRequired(configSettings, "a2l", "Expected path to seed and key DLL");
                    // Relative paths in the file are resolved to absolute ones through the
                    // callback provider before the checker sees them.
                    return VCallbackProvider.Instance.GetAbsoluteFileName(a2lElement.InnerText);
                }
                return String.Empty;
            }

            private String ReadDeviceName(XmlElement xmlDevice)
            {
                XmlAttribute nameAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "@name", "Expected device name");
                return nameAttribute.Value.ToString();
            }
            
            /// <summary>
            /// The instancename attribute is optional; when it is missing the protocol type gets an
            /// empty instance name.
            /// </summary>
            private String ReadDeviceInstanceName(XmlElement xmlDevice)
            {
                XmlAttribute instanceAttribute = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "@instancename");
                if (instanceAttribute != null)
                {
                    return instanceAttribute.Value.ToString();
                }
                return String.Empty;
            }

            /// <summary>
            /// The protocol comes from which settings element exists. CCP is tested second and
            /// therefore wins if both are present, while ReadA2LPath prefers the XCP element in
            /// that case.
            /// </summary>
            private VProtocolType ReadProtocolType(XmlElement xmlDevice)
            {
                ProtocolType protocolType = ProtocolType.Unknown;
                XmlElement xcpConfigSettingsElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "settings");
                if (xcpConfigSettingsElement != null)
                {
                    protocolType = ProtocolType.XCP;
                }
                XmlElement ccpConfigSettingsElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "ccpsettings");
                if (ccpConfigSettingsElement != null)
                {
                    protocolType = ProtocolType.CCP;
                }
                if (protocolType != ProtocolType.Unknown)
                {
                    // Bus type is required only once a protocol is known; it must match "CAN",
                    // "ETH" or "FR" exactly, otherwise the method falls through to return null.
                    XmlAttribute busTypeAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "tpsettings/@bustype", "Expected bus type");
                    String busTypeString = busTypeAttribute.Value.ToString();
                    if (busTypeString == "CAN")
                    {
                        return new VProtocolTypeCAN(protocolType, "");
                    }
                    if (busTypeString == "ETH")
                    {
                        XmlAttribute ipTypeAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "tpsettings/@tp", "Expected tp attribute");
                        String ipTypeString = ipTypeAttribute.Value.ToString();
                        // Only the exact text "TCP" selects TCP; any other value, including "tcp",
                        // selects UDP.
                        return new VProtocolTypeEthernet(ipTypeString == "TCP" ? IPType.TCP : IPType.UDP, "");
                    }
                    if (busTypeString == "FR")
                    {
                        return new VProtocolTypeFlexRay("");
                    }
                }
                return null;
            }

            private void ReadXcpDeviceSettings(XmlElement xmlDevice, VDevice device)
            {
                try
                {
                    XmlElement xcpConfigSettingsElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "settings");
                    XmlElement ccpConfigSettingsElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "ccpsettings");

                    // For CAN the channel, request and response IDs are required; the CAN FD and
                    // bitrate-switch flags are optional.
                    if (device.NetworkSettings.Active == BusType.CAN)
                    {
                        XmlAttribute tpChannelAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "tpsettings/@channel", "Expected channel");
                        XmlElement tpRequestIdElement = mXmlReaderHelper.GetElementRequired(xmlDevice, "tpsettings/request", "Expected request element");
                        XmlElement tpResponseIdElement = mXmlReaderHelper.GetElementRequired(xmlDevice, "tpsettings/response", "Expected response element");
                        XmlAttribute canFdAttribute = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "tpsettings/canfd/@active");
                        XmlAttribute bitrateSwitchAttribute = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "tpsettings/bitrateswitch/@active");

                        // Convert.ToUInt16 throws on text outside 0..65535 or that is not a
                        // number; the catch at the end reports that as "Cannot read device
                        // settings".
                        device.NetworkSettings.Can.Channel = System.Convert.ToUInt16(tpChannelAttribute.Value);
                        VBus bus = VBusListProvider.Instance.GetBus(device.NetworkSettings.Active, device.NetworkSettings.Can.Channel);
                        // The bus is replaced only when the provider knows a valid bus on that
                        // channel; otherwise the device keeps its current bus while the channel
                        // number is still updated.
                        if ((bus != null) && (bus.Valid))
                        {
                            device.NetworkSettings.Bus = bus;
                        }
                        // IDs are stored as hexadecimal text: "7E0" becomes 2016. Convert with
                        // base 16 also accepts a "0x" prefix.
                        device.NetworkSettings.Can.RequestId = System.Convert.ToUInt32(tpRequestIdElement.InnerText, 16);
                        device.NetworkSettings.Can.ResponseId = System.Convert.ToUInt32(tpResponseIdElement.InnerText, 16);
                        // A missing flag means false, so older files without CAN FD entries load
                        // as classic CAN.
                        device.NetworkSettings.Can.UseCanFD = (null == canFdAttribute)? false : System.Convert.ToBoolean(canFdAttribute.Value);
                        device.NetworkSettings.Can.UseBitrateSwitch = (null == bitrateSwitchAttribute)? false : System.Convert.ToBoolean(bitrateSwitchAttribute.Value);
                    }
                    else if (device.NetworkSettings.Active == BusType.IP)
                    {
                        XmlAttribute ipTypeAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "tpsettings/@tp", "Expected tp attribute");
                        XmlElement ipHostElement = mXmlReaderHelper.GetElementRequired(xmlDevice, "tpsettings/host", "Expected host element");
                        XmlElement ipPortElement = mXmlReaderHelper.GetElementRequired(xmlDevice, "tpsettings/port", "Expected port element");

                        String ipTypeString = ipTypeAttribute.Value.ToString();
                        device.NetworkSettings.Ip.IpType = ipTypeString == "TCP" ? IPType.TCP : IPType.UDP;
                        device.NetworkSettings.Ip.Host = ipHostElement.InnerText.ToString();
                        // The port is decimal and must fit 0..65535.
                        device.NetworkSettings.Ip.Port = System.Convert.ToUInt16(ipPortElement.InnerText);
                    }
                    else if (device.NetworkSettings.Active == BusType.FlexRay)
                    {
                        // Channel and node address are required for FlexRay; the three buffer
                        // attributes are optional.
                        XmlAttribute tpChannelAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "tpsettings/@channel", "Expected channel");
                        XmlAttribute frNaxAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "tpsettings/@nax", "Expected node address");
                        XmlAttribute frDtoBufferAttribute = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "tpsettings/@dtoBuffer");
                        XmlAttribute frMinBufferCountAttribute = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "tpsettings/@minBufferCount");
                        XmlAttribute frAdditionalBufferCountAttribute = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "tpsettings/@additionalBufferCount");

                        device.NetworkSettings.FlexRay.Channel = System.Convert.ToUInt16(tpChannelAttribute.Value);
                        VBus bus = VBusListProvider.Instance.GetBus(device.NetworkSettings.Active, device.NetworkSettings.FlexRay.Channel);
                        if ((bus != null) && (bus.Valid))
                        {
                            device.NetworkSettings.Bus = bus;
                        }
                        // Parsed as a signed 32-bit value and then cast. Values above 2147483647
                        // throw, while a negative text wraps in the default unchecked context, so
                        // "-1" becomes 4294967295.
                        device.NetworkSettings.FlexRay.Nax = (UInt32)System.Convert.ToInt32(frNaxAttribute.Value);
                        // Each optional buffer attribute overwrites the device value only when
                        // present, so missing ones keep whatever the device already held.
                        if (frDtoBufferAttribute != null)
                            device.NetworkSettings.FlexRay.DtoBuffer = System.Convert.ToBoolean(frDtoBufferAttribute.Value);
                        if (frMinBufferCountAttribute != null)
                            device.NetworkSettings.FlexRay.MinBufferCount = System.Convert.ToUInt32(frMinBufferCountAttribute.Value);
                        if (frAdditionalBufferCountAttribute != null)
                            device.NetworkSettings.FlexRay.AdditionalBufferCount = System.Convert.ToUInt32(frAdditionalBufferCountAttribute.Value);
                    }

                    // If both settings elements exist, the XCP element is the one read here.
                    if ((xcpConfigSettingsElement != null) && (device != null))
                    {
                        /* special handling for xcp settings */
                        ReadXcpDeviceCommonSettings(xcpConfigSettingsElement, device);
                        // For XCP, seedandkey feeds the DAQ-side pair
                        // SeedAndKeyActive/SeedAndKeyDll; its active attribute and path text are
                        // both required.
                        XmlAttribute settingsSeedAndKeyActiveAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "settings/seedandkey/@active", "Expected seedAndKey activity");
                        device.Data.SeedAndKeyActive = System.Convert.ToBoolean(settingsSeedAndKeyActiveAttribute.Value);
                        XmlElement settingsSeedAndKeyElement = mXmlReaderHelper.GetElementRequired(xmlDevice, "settings/seedandkey", "Expected seedAndKey element");
                        device.Data.SeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(settingsSeedAndKeyElement.InnerText);
                        XmlAttribute settingsSeedAndKeyCalibrationActiveAttribute = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "settings/seedandkeycal/@active");
                        // The separate calibration seed-and-key entry is optional.
                        if (settingsSeedAndKeyCalibrationActiveAttribute != null)
                        {
                            device.Data.SeedAndKeyCalibrationActive = System.Convert.ToBoolean(settingsSeedAndKeyCalibrationActiveAttribute.Value);
                            XmlElement settingsSeedAndKeyCalibrationElement = mXmlReaderHelper.GetElementRequired(xmlDevice, "settings/seedandkeycal", "Expected seedandkeycal element");
                            device.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(settingsSeedAndKeyCalibrationElement.InnerText);
                        }
                        else
                        {
                            // Without seedandkeycal, calibration reuses the DAQ seed-and-key flag
                            // and DLL path, so both uses stay unlocked by the same key.
                            device.Data.SeedAndKeyCalibrationActive = device.Data.SeedAndKeyActive;
                            device.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(settingsSeedAndKeyElement.InnerText);
                        }
                    }
                    else if ((ccpConfigSettingsElement != null) && (device != null))
                    {
                        /* special handling for ccp settings */
                        ReadXcpDeviceCommonSettings(ccpConfigSettingsElement, device);
                        // For CCP the mapping differs from XCP: seedandkey feeds the calibration
                        // pair, and seedandkeydaq below feeds SeedAndKeyActive/SeedAndKeyDll. Both
                        // elements and their active attributes are required here.
                        XmlAttribute settingsSeedAndKeyActiveAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "ccpsettings/seedandkey/@active", "Expected seedAndKey activity");
                        device.Data.SeedAndKeyCalibrationActive = System.Convert.ToBoolean(settingsSeedAndKeyActiveAttribute.Value);
                        XmlElement settingsSeedAndKeyElement = mXmlReaderHelper.GetElementRequired(xmlDevice, "ccpsettings/seedandkey", "Expected seedAndKey element");
                        device.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(settingsSeedAndKeyElement.InnerText);

                        XmlAttribute settingsSeedAndKeyDaqActiveAttribute = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "ccpsettings/seedandkeydaq/@active", "Expected seedandkeydaq activity");
                        device.Data.SeedAndKeyActive = System.Convert.ToBoolean(settingsSeedAndKeyDaqActiveAttribute.Value);
                        XmlElement settingsSeedAndKeyDaqElement = mXmlReaderHelper.GetElementRequired(xmlDevice, "ccpsettings/seedandkeydaq", "Expected seedandkeydaq element");
                        device.Data.SeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(settingsSeedAndKeyDaqElement.InnerText);

                        // The CCP master ID is taken from the file when given; otherwise
                        // LoadFromIni supplies it.
                        XmlAttribute settingsCCPMasterIDAttribute = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "ccpsettings/ccpMasterId/@value");
                        if (settingsCCPMasterIDAttribute != null)
                        {
                            device.NetworkSettings.Can.CcpMasterID.Set(settingsCCPMasterIDAttribute.Value);
                        }
                        else
                        {
                            device.NetworkSettings.Can.CcpMasterID.LoadFromIni();
                        }
                    }
                    else
                    {
                        // Reached when neither settings element is present; this exception is
                        // rethrown unchanged by the catch below.
                        throw new VXcpPersistencyException("Either XCP nor CCP data could be read");
                    }

                    // Extended settings need both a name and a type attribute; elements lacking
                    // either are not selected.
                    XmlNodeList xmlChildNodes = xmlDevice.SelectNodes("extsettings/setting[@name and @type]");
                    foreach (XmlNode xmlChildNode in xmlChildNodes)
                    {
                        XmlAttribute nameAttribute = mXmlReaderHelper.GetAttributeRequired(xmlChildNode, "@name", "Expected name");
                        XmlAttribute typeAttribute = mXmlReaderHelper.GetAttributeRequired(xmlChildNode, "@type", "Expected type");
                        XmlElement childElement = xmlChildNode as XmlElement;
                        String settingName = nameAttribute.Value.ToString();
                        String settingTypeName = typeAttribute.Value.ToString();
                        // Only settings of type "enum" are applied; every other type text is
                        // ignored.
                        if (settingTypeName == "enum")
                        {
                            // The text is the selected enum index, e.g. "2" selects the third
                            // entry. A negative or non-numeric value throws and aborts the
                            // settings read.
                            Int32 settingIndex = childElement == null ? 0 : System.Convert.ToUInt16(childElement.InnerText);
                            Model.VXcpExtSettingsCollection extSettings = device.Data.ExtendedSettings.GetCollectionElement(settingName);
                            // A name that the device's extended settings do not know is skipped
                            // rather than reported.
                            if (extSettings != null)
                            {
                                extSettings.Index = settingIndex;
                            }
                        }
                    }
                    // DAQ configuration is read last, after transport and protocol settings have
                    // been applied to the device.
                    ReadDeviceDaqConfigurationSettings(xmlDevice, device);
                }
                catch (VXcpPersistencyException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    // Wraps unexpected conversion errors, such as FormatException or
                    // OverflowException from the Convert calls above, under one persistency
                    // message.
                    throw new VXcpPersistencyException("Cannot read device settings", e);
                }
            }
        }
    }
}
