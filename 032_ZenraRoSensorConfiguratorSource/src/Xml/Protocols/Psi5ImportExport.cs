/*
 * Copies a PSI5 configuration in both directions between the in-memory model (Psi5Config and its
 * channels) and the XML-bound Psi5 object tree. Export walks channel, ECU, sensors, time slots and
 * signals in nested loops and builds one XML node per model object, so the XML keeps the model's
 * order at every level. Import walks the same hierarchy in the XML, creates each model object
 * through its parent's Add method, and then copies the fields onto it. On import, a missing
 * optional simulation or status section is skipped and the object keeps the values it already had.
 * Neither method clears the channel list it writes to, so a non-empty target is added to, not
 * replaced.
 */
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;

namespace ZenraRo.SensorConfigurator.Source.Xml.Protocols
{
	/// <summary>
	/// Stateless helper: both methods are static and work only on the objects passed in.
	/// </summary>
	internal class Psi5ImportExport
	{
		/// <summary>
		/// Appends one Psi5Psi5Channel to xmlConfig for each model channel and fills it with the
		/// ECU, channel simulation, sensors, time slots and signals.
		/// </summary>
		public static void CopyConfigToXml(Psi5Config realConfig, Psi5 xmlConfig)
		{
			foreach (SensorChannelBase channel in realConfig.Channels)
			{
				// The channel list is typed as SensorChannelBase, so each entry must be a
				// Psi5ChannelConfig; the as-cast gives null for any other type, and the
				// initializer below reads from it straight away.
				Psi5ChannelConfig psi5Channel = channel as Psi5ChannelConfig;

				// Model enums such as FileReplayMode are cast to the XML enums by their underlying
				// number, so each pair of enum types must keep the same numeric values. The
				// Psi5Ecu = { ... } block has no new, so it fills the Psi5Ecu object that the
				// Psi5Psi5Channel constructor already made; without that object the initializer
				// throws a NullReferenceException.
				Psi5Psi5Channel xmlChannel = new Psi5Psi5Channel()
				{
					name = psi5Channel.Name,
					bitrateKbps = psi5Channel.BitrateKbps,
					channelMode = psi5Channel.ChannelMode,
					sensorStartDelayMs = psi5Channel.SensorStartDelayMs,
					cycleTimeUs = psi5Channel.CycleTimeUs,
					stimulationDataFile = psi5Channel.DataSourceFileName,
					fileReplayMode = (XmlFileReplayModes)psi5Channel.FileReplayMode,
					fileReplayModeSpecified = true,
					Psi5Ecu =
					{
						name = psi5Channel.Ecu.Name,
						simulationMode = psi5Channel.Ecu.SimulationMode,
						syncVoltageHighV = psi5Channel.Ecu.SyncHighVoltageV,
						syncHighTimeLongUs = psi5Channel.Ecu.SyncLongDurationUs,
						syncHighTimeShortUs = psi5Channel.Ecu.SyncShortDurationUs,
						syncFallTimeUs = psi5Channel.Ecu.SyncFallTimeUs,
						syncRiseTimeUs = psi5Channel.Ecu.SyncRiseTimeUs,
						startDelayMs = psi5Channel.Ecu.StartDelayMs,
						sendCurrentTriggerLevelMA = psi5Channel.Ecu.SendCurrentTriggerLevelMa,
						comMode = psi5Channel.Ecu.CommunicationMode,
						Psi5EcuSimulation = new Psi5Psi5ChannelPsi5EcuPsi5EcuSimulation()
						{
							supplyVoltageV = psi5Channel.Ecu.SupplyVoltageV,
						},
					},
				};
				// Sensor idle and send currents and the sensor trigger levels go into a new
				// channel simulation section; import reads them back only when this section is
				// present.
				xmlChannel.Psi5ChannelSimulation = new Psi5Psi5ChannelPsi5ChannelSimulation()
				{
					idleCurrentMA = psi5Channel.SensorCurrentIdleMa,
					sendCurrentMA = psi5Channel.SensorCurrentSendMa,
					supplyVoltageTriggerLevelV = psi5Channel.SensorSupplyVoltageTriggerLevelV,
					syncVoltageTriggerLevelV = psi5Channel.SensorSyncVoltageTriggerLevelV,
				};

				// One XML sensor is built per model sensor, in list order, and appended to the
				// channel's Psi5Sensor list.
				foreach (Psi5SensorConfig sensor in psi5Channel.Sensors)
				{
					Psi5Psi5ChannelPsi5Sensor xmlSensor = new Psi5Psi5ChannelPsi5Sensor();
					xmlChannel.Psi5Sensor.Add(xmlSensor);

					xmlSensor.name = sensor.Name;
					xmlSensor.simulationMode = sensor.SimulationMode;
					xmlSensor.maxStartupTimeMs = sensor.MaxStartupTimeMs;
					// isFileStimulationActiveSpecified is set true so the flag is always marked
					// present, including when it is false.
					xmlSensor.Psi5SensorSimulation = new Psi5Psi5ChannelPsi5SensorPsi5SensorSimulation()
					{
						isFileStimulationActive = sensor.IsFileStimulationActive,
						isFileStimulationActiveSpecified = true,
						stimulationDataSourceSensorName = sensor.StimulationDataSourceSensorName,
					};

					// Each time slot copies its timing and bit-count fields one to one; the status
					// list, simulation data and signals are added after the initializer.
					foreach (Psi5TimeSlotConfig slot in sensor.TimeSlots)
					{
						Psi5Psi5ChannelPsi5SensorPsi5TimeSlot xmlSlot = new Psi5Psi5ChannelPsi5SensorPsi5TimeSlot()
						{
							name = slot.Name,
							startTimeUs = slot.StartTimeUs,
							slotLengthUs = slot.SlotLengthUs,
							frameStartUs = slot.FrameStartUs,
							numDataRegionABits = slot.DataBitsA,
							numDataRegionBBits = slot.DataBitsB,
							numStatusBits = slot.DataBitsStatus,
							numFrameControlBits = slot.FrameControlBits,
							numMessagingBits = slot.MessagingBits,
							errorDetectionMode = slot.ErrorDetection,
							initMode = slot.InitMode,
						};
						// StatusValues is always created, even when the slot has no descriptions,
						// so the section is present. On import a present section clears the slot's
						// descriptions before refilling them, so an empty list leaves the slot
						// with none.
						xmlSlot.StatusValues = new Psi5Psi5ChannelPsi5SensorPsi5TimeSlotStatusValues();
						foreach (string statusValue in slot.StatusValueDescriptions)
						{
							xmlSlot.StatusValues.StatusValue.Add(statusValue);
						}

						xmlSensor.Psi5TimeSlot.Add(xmlSlot);
						// Psi5TimeSlotSimulation is not created here, so these assignments depend
						// on the time-slot constructor having created it.
						xmlSlot.Psi5TimeSlotSimulation.readyCount = slot.ReadyCount;
						xmlSlot.Psi5TimeSlotSimulation.bitFillingMode = slot.BitFillMode;
						// Every init-data field has its Specified flag set true except
						// protocolRevision, manufacturerCode and sensorSpecificData, which have no
						// flag set here.
						xmlSlot.Psi5TimeSlotSimulation.Psi5InitData = new Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5TimeSlotSimulationPsi5InitData()
						{
							sendMetaHeader = slot.InitData.SendMetaHeader,
							sendMetaHeaderSpecified = true,
							initDataNibbleCount = slot.InitData.NibbleCount,
							initDataNibbleCountSpecified = true,
							repeatCount = slot.InitData.NumberOfRepeats,
							repeatCountSpecified = true,
							protocolRevision = slot.InitData.ContentRevision,
							manufacturerCode = slot.InitData.ContentManufacturerCode,
							sensorType = slot.InitData.ContentSensorType,
							sensorTypeSpecified = true,
							sensorParameter = slot.InitData.ContentSensorParameter,
							sensorParameterSpecified = true,
							sensorCode = slot.InitData.ContentSensorCodeSensor,
							sensorCodeSpecified = true,
							sensorCodeVehicle = slot.InitData.ContentSensorCodeVehicle,
							sensorCodeVehicleSpecified = true,
							productionDateYear = slot.InitData.ContentDateYear,
							productionDateYearSpecified = true,
							productionDateMonth = slot.InitData.ContentDateMonth,
							productionDateMonthSpecified = true,
							productionDateDay = slot.InitData.ContentDateDay,
							productionDateDaySpecified = true,
							sensorSpecificData = slot.InitData.ContentSpecificData,
						};
						foreach (Psi5SignalConfig signal in slot.Signals)
						{
							// serialMessageIdSpecified is true only for SerialMessage signals.
							// Example: a SerialMessage signal with SerialMessageId 5 is written
							// with the flag true and ID 5; any other signal with ID 5 is written
							// with the flag false, and import then leaves that signal's
							// SerialMessageId as it was.
							Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5Signal xmlSignal = new Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5Signal()
							{
								transmissionType = (XmlPsi5SignalTransmissionTypes)signal.TransmissionType,
								name = signal.Name,
								lengthBits = signal.Length,
								offsetBits = signal.Offset,
								serialMessageId = signal.SerialMessageId,
								serialMessageIdSpecified = signal.TransmissionType == Psi5SignalTransmissionTypes.SerialMessage,
								isSigned = signal.IsSigned,
								initialValue = signal.InitialValue,
								Scaling = new Scaling()
								{
									factor = signal.Scaling.Factor,
									offset = signal.Scaling.Offset,
									unit = signal.Scaling.Unit,
									factorSpecified = true,
									offsetSpecified = true
								},
							};
							// SimulationData is always created, so import always finds it for
							// signals written here.
							xmlSignal.SimulationData = new SimulationData()
							{
								useFile = signal.UseSimulationDataFile,
								fileName = signal.SimulationDataFile,
							};
							xmlSlot.Psi5Signal.Add(xmlSignal);
						}
					}
				}

				// The channel is appended only after its whole subtree has been built.
				xmlConfig.Psi5Channel.Add(xmlChannel);
			}
		}

