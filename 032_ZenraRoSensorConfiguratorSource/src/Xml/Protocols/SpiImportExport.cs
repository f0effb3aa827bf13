/*
 * Copies SPI configurations both ways between the model (SpiConfig) and the XML-bound Spi tree.
 * The hierarchy is channel, one master, slaves, frames, and for each frame two member lists, MISO
 * and MOSI, which are handled by two matching loops that write into separate lists. Export appends
 * each XML node to its parent as soon as it is built; import creates each model node through its
 * parent's Add method and then copies the fields onto it. SPI signals carry scaling but no
 * simulation-data file, and import reads every section without null checks, so none of them is
 * optional.
 */
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;

namespace ZenraRo.SensorConfigurator.Source.Xml.Protocols
{
	/// <summary>
	/// Stateless helper: both methods are static and work only on their arguments.
	/// </summary>
	internal class SpiImportExport
	{
		/// <summary>
		/// Appends one SpiSpiChannel per model channel, with its master, slaves, frames and frame
		/// members.
		/// </summary>
		public static void CopyConfigToXml(SpiConfig realConfig, Spi xmlConfig)
		{
			foreach (SensorChannelBase channel in realConfig.Channels)
			{
				// Each entry must be a SpiChannelConfig; the as-cast gives null for any other
				// type, and the initializer reads from it at once.
				SpiChannelConfig spiChannel = channel as SpiChannelConfig;

				// The channel's low and high signal voltages are stored as attributes of the
				// channel element itself.
				SpiSpiChannel xmlSpiChannel = new SpiSpiChannel()
				{
					name = channel.Name,
					signalVoltageLowV = spiChannel.VoltageLowV,
					signalVoltageHighV = spiChannel.VoltageHighV,
				};
				xmlConfig.SpiChannel.Add(xmlSpiChannel);

				xmlSpiChannel.SpiMaster = new SpiSpiChannelSpiMaster()
				{
					name = spiChannel.Master.Name,
					simulationMode = spiChannel.Master.SimulationMode,
				};

				foreach (SpiSlaveConfig slave in spiChannel.Slaves)
				{
					// Five model enums (clock phase, clock polarity, operation mode, decoder phase
					// behavior, chip-select mode) are cast to XML enums by underlying number;
					// import casts them back the same way, so each pair of enum types must keep
					// identical values.
					SpiSpiChannelSpiSlave xmlSpiSlave = new SpiSpiChannelSpiSlave()
					{
						name = slave.Name,
						simulationMode = slave.SimulationMode,
						clockFrequencyHz = slave.ClockFrequencyHz,
						clockPhase = (XmlSpiClockPhases)slave.ClockPhase,
						clockPolarity = (XmlSpiClockPolarities)slave.ClockPolarity,
						operationMode = (XmlSpiOperationModes)slave.OperationMode,
						waitTimeAfterCsActiveUs = slave.WaitTimeAfterCsActiveUs,
						waitTimeBeforeCsInactiveUs = slave.WaitTimeBeforeCsInactiveUs,
						decoderLength = slave.DecoderLength,
						decoderMask = slave.DecoderMask,
						decoderPhaseMisoData = slave.DecoderPhaseMisoData,
						decoderPhaseBehavior = (XmlSpiDecoderPhaseBehaviors)slave.DecoderPhaseBehavior,
						chipSelectMode = (XmlSpiChipSelectModes)slave.ChipSelectMode,
					};
					xmlSpiChannel.SpiSlave.Add(xmlSpiSlave);

					// Frames keep the slave's order; each frame records its bit length and the
					// decoder value it is mapped to.
					foreach (SpiFrameConfig frame in slave.Frames)
					{
						SpiSpiChannelSpiSlaveSpiFrame xmlFrame = new SpiSpiChannelSpiSlaveSpiFrame()
						{
							name = frame.Name,
							lengthBits = frame.LengthBits,
							mappedDecoderValue = frame.MappedDecoderValue,
						};
						xmlSpiSlave.SpiFrame.Add(xmlFrame);
						// xmlFrame.Miso is not created here, so the frame constructor must already
						// have created both the Miso and Mosi containers.
						foreach (SpiSignalConfig signal in frame.MisoFrameMembers.Signals)
						{
							SpiFrameMember xmlMisoSignal = new SpiFrameMember()
							{
								name = signal.Name,
								lengthBits = signal.LengthBits,
								offsetBits = signal.OffsetBits,
								initialValue = signal.InitialValue,
								isConstant = signal.IsConstant,
								isSigned = signal.IsSigned,
								bitOrder = (XmlBitOrders)signal.BitOrder,
							};
							// Both scaling flags are set true so factor and offset are always
							// marked present.
							xmlMisoSignal.Scaling = new Scaling()
							{
								factor = signal.Scaling.Factor,
								offset = signal.Scaling.Offset,
								unit = signal.Scaling.Unit,
								factorSpecified = true,
								offsetSpecified = true
							};
							xmlFrame.Miso.SpiFrameMember.Add(xmlMisoSignal);
						}
						// Mirrors the MISO loop, but reads MosiFrameMembers and writes into the
						// Mosi list.
						foreach (SpiSignalConfig signal in frame.MosiFrameMembers.Signals)
						{
							SpiFrameMember xmlMosiSignal = new SpiFrameMember()
							{
								name = signal.Name,
								lengthBits = signal.LengthBits,
								offsetBits = signal.OffsetBits,
								initialValue = signal.InitialValue,
								isConstant = signal.IsConstant,
								isSigned = signal.IsSigned,
								bitOrder = (XmlBitOrders)signal.BitOrder,
							};
							xmlMosiSignal.Scaling = new Scaling()
							{
								factor = signal.Scaling.Factor,
								offset = signal.Scaling.Offset,
								unit = signal.Scaling.Unit,
								factorSpecified = true,
								offsetSpecified = true
							};
							xmlFrame.Mosi.SpiFrameMember.Add(xmlMosiSignal);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one model channel per XML channel and rebuilds its master, slaves, frames and
		/// MISO/MOSI members from the XML.
		/// </summary>
		public static void CopyXmlToConfig(Spi xmlConfig, SpiConfig realConfig)
		{
			foreach (SpiSpiChannel xmlSpiChannel in xmlConfig.SpiChannel)
			{
				SpiChannelConfig spiChannel = realConfig.AddChannel();
				spiChannel.VoltageLowV = xmlSpiChannel.signalVoltageLowV;
				spiChannel.VoltageHighV = xmlSpiChannel.signalVoltageHighV;
				spiChannel.TryChangeName(xmlSpiChannel.name, true);

				// SpiMaster is read without a null check, so each XML channel must contain a
				// master element.
				spiChannel.Master.TryChangeName(xmlSpiChannel.SpiMaster.name, true);
				spiChannel.Master.SimulationMode = xmlSpiChannel.SpiMaster.simulationMode;

				foreach (SpiSpiChannelSpiSlave xmlSpiSlave in xmlSpiChannel.SpiSlave)
				{
					SpiSlaveConfig slave = spiChannel.AddSlave(false);
					slave.TryChangeName(xmlSpiSlave.name, true);
					slave.SimulationMode = xmlSpiSlave.simulationMode;
					slave.ClockFrequencyHz = xmlSpiSlave.clockFrequencyHz;
					slave.ClockPhase = (SpiPhases)xmlSpiSlave.clockPhase;
					slave.ClockPolarity = (SpiPolarities)xmlSpiSlave.clockPolarity;
					slave.OperationMode = (SpiOperationModes)xmlSpiSlave.operationMode;
					slave.WaitTimeAfterCsActiveUs = xmlSpiSlave.waitTimeAfterCsActiveUs;
					slave.WaitTimeBeforeCsInactiveUs = xmlSpiSlave.waitTimeBeforeCsInactiveUs;
					slave.DecoderLength = xmlSpiSlave.decoderLength;
					slave.DecoderMask = xmlSpiSlave.decoderMask;
					slave.DecoderPhaseMisoData = xmlSpiSlave.decoderPhaseMisoData;
					slave.DecoderPhaseBehavior = (SpiDecoderPhaseBehavior)xmlSpiSlave.decoderPhaseBehavior;
					// The enum casts reverse the export casts by underlying number.
					slave.ChipSelectMode = (SpiChipSelectModes)xmlSpiSlave.chipSelectMode;

					foreach (SpiSpiChannelSpiSlaveSpiFrame xmlFrame in xmlSpiSlave.SpiFrame)
					{
						SpiFrameConfig frame = slave.AddFrame();
						frame.TryChangeName(xmlFrame.name, true);
						frame.LengthBits = xmlFrame.lengthBits;
						frame.MappedDecoderValue = xmlFrame.mappedDecoderValue;

						// Miso, Mosi and each member's Scaling are read without null checks, so
						// every XML frame must carry both member lists and every member a Scaling.
						foreach (SpiFrameMember xmlMisoSignal in xmlFrame.Miso.SpiFrameMember)
						{
							SpiSignalConfig signal = frame.MisoFrameMembers.AddSignal();
							// Signal names are assigned directly, not through TryChangeName as
							// channel, master, slave and frame names are.
							signal.Name = xmlMisoSignal.name;
							signal.LengthBits = xmlMisoSignal.lengthBits;
							signal.OffsetBits = xmlMisoSignal.offsetBits;
							signal.InitialValue = xmlMisoSignal.initialValue;
							signal.IsConstant = xmlMisoSignal.isConstant;
							signal.IsSigned = xmlMisoSignal.isSigned;
							signal.BitOrder = (BitOrders)xmlMisoSignal.bitOrder;
							signal.Scaling.Factor = xmlMisoSignal.Scaling.factor;
							signal.Scaling.Offset = xmlMisoSignal.Scaling.offset;
							signal.Scaling.Unit = xmlMisoSignal.Scaling.unit;
						}
						// Mirrors the MISO loop, filling MosiFrameMembers from the Mosi list.
						foreach (SpiFrameMember xmlMosiSignal in xmlFrame.Mosi.SpiFrameMember)
						{
							SpiSignalConfig signal = frame.MosiFrameMembers.AddSignal();
							signal.Name = xmlMosiSignal.name;
							signal.LengthBits = xmlMosiSignal.lengthBits;
							signal.OffsetBits = xmlMosiSignal.offsetBits;
							signal.InitialValue = xmlMosiSignal.initialValue;
							signal.IsConstant = xmlMosiSignal.isConstant;
							signal.IsSigned = xmlMosiSignal.isSigned;
							signal.BitOrder = (BitOrders)xmlMosiSignal.bitOrder;
							signal.Scaling.Factor = xmlMosiSignal.Scaling.factor;
							signal.Scaling.Offset = xmlMosiSignal.Scaling.offset;
							signal.Scaling.Unit = xmlMosiSignal.Scaling.unit;
						}
					}
				}
			}
		}
	}
}
