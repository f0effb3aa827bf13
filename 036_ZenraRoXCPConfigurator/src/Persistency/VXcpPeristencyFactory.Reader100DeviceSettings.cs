/*
 * Reads one device's transport, protocol and DAQ settings from an XML element into a VDevice.
 * ReadXcpDeviceSettings is the entry point, and the bus type already set in
 * device.NetworkSettings.Active selects which of the CAN, IP, FlexRay or LIN transport blocks it
 * reads. It then reads either the XCP "settings" block or the CCP "ccpsettings" block. The shared
 * attributes of that block go through ReadXcpDeviceCommonSettings, followed by the seed-and-key
 * entries and the extended enum settings. Last, ReadDeviceDaqConfigurationSettings reads the DAQ
 * configuration for every bus type except LIN. All lookups go through mXmlReaderHelper: the
 * Required variants take an error message, and a null result from the Optional variants is treated
 * as "not present".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Persistency
{
	internal partial class VXcpPeristencyFactory
	{
		/// <summary>
		/// Version 1.0.0
		/// </summary>
		private partial class VXcpConfigurationReader100 : IXcpXmlDocumentReader
        {
			#region Internal Methods
			/// <summary>
			/// Read the device settings of the XCP Device
			/// </summary>
			/// <param name="xmlDevice">The Element from which to read the settings</param>
			/// <param name="device">The device data</param>
			private void ReadXcpDeviceSettings(XmlElement xmlDevice, VDevice device)
			{
				// Exceptions that are not already VXcpPersistencyException are wrapped in one,
				// with the original as the inner exception. Callers therefore only have to handle
				// that one type, whether a node is missing or a Convert call fails on bad text.
				try
				{
					// Both blocks are fetched before the transport branch runs, and which one
					// exists later decides between XCP and CCP handling. If a device element holds
					// both, "settings" wins because it is tested first.
					XmlElement xmlSettings = mXmlReaderHelper.GetElementOptional(xmlDevice, "settings");
					XmlElement xmlCCPSettings = mXmlReaderHelper.GetElementOptional(xmlDevice, "ccpsettings");

					//Read the parameters specific for the to the selected protocol.
					if (device.NetworkSettings.Active == BusType.CAN)
					{
						// In the CAN branch, channel, request and response are required and fail
						// through the helper when absent. The three flag attributes are optional,
						// and each has its own fallback below.
						XmlAttribute xmlChannel = mXmlReaderHelper.GetAttributeRequired(xmlDevice,
							"tpsettings/@channel", "Expected channel" );

						XmlElement xmlRequestID = mXmlReaderHelper.GetElementRequired(xmlDevice,
							"tpsettings/request", "Expected request element");

						XmlElement xmlResponseID = mXmlReaderHelper.GetElementRequired(xmlDevice,
							"tpsettings/response", "Expected response element");
						XmlAttribute xmlUseMaxDlc = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
							"tpsettings/usemaxdlc/@active");
						XmlAttribute xmlUseCanFD = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
							"tpsettings/canfd/@active");
                        XmlAttribute xmlUseBitrateSwitch = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
                            "tpsettings/bitrateswitch/@active");

						// The channel is parsed as decimal UInt16, so "2" becomes 2. Non-numeric
						// text or values above 65535 throw and are wrapped as "Cannot read device
						// settings".
						device.NetworkSettings.Can.Channel = Convert.ToUInt16(xmlChannel.Value);
						// The bus is looked up by type and channel, and NetworkSettings.Bus is
						// replaced only when a valid bus is found. Otherwise whatever Bus the
						// device already held stays in place.
						VBus selBus = VBusListProvider.Instance.GetBus(device.NetworkSettings.Active,
							device.NetworkSettings.Can.Channel);
						if (selBus != null && selBus.Valid)
						{
							device.NetworkSettings.Bus = selBus;
						}
						// Request and response IDs are stored as base-16 text, so "7E0" is read as
						// 2016. Text that is not valid hex throws and gets wrapped.
						device.NetworkSettings.Can.RequestId = Convert.ToUInt32(xmlRequestID.InnerText, 16);
						device.NetworkSettings.Can.ResponseId = Convert.ToUInt32(xmlResponseID.InnerText, 16);
                        // The three flags use Convert.ToBoolean, which accepts "true" or "false"
                        // in any case but throws on "1" or "0". A missing usemaxdlc falls back to
                        // the device's DefaultUseMaxDlc, while missing canfd or bitrateswitch
                        // falls back to false.
                        device.NetworkSettings.Can.UseMaxDlc = xmlUseMaxDlc != null ? Convert.ToBoolean(xmlUseMaxDlc.Value) : device.NetworkSettings.Can.DefaultUseMaxDlc;
						device.NetworkSettings.Can.UseCanFD = xmlUseCanFD != null ? Convert.ToBoolean(xmlUseCanFD.Value) : false;
                        device.NetworkSettings.Can.UseBitrateSwitch = xmlUseBitrateSwitch != null ? Convert.ToBoolean(xmlUseBitrateSwitch.Value) : false;
					}
					else if (device.NetworkSettings.Active == BusType.IP)
					{
						// In the IP branch, the tp attribute, host and port are required. The
						// stack settings read further down are optional.
						XmlAttribute xmlIpType = mXmlReaderHelper.GetAttributeRequired(
							xmlDevice, "tpsettings/@tp", "Expected tp attribute");
						XmlElement xmlHost = mXmlReaderHelper.GetElementRequired(xmlDevice,
							"tpsettings/host", "Expected host element");
						XmlElement xmlPort = mXmlReaderHelper.GetElementRequired(xmlDevice,
							"tpsettings/port", "Expected port element");

						// Only the exact, case-sensitive text "TCP" selects TCP. Any other value,
						// including "tcp", selects UDP.
						string tpTypeStr = xmlIpType.Value.ToString();

						//Read Tp settings
						device.NetworkSettings.Ip.IpType = tpTypeStr == "TCP" ? IPType.TCP : IPType.UDP;
						device.NetworkSettings.Ip.Host = xmlHost.InnerText.ToString();
						// The port is decimal UInt16, so "5555" becomes 5555, and values above
						// 65535 throw.
						device.NetworkSettings.Ip.Port = Convert.ToUInt16(xmlPort.InnerText);

						//Ethernet driver settings
						XmlElement xmlIpDrvSettings = mXmlReaderHelper.GetElementOptional(xmlDevice,
								"tpsettings/stacksettings");
						// Without a stacksettings element, Ip.Stack is left untouched. When one is
						// present, a new VEthernetStack always replaces the existing one, even if
						// all of its children are missing.
						if (xmlIpDrvSettings != null)
						{
							XmlElement xmlStackType = mXmlReaderHelper.GetElementOptional(xmlDevice,
								"tpsettings/stacksettings/stacktype");
							XmlElement xmlStackName = mXmlReaderHelper.GetElementOptional(xmlDevice,
								"tpsettings/stacksettings/stackname");
							XmlElement xmlStackChannels = mXmlReaderHelper.GetElementOptional(xmlDevice,
								"tpsettings/stacksettings/stackappchannels");

							//Read associated IP channels and convert them as a channel string
							List<uint> associatedChannels = new List<uint>();

							// If stackappchannels is absent, the stack is created with an empty
							// channel list.
							if (xmlStackChannels != null)
							{
								//Read the associated ip channel list
								XmlNodeList xmlIpChannels =
									xmlDevice.SelectNodes("tpsettings/stacksettings/stackappchannels/"
										+ "stackappchannel[@channel]");
								// Only stackappchannel elements that carry a channel attribute are
								// selected. Channels are added in document order and duplicates
								// are kept, so channels 1, 3, 1 give the list [1, 3, 1].
								foreach (XmlNode xmlIpChannel in xmlIpChannels)
								{
									XmlAttribute xmlIpChannelID =
										mXmlReaderHelper.GetAttributeOptional(xmlIpChannel, "@channel");
									if (xmlIpChannelID != null)
									{
										// Each channel is parsed as decimal UInt32, and a
										// non-numeric value throws for the whole device.
										associatedChannels.Add(Convert.ToUInt32(xmlIpChannelID.Value));
									}
								}
							}

							// The stack type is stored as a decimal number and cast straight to
							// the enum. A missing stacktype selects CANwinNetworkStack, and a
							// missing stackname becomes an empty string.
							VEthernetStack.StackType stackType = xmlStackType != null
								? (VEthernetStack.StackType)Convert.ToInt32(xmlStackType.InnerText)
								: VEthernetStack.StackType.CANwinNetworkStack;
							string stackName = xmlStackName != null ? xmlStackName.InnerText : string.Empty;
							device.NetworkSettings.Ip.Stack = new VEthernetStack(stackName, stackType, associatedChannels);
						}
					}
					else if (device.NetworkSettings.Active == BusType.FlexRay)
					{
						// In the FlexRay branch, channel and node address are required. The three
						// buffer attributes are optional and are applied only when present.
						XmlAttribute xmlChannel = mXmlReaderHelper.GetAttributeRequired(xmlDevice,
							"tpsettings/@channel", "Expected channel" );
						XmlAttribute xmlNAX = mXmlReaderHelper.GetAttributeRequired(xmlDevice,
							"tpsettings/@nax", "Expected node address" );
						XmlAttribute xmlDtoBuffer = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
							"tpsettings/@dtoBuffer");
						XmlAttribute xmlMinBufferCount = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
							"tpsettings/@minBufferCount");
						XmlAttribute xmlAdditionalBufferCount = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
							"tpsettings/@additionalBufferCount");

						// The channel is resolved to a bus the same way as for CAN, keeping the
						// previous Bus when no valid one is found.
						device.NetworkSettings.FlexRay.Channel = Convert.ToUInt16(xmlChannel.Value);
						VBus selBus = VBusListProvider.Instance.GetBus(device.NetworkSettings.Active,
							device.NetworkSettings.FlexRay.Channel);
						if (selBus != null && selBus.Valid)
						{
							device.NetworkSettings.Bus = selBus;
						}
						// The node address is parsed as decimal Int32 and then cast to uint,
						// unlike the CAN IDs, which are hex.
						device.NetworkSettings.FlexRay.Nax = (uint)Convert.ToInt32(xmlNAX.Value);

						// Each optional buffer setting overwrites the device value only when its
						// attribute exists. Absent attributes leave the values the device already
						// had.
						if (xmlDtoBuffer != null)
						{
							device.NetworkSettings.FlexRay.DtoBuffer = Convert.ToBoolean(xmlDtoBuffer.Value);
						}
						if (xmlMinBufferCount != null)
						{
							device.NetworkSettings.FlexRay.MinBufferCount = Convert.ToUInt32(xmlMinBufferCount.Value);
						}
						if (xmlAdditionalBufferCount != null)
						{
							device.NetworkSettings.FlexRay.AdditionalBufferCount = Convert.ToUInt32(xmlAdditionalBufferCount.Value);
						}
					}
					else if (device.NetworkSettings.Active == BusType.LIN)
					{
						// In the LIN branch, channel, request, response and nad are all required.
						XmlAttribute xmlChannel = mXmlReaderHelper.GetAttributeRequired(xmlDevice,
							"tpsettings/@channel", "Expected channel");
						XmlElement xmlRequestID = mXmlReaderHelper.GetElementRequired(xmlDevice,
							"tpsettings/request", "Expected request element");
						XmlElement xmlResponseID = mXmlReaderHelper.GetElementRequired(xmlDevice,
							"tpsettings/response", "Expected response element");
                        XmlElement xmlInactiveNad = mXmlReaderHelper.GetElementRequired(xmlDevice,
                            "tpsettings/nad", "Expected response element");

						// The channel is resolved to a bus the same way as for CAN, keeping the
						// previous Bus when no valid one is found.
						device.NetworkSettings.Lin.Channel = Convert.ToUInt16(xmlChannel.Value);
						VBus selBus = VBusListProvider.Instance.GetBus(device.NetworkSettings.Active,
							device.NetworkSettings.Lin.Channel);
						if (selBus != null && selBus.Valid)
						{
							device.NetworkSettings.Bus = selBus;
						}
						// Request, response and NAD are hex bytes, so "3C" becomes 60. Anything
						// above "FF" overflows a byte and throws.
						device.NetworkSettings.Lin.RequestID = Convert.ToByte(xmlRequestID.InnerText, 16);
						device.NetworkSettings.Lin.ResponseID = Convert.ToByte(xmlResponseID.InnerText, 16);
                        device.NetworkSettings.Lin.Nad = Convert.ToByte(xmlInactiveNad.InnerText, 16);
					}

					// XCP device settings
					if (xmlSettings != null && device != null)
					{
						// The shared attributes are read first from the settings element.
						// Seed-and-key is then read by paths relative to the device element.
						ReadXcpDeviceCommonSettings(xmlSettings, device);

						//Seed n key
						XmlAttribute xmlSeedKeyActive = mXmlReaderHelper.GetAttributeRequired(xmlDevice,
							"settings/seedandkey/@active", "Expected seedAndKey activity" );
						// In the XCP block, seedandkey is required. Its active flag and DLL path
						// fill the plain SeedAndKey fields.
						device.Data.SeedAndKeyActive = Convert.ToBoolean(xmlSeedKeyActive.Value);
						XmlElement xmlSeedKeyDLL = mXmlReaderHelper.GetElementRequired(xmlDevice,
							"settings/seedandkey", "Expected seedAndKey element" );

						// A path is reconstructed
						device.Data.SeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(
							xmlSeedKeyDLL.InnerText);

						XmlAttribute xmlSeedKeyCalActive = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
							"settings/seedandkeycal/@active");

						// When seedandkeycal is absent, the calibration fields copy the plain
						// seed-and-key activity and resolve the same DLL text. Both entries then
						// point at one file.
						if (xmlSeedKeyCalActive != null)
						{
							// When seedandkeycal is present, its element is required in addition
							// to its active attribute.
							device.Data.SeedAndKeyCalibrationActive = Convert.ToBoolean(xmlSeedKeyCalActive.Value);
							XmlElement xmlSeedKeyCalDLL = mXmlReaderHelper.GetElementRequired(xmlDevice,
								"settings/seedandkeycal", "Expected seedandkeycal element");

							// A path is reconstructed
							device.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(
								xmlSeedKeyCalDLL.InnerText);
						}
						else
						{
							device.Data.SeedAndKeyCalibrationActive = device.Data.SeedAndKeyActive;

							// A path is reconstructed
							device.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(
								xmlSeedKeyDLL.InnerText);
						}
					}
					else if (xmlCCPSettings != null && device != null)
					{
						// The CCP block reuses the shared attribute reader on the ccpsettings
						// element.
						ReadXcpDeviceCommonSettings(xmlCCPSettings, device);

						//Seed n key
						XmlAttribute xmlSeedKeyActive = mXmlReaderHelper.GetAttributeRequired(xmlDevice,
							"ccpsettings/seedandkey/@active", "Expected seedAndKey activity");
						// In CCP the mapping is crossed relative to XCP. ccpsettings/seedandkey
						// fills the calibration fields, and the required seedandkeydaq fills the
						// plain SeedAndKeyActive and SeedAndKeyDll fields.
						device.Data.SeedAndKeyCalibrationActive = Convert.ToBoolean(xmlSeedKeyActive.Value);
						XmlElement xmlSeedKeyDLL = mXmlReaderHelper.GetElementRequired(xmlDevice,
							"ccpsettings/seedandkey", "Expected seedAndKey element");

						// A path is reconstructed
						device.Data.SeedAndKeyDllCalibration = VCallbackProvider.Instance.GetAbsoluteFileName(
							xmlSeedKeyDLL.InnerText);

						XmlAttribute xmlSeedKeyCalActive = mXmlReaderHelper.GetAttributeRequired(xmlDevice,
							"ccpsettings/seedandkeydaq/@active", "Expected seedandkeydaq activity");
						// seedandkeydaq and its active attribute are both required in the CCP
						// block, unlike seedandkeycal in the XCP block.
						device.Data.SeedAndKeyActive = Convert.ToBoolean(xmlSeedKeyCalActive.Value);
						XmlElement xmlSeedKeyCalDLL = mXmlReaderHelper.GetElementRequired(xmlDevice,
							"ccpsettings/seedandkeydaq", "Expected seedandkeydaq element");

						// A path is reconstructed
						device.Data.SeedAndKeyDll = VCallbackProvider.Instance.GetAbsoluteFileName(
							xmlSeedKeyCalDLL.InnerText);

						XmlAttribute xmlCCPMasterId = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
							"ccpsettings/ccpMasterId/@value");
						// The CCP master ID is taken from the value attribute when present and
						// loaded from the ini file otherwise. So it is always set whenever the CCP
						// block is read.
						if (xmlCCPMasterId != null)
						{
							device.NetworkSettings.Can.CcpMasterID.Set(xmlCCPMasterId.Value);
						}
						else
						{
							device.NetworkSettings.Can.CcpMasterID.LoadFromIni();
						}
					}
					else
					{
						// A device with neither block fails here. The first catch below passes
						// this exception on unchanged.
						throw new VXcpPersistencyException("Either XCP nor CCP data could be read");
					}

					// Reading extended settings
					XmlNodeList xmlNodes = xmlDevice.SelectNodes("extsettings/setting[@name and @type]");
					// Only setting elements that have both a name and a type are selected. Of
					// these, only type "enum" is handled, and every other type is skipped.
					foreach (XmlNode xmlNode in xmlNodes)
					{
						XmlAttribute xmlName = mXmlReaderHelper.GetAttributeRequired(xmlNode,
							"@name", "Expected name");
						XmlAttribute xmlType = mXmlReaderHelper.GetAttributeRequired(xmlNode,
							"@type", "Expected type");
						XmlElement xmlElement = xmlNode as XmlElement;

						// The type comparison is exact and case-sensitive, so "Enum" is not
						// treated as an enum.
						string extSettingName = xmlName.Value.ToString();
						string extSettingType = xmlType.Value.ToString();
						if (extSettingType == "enum")
						{
							// The index is the element's text parsed as decimal UInt16, so "3"
							// sets index 3. Empty text throws a FormatException, which is wrapped
							// like other failures.
							int index = xmlElement == null ? 0 : Convert.ToUInt16(xmlElement.InnerText);
							Model.VXcpExtSettingsCollection collectionElement
								= device.Data.ExtendedSettings.GetCollectionElement(extSettingName);
							// Names that GetCollectionElement does not resolve are ignored, so
							// unknown extended settings in the file do not fail the load.
							if (collectionElement != null)
							{
								collectionElement.Index = index;
							}
						}
					}

					// Add DAQ configuration settings (list and event definition)
					if (device.NetworkSettings.Active != BusType.LIN)
					{
						// DAQ configuration is read after all other settings, because the
						// comparisons inside it use DAQ flags and the XcpType on device.Data. It
						// is skipped for LIN devices.
						ReadDeviceDaqConfigurationSettings(xmlDevice, device);
					}
				}
				catch (VXcpPersistencyException)
				{
					// Exceptions already of the persistency type, such as the one thrown when
					// neither block exists, are rethrown as they are instead of being wrapped a
					// second time.
					throw;
				}
				catch (Exception e)
				{
					// Everything else, for example a FormatException or OverflowException from
					// Convert, becomes a persistency exception with the original kept as the inner
					// exception.
					throw new VXcpPersistencyException("Cannot read device settings", e);
				}
			}
			#endregion Internal Methods

			#region Private Methods
			/// <summary>
			/// Reads the attributes shared by the XCP and CCP blocks from whichever element is
			/// passed. Only timeoutT1 is required. Most optional attributes leave the current
			/// device value when they are absent. A few always assign a value even when absent:
			/// timestamps, driftcomp, respdelay, updateOnSysVarChanged, useShortUpload,
			/// useHierachicalPartialIds, compatibilityDatatypes and checkDaqConfiguration. Their
			/// fallback is either a fixed default or a CAN ini value.
			/// </summary>
			private void ReadXcpDeviceCommonSettings(XmlElement xmlDeviceSettings, VDevice device)
			{

				XmlAttribute xmlTimeOut = mXmlReaderHelper.GetAttributeRequired(xmlDeviceSettings,
					"@timeoutT1", "Expected timeout T1");
				// timeoutT1 is parsed as decimal UInt32, so a negative value throws instead of
				// being clamped.
				device.Data.TimeoutT1 = Convert.ToUInt32(xmlTimeOut.Value);

				XmlAttribute xmlAllowReconnect = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@allowReconnect");
				XmlAttribute xmlNumberOfConnects = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@numberOfConnects");
				// The reconnect settings apply only as a pair. If just one of allowReconnect or
				// numberOfConnects is present, neither is applied.
				if (xmlAllowReconnect != null && xmlNumberOfConnects != null)
				{
					device.Data.AllowReconnect = Convert.ToBoolean(xmlAllowReconnect.Value);
					device.Data.NumberOfConnects = Convert.ToInt32(xmlNumberOfConnects.Value);

					// Negative connect counts are clamped, so numberOfConnects="-3" is stored as
					// 0.
					if (device.Data.NumberOfConnects < 0)
					{
						device.Data.NumberOfConnects = 0;
					}
				}

				XmlAttribute xmlAutoConnect = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@autoConn");
				if (xmlAutoConnect != null)
				{
					device.Data.AutoConnect = Convert.ToBoolean(xmlAutoConnect.Value);
				}

				XmlAttribute xmlAutoConnectDelay = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@autoConnDelay");
				if (xmlAutoConnectDelay != null)
				{
					device.Data.AutoConnectDelay = Convert.ToUInt32(xmlAutoConnectDelay.Value);
				}

				XmlAttribute xmlConnectMode = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@connectMode");
				if (xmlConnectMode != null)
				{
					device.Data.ConnectMode = Convert.ToUInt32(xmlConnectMode.Value);
				}

				XmlAttribute xmlAutoDisconn = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@autoDisconn");
				if (xmlAutoDisconn != null)
				{
					device.Data.AutoDisconnect = Convert.ToBoolean(xmlAutoDisconn.Value);
				}

				XmlAttribute xmlSKOnDemand = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@skOnDemand");
				if (xmlSKOnDemand != null)
				{
					device.Data.SKOnDemand = Convert.ToBoolean(xmlSKOnDemand.Value);
				}

				XmlAttribute xmlSysVarGenMode = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@sysvarMode");
				if (xmlSysVarGenMode != null)
				{
					device.Data.SysVarGenMode = Convert.ToUInt32(xmlSysVarGenMode.Value);
				}

				XmlAttribute xmlActive = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@active");
				if (xmlActive != null)
				{
					device.Data.Active = Convert.ToBoolean(xmlActive.Value);
				}

				XmlAttribute xmlObserver = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@observer");
				if (xmlObserver != null)
				{
					device.Data.Observer = Convert.ToBoolean(xmlObserver.Value);
				}

				//PageSwitching
				XmlAttribute xmlPageSwitching = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@autoPageSwitching");
				if (xmlPageSwitching != null)
				{
					device.Data.PageSwitchingData.Enabled = Convert.ToBoolean(xmlPageSwitching.Value);
				}

				XmlAttribute xmlRamPage = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@ramPage");
				if (xmlRamPage != null)
				{
					// The RAM page is parsed as a decimal Int32 and cast to uint, even though a
					// separate ramPageAsHex flag is stored alongside it.
					device.Data.PageSwitchingData.RAMpage = (uint)Convert.ToInt32(xmlRamPage.Value);
				}

				XmlAttribute xmlRamPageAsHex = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@ramPageAsHex");
				if (xmlRamPageAsHex != null)
				{
					device.Data.PageSwitchingData.RAMpageAsHex = Convert.ToBoolean(xmlRamPageAsHex.Value);
				}

				XmlAttribute xmlRamMode = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@ramPageMode");
				if (xmlRamMode != null)
				{
					device.Data.PageSwitchingData.RAMmode = (uint)Convert.ToInt32(xmlRamMode.Value);
				}

				XmlAttribute xmlRamPageSegment = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@ramPageSegment");
				if (xmlRamPageSegment != null)
				{
					// The RAM segment is parsed the same way, as decimal Int32 cast to uint.
					device.Data.PageSwitchingData.RAMsegment = (uint)Convert.ToInt32(xmlRamPageSegment.Value);
				}

				XmlAttribute xmlRamPageSegmentAsHex = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@ramPageSegmentAsHex");
				if (xmlRamPageSegmentAsHex != null)
				{
					device.Data.PageSwitchingData.SegmentAsHex = Convert.ToBoolean(xmlRamPageSegmentAsHex.Value);
				}

				XmlAttribute xmlUseStructsForDAQ = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@useStructsForDAQ");
				if (xmlUseStructsForDAQ != null)
				{
					device.UseStructsForDAQ = Convert.ToBoolean(xmlUseStructsForDAQ.Value);
				}


				//Timestamps
				XmlAttribute xmlTimestamps = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@timestamps");
				// One optional boolean yields three states. "true" gives Synthesized, "false"
				// gives Standard, and a missing attribute gives Unused.
				if (xmlTimestamps != null)
				{
					device.Data.TimeStampSettings.TimeStampMode = (
						(Convert.ToBoolean(xmlTimestamps.Value)) ? TimestampMode.Synthesized : TimestampMode.Standard);
				}
				else
				{
					device.Data.TimeStampSettings.TimeStampMode = TimestampMode.Unused;
				}

				XmlAttribute xmlTimeDiv = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@timediv");
				if (xmlTimeDiv != null)
				{
					device.Data.TimeStampSettings.TimeStampOperatorDiv = Convert.ToBoolean(xmlTimeDiv.Value);
				}

				//Synth time params
				XmlAttribute xmlDriftComp = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@driftcomp");
				if (xmlDriftComp != null)
				{
					device.Data.TimeStampSettings.EnableDriftCompensation = Convert.ToBoolean(xmlDriftComp.Value);
				}
				else
				{
					// When driftcomp is absent, the value comes from the CAN ini entry
					// EnableDriftCompensation in section XCP, with default "1". It is enabled only
					// when that value equals exactly 1, so an ini value of 2 disables it.
					device.Data.TimeStampSettings.EnableDriftCompensation
						= VCallbackProvider.Instance.GetCANIniIntValue("XCP",
						"EnableDriftCompensation", "1") == 1;
				}

				XmlAttribute xmlRespDelay = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@respdelay");
				if (xmlRespDelay != null)
				{
					// respdelay is parsed as a byte, so values above 255 throw.
					device.Data.TimeStampSettings.TimeSyncResponseDelay = Convert.ToByte(xmlRespDelay.Value);
				}
				else
				{
					// When respdelay is absent, the ini integer TimeSyncResponseDelay (default
					// "50") is cast to a byte.
					device.Data.TimeStampSettings.TimeSyncResponseDelay = (byte)VCallbackProvider.Instance.GetCANIniIntValue(
						"XCP", "TimeSyncResponseDelay", "50");
				}

				XmlAttribute xmlResetSyVarsToZero = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@resetSysVarsToZero");
				if (xmlResetSyVarsToZero != null)
				{
					device.Data.ResetSysVarsToZero = Convert.ToBoolean(xmlResetSyVarsToZero.Value);
				}

				XmlAttribute xmlUpdateOnSysVarChanged = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
						"@updateOnSysVarChanged");
				if (xmlUpdateOnSysVarChanged != null)
				{
					device.Data.UpdateOnSysVarChanged = Convert.ToBoolean(xmlUpdateOnSysVarChanged.Value);
				} else {
					// Absence is written as false here, so a value set before this read never
					// survives.
					device.Data.UpdateOnSysVarChanged = false;
				}

				XmlAttribute xmlEpkActive = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@epkActive");
				if (xmlEpkActive != null)
				{
					device.Data.EPKActive = Convert.ToBoolean(xmlEpkActive.Value);
				}

				XmlAttribute xmlXcpVersion = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@xcpVersion");
				if (xmlXcpVersion != null)
				{
					// The version number is cast straight to the XcpVersion enum without checking
					// whether it names a defined member.
					device.Data.XcpVersion = (XcpVersion)Convert.ToInt32(xmlXcpVersion.Value);
				}

				XmlAttribute xmlUseGetDaqProcessorInfo = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@useGetDaqProcessorInfo");
				if (xmlUseGetDaqProcessorInfo != null)
				{
					device.Data.OptionalCommandSettings.UseGetDaqProcessorInfo
						= Convert.ToBoolean(xmlUseGetDaqProcessorInfo.Value);
				}

				XmlAttribute xmlUseGetDaqResolutionInfo = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@useGetDaqResolutionInfo");
				if (xmlUseGetDaqResolutionInfo != null)
				{
					device.Data.OptionalCommandSettings.UseGetDaqResolutionInfo
						= Convert.ToBoolean(xmlUseGetDaqResolutionInfo.Value);
				}

				XmlAttribute xmlUseModifyBits = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@useModifyBits");
				if (xmlUseModifyBits != null)
				{
					device.Data.OptionalCommandSettings.UseModifyBits = Convert.ToBoolean(xmlUseModifyBits.Value);
				}

				XmlAttribute xmlUseSetSessionStatusCAL = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@useSetSessionStatusCAL");
				if (xmlUseSetSessionStatusCAL != null)
				{
					device.Data.OptionalCommandSettings.UseSetSessionStatusCAL
						= Convert.ToBoolean(xmlUseSetSessionStatusCAL.Value);
				}

				XmlAttribute xmlUseSetSessionStatusDAQ = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@useSetSessionStatusDAQ");
				if (xmlUseSetSessionStatusDAQ != null)
				{
					device.Data.OptionalCommandSettings.UseSetSessionStatusDAQ
						= Convert.ToBoolean(xmlUseSetSessionStatusDAQ.Value);
				}

				XmlAttribute xmlUseShortDownload = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@useShortDownload");
				if (xmlUseShortDownload != null)
				{
					device.Data.OptionalCommandSettings.UseShortDownload = Convert.ToBoolean(xmlUseShortDownload.Value);
				}

				XmlAttribute xmlUseShortUpload = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@useShortUpload");
				if (xmlUseShortUpload != null)
				{
					device.Data.OptionalCommandSettings.UseShortUpload = Convert.ToBoolean(xmlUseShortUpload.Value);
				}
				else
				{
					// When useShortUpload is absent, short upload follows the ini entry
					// UseShortUpload (default "1"), and it is enabled only when that value is 1.
					device.Data.OptionalCommandSettings.UseShortUpload =
						VCallbackProvider.Instance.GetCANIniIntValue("XCP", "UseShortUpload",
						"1") == 1;
				}

				XmlAttribute xmlDaqTimeout = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@daqTimeout");
				if (xmlDaqTimeout != null)
				{
					// daqTimeout is parsed as a signed Int32 and stored without clamping.
					device.Data.DaqTimeout = Convert.ToInt32(xmlDaqTimeout.Value);
				}

				XmlAttribute xmlFlatCmdIds = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@useHierachicalPartialIds");
				if (xmlFlatCmdIds != null)
				{
					// When the attribute is present, DefaultHierachicalPartialIds becomes true.
					// When it is absent, both the flag and its default are false.
					device.Data.HierachicalPartialIds = Convert.ToBoolean(xmlFlatCmdIds.Value);
					device.Data.DefaultHierachicalPartialIds = true;
				}
				else
				{
					device.Data.HierachicalPartialIds = false;
					device.Data.DefaultHierachicalPartialIds = false;
				}

				XmlAttribute xmlCompatDataType = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@compatibilityDatatypes");
				if (xmlCompatDataType != null)
				{
					// Here the default flag works the other way. A present attribute sets
					// DefaultCompatibilityDatatypes to false, while an absent one sets both values
					// to true.
					device.Data.CompatibilityDatatypes = Convert.ToBoolean(xmlCompatDataType.Value);
					device.Data.DefaultCompatibilityDatatypes = false;
				}
				else
				{
					device.Data.CompatibilityDatatypes = true;
					device.Data.DefaultCompatibilityDatatypes = true;
				}

				XmlAttribute xmlUseDaqCheck = mXmlReaderHelper.GetAttributeOptional(xmlDeviceSettings,
					"@checkDaqConfiguration");
				if (xmlUseDaqCheck != null)
				{
					// The default flag is true in both cases. Only the CheckDaqConfiguration value
					// itself depends on the attribute, and it is true when the attribute is
					// absent.
					device.Data.CheckDaqConfiguration = Convert.ToBoolean(xmlUseDaqCheck.Value);
					device.Data.DefaultCheckDaqConfiguration = true;
				}
				else
				{ 
					device.Data.CheckDaqConfiguration = true;
					device.Data.DefaultCheckDaqConfiguration = true;
				}
			}


			/// <summary>
			/// Read the daq configuration settings from xml
			/// </summary>
			/// <param name="xmlDevice">The xml device node</param>
			/// <param name="device">The device object</param>
			private void ReadDeviceDaqConfigurationSettings(XmlElement xmlDevice, VDevice device)
			{
				// The whole method does nothing when daqconfigsettings is missing. In that case
				// every DAQ flag and custom list keeps the state the device already had.
				XmlElement xmlDaqConfigSettings = mXmlReaderHelper.GetElementOptional(xmlDevice,
								"daqconfigsettings");

				if (xmlDaqConfigSettings != null)
				{
					// read the attributes
					XmlAttribute xmlUseA2LDaqEvents = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
						"daqconfigsettings/@useA2LDaqEvents");
					// The first four flags change only when their attribute is present.
					if (xmlUseA2LDaqEvents != null)
					{
						device.Data.DaqConfigurationSettings.UseA2LDaqEvents = Convert.ToBoolean(
							xmlUseA2LDaqEvents.Value);
					}

					XmlAttribute xmlUseA2LDaqLists = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
						"daqconfigsettings/@useA2LDaqLists");
					if (xmlUseA2LDaqLists != null)
					{
						device.Data.DaqConfigurationSettings.UseA2LDaqLists = Convert.ToBoolean(
							xmlUseA2LDaqLists.Value);
					}

					XmlAttribute xmlUseDaqListsAutomaticDetection = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
						"daqconfigsettings/@useDaqListAutoDetect");
					if (xmlUseDaqListsAutomaticDetection != null)
					{
						device.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection = Convert.ToBoolean(
							xmlUseDaqListsAutomaticDetection.Value);
					}

					XmlAttribute xmlUseDaqListsDynamic = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
						"daqconfigsettings/@useDaqListDynamic");
					if (xmlUseDaqListsDynamic != null)
					{
						device.Data.DaqConfigurationSettings.UseDaqListsDynamic = Convert.ToBoolean(
							xmlUseDaqListsDynamic.Value);
					}

					XmlAttribute xmlUsePredefinedDaqLists = mXmlReaderHelper.GetAttributeOptional(xmlDevice,
						"daqconfigsettings/@usePredefinedDaqLists");
					if (xmlUsePredefinedDaqLists != null)
					{
						device.Data.DaqConfigurationSettings.UsePredefinedDaqLists = Convert.ToBoolean(
							xmlUsePredefinedDaqLists.Value);
					}
					else
					{
						// usePredefinedDaqLists is the one DAQ flag reset to false when absent.
						device.Data.DaqConfigurationSettings.UsePredefinedDaqLists = false;
					}


					// check if custom event definitions has been changed after loading a device
					if (device.Data.DaqConfigurationSettings.UseA2LDaqEvents != device.Data.DaqConfigurationSettings.DefaultUseA2LDaqEvents)
					{
						// Custom events are re-read only when UseA2LDaqEvents differs from its
						// default after the flags above have been applied. An unchanged flag skips
						// ReadCustomDaqEvents entirely.
						VDaqEventList customDaqEventsList = ReadCustomDaqEvents(xmlDevice, device);

						IList<VDaqEvent> oldDaqEventList = new List<VDaqEvent>();
						// The current custom events are copied into a separate list before the
						// update. UpdateCustomDAQEventLists then receives the old entries apart
						// from the collection it may change.
						foreach (VDaqEvent daqIter in device.DaqEventListCustom.Values)
						{
							oldDaqEventList.Add(daqIter);
						}

						// update the custom lists in database
						device.UpdateCustomDAQEventLists(customDaqEventsList, device.Data.DaqConfigurationSettings.UseA2LDaqEvents, oldDaqEventList);
					}

					// check if custom DAQ-list definitions has been changed after loading a device
					switch (device.Data.XcpType)
					{
						// The four XCP transport types trigger a re-read when the A2L-lists flag
						// or the automatic-detection flag differs from its default. They pass
						// false for predefined lists and the automatic-detection flag in the
						// second position.
						case XcpType.XcpOnCan:
						case XcpType.XcpOnEthernet:
						case XcpType.XcpOnFlexRay:
						case XcpType.XcpOnLin:
							if (device.Data.DaqConfigurationSettings.UseA2LDaqLists != device.Data.DaqConfigurationSettings.DefaultUseA2LDaqLists ||
							    device.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection != device.Data.DaqConfigurationSettings.DefaultUseDaqListsAutomaticDetection)
							{
								IList<VDaqList> customDaqLists = ReadCustomDaqLists(xmlDevice, device);

								IList<VDaqList> oldCustomDaqLists = new List<VDaqList>();
								// The existing custom DAQ lists are snapshotted into a new list
								// before UpdateDaqLists runs, for the same reason as the event
								// list above.
								foreach (VDaqList daqListIter in device.DaqListsCustom)
								{
									oldCustomDaqLists.Add(daqListIter);
								}

								// update daq lists
								device.UpdateDaqLists(false, device.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection, 
								                      device.Data.DaqConfigurationSettings.UseA2LDaqLists, customDaqLists, oldCustomDaqLists);
							}
							break;
						
						// CCP and any unlisted type compare the dynamic-lists flag instead. They
						// pass UsePredefinedDaqLists and UseDaqListsDynamic into UpdateDaqLists.
						case XcpType.CcpOnCan:
						default:
							if (device.Data.DaqConfigurationSettings.UseA2LDaqLists != device.Data.DaqConfigurationSettings.DefaultUseA2LDaqLists ||
							    device.Data.DaqConfigurationSettings.UseDaqListsDynamic != device.Data.DaqConfigurationSettings.DefaultUseDaqListsDynamic)
							{
								IList<VDaqList> customDaqLists = ReadCustomDaqLists(xmlDevice, device);

								IList<VDaqList> oldCustomDaqLists = new List<VDaqList>();
								// The existing custom DAQ lists are snapshotted here as well
								// before UpdateDaqLists runs.
								foreach (VDaqList daqListIter in device.DaqListsCustom)
								{
									oldCustomDaqLists.Add(daqListIter);
								}

								// update daq lists
								device.UpdateDaqLists(device.Data.DaqConfigurationSettings.UsePredefinedDaqLists, device.Data.DaqConfigurationSettings.UseDaqListsDynamic, 
								                      device.Data.DaqConfigurationSettings.UseA2LDaqLists, customDaqLists, oldCustomDaqLists);
							}
							break;
					}
				}
			}

			#endregion Private Methods
		}		
	}
}
