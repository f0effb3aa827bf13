/*
 * Copies SENT configurations both ways between the model (SentConfig) and the XML-bound Sent tree.
 * Each SENT channel has a single ECU and a single sensor, so the only loop inside a channel is
 * over that sensor's signals. Export builds one XML channel per model channel, adds it to the list
 * first and then fills in file replay, ECU, sensor, sensor simulation and signals. Import creates
 * each channel through realConfig.AddChannel, copies fields onto the ECU and sensor that channel
 * already holds, and appends one signal per XML signal through the sensor's AddSignal.
 */
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Common;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Configuration;

namespace ZenraRo.SensorConfigurator.Source.Xml.Protocols
{
	/// <summary>
	/// Stateless helper: both methods are static and work only on their arguments.
	/// </summary>
	internal class SentImportExport
	{
		public static void CopyConfigToXml(SentConfig realConfig, Sent xmlConfig)
		{
			foreach (SensorChannelBase channel in realConfig.Channels)
			{
				// Each entry must be a SentChannelConfig; the as-cast gives null for any other
				// type, and it is read a few lines below.
				SentChannelConfig sentChannel = channel as SentChannelConfig;

				SentSentChannel xmlSentChannel = new SentSentChannel()
				{
					name = channel.Name,
				};
				xmlConfig.SentChannel.Add(xmlSentChannel);

				xmlSentChannel.stimulationDataFile = sentChannel.DataSourceFileName;
				// The replay mode is cast by underlying number, so FileReplayModes and
				// XmlFileReplayModes must keep matching values; the Specified flag marks it always
				// present.
				xmlSentChannel.fileReplayMode = (XmlFileReplayModes)sentChannel.FileReplayMode;
				xmlSentChannel.fileReplayModeSpecified = true;

				xmlSentChannel.SentEcu = new SentSentChannelSentEcu()
				{
					name = sentChannel.Ecu.Name,
					simulationMode = sentChannel.Ecu.SimulationMode,
				};
				// SentEcuSimulation is not created here, so this depends on the
				// SentSentChannelSentEcu constructor having created it.
				xmlSentChannel.SentEcu.SentEcuSimulation.supplyVoltageV = sentChannel.Ecu.SupplyVoltageV;

				xmlSentChannel.SentSensor = new SentSentChannelSentSensor()
				{
					name = sentChannel.Sensor.Name,
					simulationMode = sentChannel.Sensor.SimulationMode,
					numPauseTicks = sentChannel.Sensor.NumPauseTicks,
					clockTickLengthUs = sentChannel.Sensor.ClockTickLengthUs,
					numDataNibbles = sentChannel.Sensor.NumDataNibbles,
					serialMessagingMode = sentChannel.Sensor.SerialMessagingMode,
					crcMode = sentChannel.Sensor.CrcMode,
					polarityMode = sentChannel.Sensor.PolarityMode,
					pauseMode = sentChannel.Sensor.PauseMode,
					numLowTicks = sentChannel.Sensor.NumLowTicks,
					maxStartupTimeMs = sentChannel.Sensor.MaxStartupTimeMs,
				};
				// Supply-voltage trigger level, file stimulation and start delay are grouped under
				// the sensor simulation section, which is always created on export.
				xmlSentChannel.SentSensor.SentSensorSimulation = new SentSentChannelSentSensorSentSensorSimulation()
				{
					supplyVoltageTriggerLevelV = sentChannel.Sensor.SupplyVoltageTriggerLevelV,
					isFileStimulationActive = sentChannel.Sensor.IsFileStimulationActive,
					isFileStimulationActiveSpecified = true,
					stimulationDataSourceSensorName = sentChannel.Sensor.StimulationDataSourceSensorName,
					startDelayMs = sentChannel.Sensor.StartDelayMs,
				};
				foreach (SentSignalConfig signal in sentChannel.Sensor.Signals)
				{
					SentSentChannelSentSensorSentSignal xmlSignal = new SentSentChannelSentSensorSentSignal()
					{
						name = signal.Name,
					};
					xmlSignal.name = signal.Name;
					xmlSignal.length = signal.Length;
					xmlSignal.offset = signal.Offset;
					xmlSignal.reverseNibbles = signal.ReverseNibbles;
					xmlSignal.serialMessageId = signal.SerialMessageId;
					xmlSignal.transmissionType = signal.TransmissionType;
					// The serial message ID is marked present only for SerialMessage signals; for
					// the other transmission types the ID value is still set but flagged absent.
					xmlSignal.serialMessageIdSpecified = signal.TransmissionType == SentSignalTransmissionTypes.SerialMessage;
					xmlSignal.isSigned = signal.IsSigned;
					xmlSignal.initialValue = signal.InitialValue;
					// Both scaling flags are set true so factor and offset are always marked
					// present.
					xmlSignal.Scaling = new Scaling()
					{
						factor = signal.Scaling.Factor,
						offset = signal.Scaling.Offset,
						unit = signal.Scaling.Unit,
						factorSpecified = true,
						offsetSpecified = true
					};
					xmlSignal.SimulationData = new SimulationData()
					{
						useFile = signal.UseSimulationDataFile,
						fileName = signal.SimulationDataFile,
					};

					// Signals keep the order of the model sensor's Signals list.
					xmlSentChannel.SentSensor.SentSignal.Add(xmlSignal);
				}
			}
		}