		/// <summary>
		/// Creates one model channel per XML channel through realConfig.AddChannel and copies the
		/// XML tree onto it, sensor by sensor, slot by slot and signal by signal.
		/// </summary>
		public static void CopyXmlToConfig(Psi5 xmlConfig, Psi5Config realConfig)
		{
			foreach (Psi5Psi5Channel xmlChannel in xmlConfig.Psi5Channel)
			{
				Psi5ChannelConfig psi5Channel = realConfig.AddChannel();
				psi5Channel.TryChangeName(xmlChannel.name, true);
				psi5Channel.BitrateKbps = xmlChannel.bitrateKbps;
				psi5Channel.ChannelMode = xmlChannel.channelMode;
				psi5Channel.SensorStartDelayMs = xmlChannel.sensorStartDelayMs;
				psi5Channel.CycleTimeUs = xmlChannel.cycleTimeUs;
				psi5Channel.DataSourceFileName = xmlChannel.stimulationDataFile;
				// Replay mode is taken only when the XML marks it present; otherwise the new
				// channel keeps its own value.
				if (xmlChannel.fileReplayModeSpecified)
				{
					psi5Channel.FileReplayMode = (FileReplayModes)xmlChannel.fileReplayMode;
				}
				// Psi5Ecu is read without a null check, so every XML channel must contain an ECU
				// element.
				psi5Channel.Ecu.TryChangeName(xmlChannel.Psi5Ecu.name, true);
				psi5Channel.Ecu.SimulationMode = xmlChannel.Psi5Ecu.simulationMode;
				psi5Channel.Ecu.SyncHighVoltageV = xmlChannel.Psi5Ecu.syncVoltageHighV;
				psi5Channel.Ecu.SyncLongDurationUs = xmlChannel.Psi5Ecu.syncHighTimeLongUs;
				psi5Channel.Ecu.SyncShortDurationUs = xmlChannel.Psi5Ecu.syncHighTimeShortUs;
				psi5Channel.Ecu.SyncFallTimeUs = xmlChannel.Psi5Ecu.syncFallTimeUs;
				psi5Channel.Ecu.SyncRiseTimeUs = xmlChannel.Psi5Ecu.syncRiseTimeUs;
				psi5Channel.Ecu.StartDelayMs = xmlChannel.Psi5Ecu.startDelayMs;
				psi5Channel.Ecu.SendCurrentTriggerLevelMa = xmlChannel.Psi5Ecu.sendCurrentTriggerLevelMA;
				psi5Channel.Ecu.CommunicationMode = xmlChannel.Psi5Ecu.comMode;

				// The ECU supply voltage lives in an optional section; when it is missing the ECU
				// keeps its own value.
				if (xmlChannel.Psi5Ecu.Psi5EcuSimulation != null)
				{
					psi5Channel.Ecu.SupplyVoltageV = xmlChannel.Psi5Ecu.Psi5EcuSimulation.supplyVoltageV;
				}

				// When the channel simulation section is missing, all four sensor current and
				// trigger values keep the channel's own values.
				if (xmlChannel.Psi5ChannelSimulation != null)
				{
					psi5Channel.SensorCurrentIdleMa = xmlChannel.Psi5ChannelSimulation.idleCurrentMA;
					psi5Channel.SensorCurrentSendMa = xmlChannel.Psi5ChannelSimulation.sendCurrentMA;
					psi5Channel.SensorSupplyVoltageTriggerLevelV = xmlChannel.Psi5ChannelSimulation.supplyVoltageTriggerLevelV;
					psi5Channel.SensorSyncVoltageTriggerLevelV = xmlChannel.Psi5ChannelSimulation.syncVoltageTriggerLevelV;
				}

				// Clearing first leaves the channel with exactly the sensors listed in the XML,
				// whatever the new channel already held.
				psi5Channel.Sensors.Clear();
				foreach (Psi5Psi5ChannelPsi5Sensor xmlSensor in xmlChannel.Psi5Sensor)
				{
					Psi5SensorConfig sensor = psi5Channel.AddSensor(false);
					sensor.TryChangeName(xmlSensor.name, true);
					sensor.SimulationMode = xmlSensor.simulationMode;
					sensor.MaxStartupTimeMs = xmlSensor.maxStartupTimeMs; 
					// Without a sensor simulation section, the file-stimulation flag and source
					// sensor name keep the new sensor's values.
					if (xmlSensor.Psi5SensorSimulation != null)
					{
						sensor.IsFileStimulationActive = xmlSensor.Psi5SensorSimulation.isFileStimulationActive;
						sensor.StimulationDataSourceSensorName = xmlSensor.Psi5SensorSimulation.stimulationDataSourceSensorName;
					}

					foreach (Psi5Psi5ChannelPsi5SensorPsi5TimeSlot xmlSlot in xmlSensor.Psi5TimeSlot)
					{
						// Each XML slot becomes a new slot on the sensor, in XML order.
						Psi5TimeSlotConfig slot = sensor.AddTimeSlot();
						slot.TryChangeName(xmlSlot.name, true);
						slot.StartTimeUs = xmlSlot.startTimeUs;
						slot.SlotLengthUs = xmlSlot.slotLengthUs;
						slot.FrameStartUs = xmlSlot.frameStartUs;
						slot.DataBitsA = xmlSlot.numDataRegionABits;
						slot.DataBitsB = xmlSlot.numDataRegionBBits;
						slot.DataBitsStatus = xmlSlot.numStatusBits;
						slot.FrameControlBits = xmlSlot.numFrameControlBits;
						slot.MessagingBits = xmlSlot.numMessagingBits;
						slot.ErrorDetection = xmlSlot.errorDetectionMode;
						slot.InitMode = xmlSlot.initMode;
						// Descriptions are replaced only when the XML has a StatusValues section;
						// otherwise the slot keeps the ones it had.
						if (xmlSlot.StatusValues != null)
						{
							slot.StatusValueDescriptions.Clear();
							foreach (string statusValue in xmlSlot.StatusValues.StatusValue)
							{
								slot.StatusValueDescriptions.Add(statusValue);
							}
						}

						// Ready count, bit filling and init data are all optional here; each level
						// is checked for null before it is read.
						if (xmlSlot.Psi5TimeSlotSimulation != null)
						{
							slot.ReadyCount = xmlSlot.Psi5TimeSlotSimulation.readyCount;
							slot.BitFillMode = xmlSlot.Psi5TimeSlotSimulation.bitFillingMode;
							// The Specified flags written on export are not checked here; each
							// init-data field is copied as the XML object holds it.
							if (xmlSlot.Psi5TimeSlotSimulation.Psi5InitData != null)
							{
								slot.InitData.NibbleCount = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.initDataNibbleCount;
								slot.InitData.NumberOfRepeats = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.repeatCount;
								slot.InitData.SendMetaHeader = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.sendMetaHeader;
								slot.InitData.ContentRevision = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.protocolRevision;
								slot.InitData.ContentManufacturerCode = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.manufacturerCode;
								slot.InitData.ContentSensorType = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.sensorType;
								slot.InitData.ContentSensorParameter = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.sensorParameter;
								slot.InitData.ContentSensorCodeSensor = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.sensorCode;
								slot.InitData.ContentSensorCodeVehicle = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.sensorCodeVehicle;
								slot.InitData.ContentDateYear = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.productionDateYear;
								slot.InitData.ContentDateMonth = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.productionDateMonth;
								slot.InitData.ContentDateDay = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.productionDateDay;
								slot.InitData.ContentSpecificData = xmlSlot.Psi5TimeSlotSimulation.Psi5InitData.sensorSpecificData;
							}
						}
						// Signals are added in XML order through slot.AddSignal.
						foreach (Psi5Psi5ChannelPsi5SensorPsi5TimeSlotPsi5Signal xmlSignal in xmlSlot.Psi5Signal)
						{
							Psi5SignalConfig signal = slot.AddSignal();
							signal.TransmissionType = (Psi5SignalTransmissionTypes)xmlSignal.transmissionType;
							// The ID is set only when the XML marks it present; otherwise the
							// signal keeps the value it already had.
							if (xmlSignal.serialMessageIdSpecified)
							{
								signal.SerialMessageId = xmlSignal.serialMessageId;
							}
							signal.TryChangeName(xmlSignal.name, true);
							// Scaling is read without a null check, so every XML signal must carry
							// a Scaling element.
							signal.Scaling.Factor = xmlSignal.Scaling.factor;
							signal.Scaling.Offset = xmlSignal.Scaling.offset;
							signal.Scaling.Unit = xmlSignal.Scaling.unit;
							signal.Length = xmlSignal.lengthBits;
							signal.Offset = xmlSignal.offsetBits;
							signal.IsSigned = xmlSignal.isSigned;
							signal.InitialValue = xmlSignal.initialValue;
							// SimulationData is optional; when it is missing the signal keeps its
							// own file settings.
							if (xmlSignal.SimulationData != null)
							{
								signal.UseSimulationDataFile = xmlSignal.SimulationData.useFile;
								signal.SimulationDataFile = xmlSignal.SimulationData.fileName;
							}
						}
					}
				}
			}
		}
	}
}
