/*
 * Converts I2C settings between the in-memory configuration objects and the XML schema objects, in
 * both directions. Export walks each channel, then its master and slaves, then each slave's frames
 * and their write and read signals, building one XML element per object and appending it to its
 * parent's collection. Import walks the same hierarchy in the XML and rebuilds it through the
 * configuration's Add methods, so the destination receives new channels, slaves, frames and
 * signals next to any it already holds. The two methods mirror each other field by field, so a
 * field added on one side needs the same handling on the other.
 */
using System;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;

namespace ZenraRo.SensorConfigurator.Source.Xml.Protocols
{
    /// <summary>
    /// Holds no state: both methods are static and only read from one argument and write into the
    /// other.
    /// </summary>
    internal class I2CImportExport
    {
        #region internal methods

        /// <summary>
        /// Copies from I2C configuration data structures to I2C XML schema data structures.
        /// </summary>
        /// <param name="realConfig">Source I2C configuration.</param>
        /// <param name="xmlConfig">Destination I2C configuration.</param>
        public static void CopyConfigToXml(I2CConfig realConfig, XmlSchema.I2C xmlConfig)
        {
            // The name is read through the base reference, while the protocol fields come from the
            // same object cast to I2CChannelConfig with "as".
            foreach (Source.Configuration.Common.SensorChannelBase channelBase in realConfig.Channels)
            {
                var channel = channelBase as I2CChannelConfig;

                // Add new channel
                var xmlChannel = new XmlSchema.I2CI2CChannel
                {
                    name = channelBase.Name,
                    bitRateKbps = channel.BitRateKbps,
                    generateLowLevelEvents = channel.GenerateLowLevelEvents,
                    voltageLow = channel.LowVoltage,
                    voltageHigh = channel.HighVoltage
                };
                // The channel element is appended before its master and slaves are filled in; the
                // later steps write into this same object through xmlChannel.
                xmlConfig.I2CChannel.Add(xmlChannel);

                // Add I2C master
                var xmlMaster = new XmlSchema.I2CI2CChannelI2CMaster
                {
                    name = channel.Master.Name,
                    simulationMode = channel.Master.SimulationMode
                };
                // Each channel carries exactly one master, stored as a single element rather than
                // in a list.
                xmlChannel.I2CMaster = xmlMaster;

                // Add I2C slaves
                foreach (Source.Configuration.I2C.I2CSlaveConfig slaveBase in channel.Slaves)
                {
                    var xmlSlave = new XmlSchema.I2CI2CChannelI2CSlave
                    {
                        name = slaveBase.Name,
                        simulationMode = slaveBase.SimulationMode,
                        address = slaveBase.Address,
                        isExtendedAddress = slaveBase.AddressMode == Common.I2CAddressModes.Bits10,
                        ackGeneralCallAddress = slaveBase.AckGeneralCall
                    };
                    xmlChannel.I2CSlave.Add(xmlSlave);

                    // Frames keep the slave's order, and each frame's signals are split into a
                    // Write list and a Read list that mirror the two member collections of the
                    // frame.
                    foreach (Source.Configuration.I2C.I2CFrameConfig frame in slaveBase.Frames)
                    {
                        var newFrame = new XmlSchema.I2CI2CChannelI2CSlaveI2CFrame
                        {
                            name = frame.Name,
                            numWriteBytes = frame.NumWriteBytes,
                            numReadBytes = frame.NumReadBytes
                        };
                        xmlSlave.I2CFrame.Add(newFrame);

                        // Frame members
                        foreach (Source.Configuration.I2C.I2CSignalConfig writeFrameMember in frame.WriteFrameMembers.Signals)
                        {
                            var newWriteFrameMember = new XmlSchema.I2CFrameMember
                            {
                                name = writeFrameMember.Name,
                                lengthBits = writeFrameMember.LengthBits,
                                offsetBits = writeFrameMember.OffsetBits,
                                initialValue = writeFrameMember.InitialValue,
                                isConstant = writeFrameMember.IsConstant,
                                isSigned = writeFrameMember.IsSigned,
                                bitOrder = (XmlBitOrders)writeFrameMember.BitOrder
                            };

                            // Copy scaling
                            newWriteFrameMember.Scaling = new Scaling();
                            // Every exported signal gets its own Scaling element, even when factor
                            // and offset hold default values.
                            newWriteFrameMember.Scaling.factor = writeFrameMember.Scaling.Factor;
                            newWriteFrameMember.Scaling.offset = writeFrameMember.Scaling.Offset;
                            newWriteFrameMember.Scaling.unit = writeFrameMember.Scaling.Unit;
                            // Both flags are set so that factor and offset are always written;
                            // unit has no such flag here.
                            newWriteFrameMember.Scaling.factorSpecified = true;
                            newWriteFrameMember.Scaling.offsetSpecified = true;

                            // Signals are added in the order of the source list, which import
                            // reproduces by calling AddSignal in the same order.
                            newFrame.Write.I2CFrameMember.Add(newWriteFrameMember);
                        }
                        foreach (Source.Configuration.I2C.I2CSignalConfig readFrameMember in frame.ReadFrameMembers.Signals)
                        {
                            var newReadFrameMember = new XmlSchema.I2CFrameMember
                            {
                                name = readFrameMember.Name,
                                lengthBits = readFrameMember.LengthBits,
                                offsetBits = readFrameMember.OffsetBits,
                                initialValue = readFrameMember.InitialValue,
                                isConstant = readFrameMember.IsConstant,
                                isSigned = readFrameMember.IsSigned,
                                bitOrder = (XmlBitOrders)readFrameMember.BitOrder
                            };

                            // Copy scaling
                            newReadFrameMember.Scaling = new Scaling();
                            // Same scaling copy as for write signals, kept separate so read and
                            // write lists can be changed independently.
                            newReadFrameMember.Scaling.factor = readFrameMember.Scaling.Factor;
                            newReadFrameMember.Scaling.offset = readFrameMember.Scaling.Offset;
                            newReadFrameMember.Scaling.unit = readFrameMember.Scaling.Unit;
                            newReadFrameMember.Scaling.factorSpecified = true;
                            newReadFrameMember.Scaling.offsetSpecified = true;

                            newFrame.Read.I2CFrameMember.Add(newReadFrameMember);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies from I2C XML schema data structures to I2C configuration data structures.
        /// </summary>
        /// <param name="xmlConfig">Source I2C configuration.</param>
        /// <param name="realConfig">Destination I2C configuration.</param>
        public static void CopyXmlToConfig(XmlSchema.I2C xmlConfig, I2CConfig realConfig)
        {
            // Every XML channel creates a new channel through AddChannel; nothing is merged with
            // or matched against existing channels.
            foreach (XmlSchema.I2CI2CChannel channelElement in xmlConfig.I2CChannel)
            {
                // Add new channel
                I2CChannelConfig newChannel = realConfig.AddChannel();
                // The name goes through TryChangeName with its second argument true rather than
                // plain assignment, and the result is not checked.
                newChannel.TryChangeName(channelElement.name, true);
                newChannel.BitRateKbps = channelElement.bitRateKbps;
                newChannel.GenerateLowLevelEvents = channelElement.generateLowLevelEvents;
                newChannel.LowVoltage = channelElement.voltageLow;
                newChannel.HighVoltage = channelElement.voltageHigh;

                // Copy master config
                newChannel.Master.TryChangeName(channelElement.I2CMaster.name, true);
                // The master already exists on the new channel, so only its name and simulation
                // mode are set.
                newChannel.Master.SimulationMode = channelElement.I2CMaster.simulationMode;

                // Copy slave configs
                foreach (XmlSchema.I2CI2CChannelI2CSlave slaveElement in channelElement.I2CSlave)
                {
                    // AddSlave can return null; here that ends the whole import with an
                    // ArgumentNullException naming xmlConfig, and channels and slaves added before
                    // that point stay in realConfig.
                    I2CSlaveConfig newSlave = newChannel.AddSlave(false);
                    if (newSlave == null)
                    {
                        throw new ArgumentNullException("xmlConfig", Source.Common.Constants.ErrorMessages.I2CSlaveAddFailed);
                    }
                    newSlave.TryChangeName(slaveElement.name, true);
                    newSlave.SimulationMode = slaveElement.simulationMode;
                    newSlave.Address = slaveElement.address;
                    // Reverse of the export mapping: true becomes Bits10, false becomes Bits7.
                    newSlave.AddressMode = slaveElement.isExtendedAddress ? Common.I2CAddressModes.Bits10 : Common.I2CAddressModes.Bits7;
                    newSlave.AckGeneralCall = slaveElement.ackGeneralCallAddress;

                    foreach (XmlSchema.I2CI2CChannelI2CSlaveI2CFrame framesElement in slaveElement.I2CFrame)
                    {
                        // The frame is created with zero write and read bytes, and the byte counts
                        // from the XML are set afterwards; a null result aborts the import the
                        // same way as a failed slave.
                        Source.Configuration.I2C.I2CFrameConfig frame = newSlave.AddFrame(0, 0);
                        if (frame == null)
                        {
                            throw new ArgumentNullException("xmlConfig", Source.Common.Constants.ErrorMessages.I2CFrameAddFailed);
                        }

                        frame.TryChangeName(framesElement.name, true);
                        frame.NumWriteBytes = framesElement.numWriteBytes;
                        frame.NumReadBytes = framesElement.numReadBytes;

                        foreach (XmlSchema.I2CFrameMember frameWriteMemberElement in framesElement.Write.I2CFrameMember)
                        {
                            // AddSignal appends a new signal to the write list; its fields are
                            // then set one by one, with the name assigned directly rather than
                            // through TryChangeName.
                            var newWriteSignal = frame.WriteFrameMembers.AddSignal();

                            newWriteSignal.Name = frameWriteMemberElement.name;
                            newWriteSignal.LengthBits = frameWriteMemberElement.lengthBits;
                            newWriteSignal.OffsetBits = frameWriteMemberElement.offsetBits;
                            newWriteSignal.InitialValue = frameWriteMemberElement.initialValue;
                            newWriteSignal.IsConstant = frameWriteMemberElement.isConstant;
                            newWriteSignal.IsSigned = frameWriteMemberElement.isSigned;
                            // The bit order is cast between the two enums by numeric value, as the
                            // export casts the other way, so both enums must keep the same
                            // underlying numbers.
                            newWriteSignal.BitOrder = (Common.BitOrders)frameWriteMemberElement.bitOrder;
                            // factorSpecified and offsetSpecified are not consulted; factor and
                            // offset are read as they stand in the XML object.
                            newWriteSignal.Scaling.Factor = frameWriteMemberElement.Scaling.factor;
                            newWriteSignal.Scaling.Offset = frameWriteMemberElement.Scaling.offset;
                            newWriteSignal.Scaling.Unit = frameWriteMemberElement.Scaling.unit;
                        }
                        // Read signals use the same mapping as write signals, written into the
                        // frame's read list.
                        foreach (XmlSchema.I2CFrameMember frameReadMemberElement in framesElement.Read.I2CFrameMember)
                        {
                            var newReadSignal = frame.ReadFrameMembers.AddSignal();

                            newReadSignal.Name = frameReadMemberElement.name;
                            newReadSignal.LengthBits = frameReadMemberElement.lengthBits;
                            newReadSignal.OffsetBits = frameReadMemberElement.offsetBits;
                            newReadSignal.InitialValue = frameReadMemberElement.initialValue;
                            newReadSignal.IsConstant = frameReadMemberElement.isConstant;
                            newReadSignal.IsSigned = frameReadMemberElement.isSigned;
                            newReadSignal.BitOrder = (Common.BitOrders)frameReadMemberElement.bitOrder;
                            newReadSignal.Scaling.Factor = frameReadMemberElement.Scaling.factor;
                            newReadSignal.Scaling.Offset = frameReadMemberElement.Scaling.offset;
                            newReadSignal.Scaling.Unit = frameReadMemberElement.Scaling.unit;
                        }
                    }
                }
            }
        }
        #endregion // internal methods
    }
}