		/// <summary>
		/// Adds one model channel per XML channel and copies the ECU, sensor and signal settings
		/// onto it.
		/// </summary>
		public static void CopyXmlToConfig(Sent xmlConfig, SentConfig realConfig)
		{
			foreach (SentSentChannel xmlSentChannel in xmlConfig.SentChannel)
			{
				SentChannelConfig sentChannel = realConfig.AddChannel();
				sentChannel.TryChangeName(xmlSentChannel.name, true);
				sentChannel.DataSourceFileName = xmlSentChannel.stimulationDataFile;
				if(xmlSentChannel.fileReplayModeSpecified)
				{
					// Replay mode is copied only when marked present; otherwise the new channel
					// keeps its own value.
					sentChannel.FileReplayMode = (FileReplayModes)xmlSentChannel.fileReplayMode;
				}

				sentChannel.Ecu.TryChangeName(xmlSentChannel.SentEcu.name, true);
				sentChannel.Ecu.SimulationMode = xmlSentChannel.SentEcu.simulationMode;
				// SentEcu, SentSensor and both simulation sections are read without null checks,
				// so they must all be present in the XML.
				sentChannel.Ecu.SupplyVoltageV = xmlSentChannel.SentEcu.SentEcuSimulation.supplyVoltageV;

				sentChannel.Sensor.TryChangeName(xmlSentChannel.SentSensor.name, true);
				sentChannel.Sensor.SimulationMode = xmlSentChannel.SentSensor.simulationMode;
				sentChannel.Sensor.ClockTickLengthUs = xmlSentChannel.SentSensor.clockTickLengthUs;
				sentChannel.Sensor.CrcMode = xmlSentChannel.SentSensor.crcMode;
				sentChannel.Sensor.NumDataNibbles = xmlSentChannel.SentSensor.numDataNibbles;
				sentChannel.Sensor.NumPauseTicks = xmlSentChannel.SentSensor.numPauseTicks;
				sentChannel.Sensor.PolarityMode = xmlSentChannel.SentSensor.polarityMode;
				sentChannel.Sensor.SerialMessagingMode = xmlSentChannel.SentSensor.serialMessagingMode;
				sentChannel.Sensor.PauseMode = xmlSentChannel.SentSensor.pauseMode;
				sentChannel.Sensor.NumLowTicks = xmlSentChannel.SentSensor.numLowTicks;
				sentChannel.Sensor.MaxStartupTimeMs = xmlSentChannel.SentSensor.maxStartupTimeMs;
				sentChannel.Sensor.SupplyVoltageTriggerLevelV = xmlSentChannel.SentSensor.SentSensorSimulation.supplyVoltageTriggerLevelV;
				sentChannel.Sensor.IsFileStimulationActive = xmlSentChannel.SentSensor.SentSensorSimulation.isFileStimulationActive;
				sentChannel.Sensor.StimulationDataSourceSensorName = xmlSentChannel.SentSensor.SentSensorSimulation.stimulationDataSourceSensorName;
				sentChannel.Sensor.StartDelayMs = xmlSentChannel.SentSensor.SentSensorSimulation.startDelayMs;

				// One model signal is added per XML signal, in XML order.
				foreach (SentSentChannelSentSensorSentSignal xmlSignal in xmlSentChannel.SentSensor.SentSignal)
				{
					SentSignalConfig signal = sentChannel.Sensor.AddSignal();
					signal.TryChangeName(xmlSignal.name, true);
					signal.TransmissionType = xmlSignal.transmissionType;
					// When the ID is not marked present it becomes 0. Example: a non-serial signal
					// exported with ID 5 is flagged absent and comes back with ID 0, while PSI5
					// import would leave that ID as it was.
					signal.SerialMessageId = xmlSignal.serialMessageIdSpecified ? xmlSignal.serialMessageId : 0;
					signal.Length = xmlSignal.length;
					signal.Offset = xmlSignal.offset;
					signal.ReverseNibbles = xmlSignal.reverseNibbles;
					signal.IsSigned = xmlSignal.isSigned;
					signal.InitialValue = xmlSignal.initialValue;
					// Scaling is read without a null check, so every XML signal must carry a
					// Scaling element.
					signal.Scaling.Factor = xmlSignal.Scaling.factor;
					signal.Scaling.Offset = xmlSignal.Scaling.offset;
					signal.Scaling.Unit = xmlSignal.Scaling.unit;
					// SimulationData is optional; when it is missing the signal keeps its own file
					// settings.
					if(xmlSignal.SimulationData != null)
					{
						signal.UseSimulationDataFile = xmlSignal.SimulationData.useFile;
						signal.SimulationDataFile = xmlSignal.SimulationData.fileName;
					}
				}
			}
		}
	}
}
