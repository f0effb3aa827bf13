/*
 * Turns a SensorConfig into one flat, ordered BindingList of TreeListItem nodes for a navigation
 * tree. CreateItems calls one builder per bus type in a fixed order, and each builder appends to
 * the same list. Every node stores its parent node, a display name, the config object it stands
 * for, an image index and flags for editing, deleting, disabling, dragging and export/import. A
 * parent is always appended before its children, so the list is a depth-first pre-order walk of
 * each bus's hierarchy. Two helpers add name suffixes: the mapped hardware channel for channels
 * and a hex decoder value for SPI frames.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.Configuration.Lvds;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Rs485;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Items
{
    /// <summary>
    /// Factory which creates <see cref="TreeListItem"/>s from the given configuration.
    /// </summary>
    internal class NavigationTreeItemFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationTreeItemFactory"/> class.
        /// </summary>
        private NavigationTreeItemFactory()
        {
        }

        /// <summary>
        /// Creates <see cref="TreeListItem"/>s from the given configuration.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <returns><see cref="TreeListItem"/>s from the given configuration.</returns>
        public static BindingList<TreeListItem> CreateItems(SensorConfig config)
        {
            // One shared list collects the nodes of every bus. The builders take it as ICollection
            // and only append to it, so they never reorder or remove what an earlier builder
            // added.
            BindingList<TreeListItem> items = new BindingList<TreeListItem>();
            // The call order fixes the order of the root groups in the result: PSI5, SENT, I2C,
            // SPI, UART, LVDS, RS485. Swapping two calls swaps their groups in the tree. A bus
            // with no channels adds nothing, so with only SPI and UART channels the list starts
            // with the SPI root.
            CreateItemsPsi5(config.Psi5Config, items);
            CreateItemsSent(config.SentConfig, items);
            CreateItemsI2C(config.I2CConfig, items);
            CreateItemsSpi(config.SpiConfig, items);
            CreateItemsUart(config.UartConfig, items);
            CreateItemsLvds(config.LvdsConfig, items);
            CreateItemsRs485(config.Rs485Config, items);

            // The list holds no nesting itself; each item's parent reference carries the
            // hierarchy. Roots are the only items whose parent is null.
            return items;
        }

        /// <summary>
        /// Creates the items for I2C.
        /// </summary>
        /// <param name="config">The I2C config.</param>
        /// <param name="items">The items container.</param>
        private static void CreateItemsI2C(I2CConfig config, ICollection<TreeListItem> items)
        {
            // An empty channel collection skips the whole I2C group, so no empty root node is ever
            // shown. The root only exists while at least one channel exists.
            if (config.Channels.Any())
            {
                // The root node stands for the whole I2CConfig and has no parent. It can be
                // deleted but its name cannot be edited, because the name comes from
                // LocalizedStrings. The same root pattern with image index 0 repeats for every
                // bus.
                var root = new TreeListItem(null, LocalizedStrings.I2CChannelRootNodeName, config)
                {
                    ImageIndex = 0,
                    IsDeleteable = true,
                };

                items.Add(root);

                // Each channel node is appended right after the root (or after the previous
                // channel's subtree). Its master, slaves, frames and signals follow before the
                // next channel starts, which keeps the list in pre-order.
                foreach (SensorChannelBase channelBase in config.Channels)
                {
                    // Every entry of Channels must be an I2CChannelConfig. The cast result is used
                    // without a null check when reading Master and Slaves below, so any other
                    // channel type would throw here.
                    var channel = channelBase as I2CChannelConfig;
                    // The postfix is computed once and used twice. It is appended to the shown
                    // name and also stored on its own in DisplayNamePostfix, so the raw channel
                    // name can still be told apart from the suffix. It is empty when no hardware
                    // channel is mapped.
                    var channelPostfix = GetChannelDisplayNamePostfix(channelBase);
                    // AllowedDragTargets on a channel lists the channel's own type and its bus
                    // config type. This matches the pattern used for slaves, frames and signals:
                    // each lists its own type and its parent's type.
                    var channelItem = new TreeListItem(root, channelBase.Name + channelPostfix, channelBase)
                    {
                        DisplayNamePostfix = channelPostfix,
                        AllowedDragTargets = new List<Type>
                                                 {
                                                     typeof(I2CChannelConfig),
                                                     typeof(I2CConfig),
                                                 },
                        ImageIndex = 1,
                        IsNameEditable = true,
                        IsDeleteable = true,
                    };

                    // The master node that follows is added for every channel, with no check. It
                    // can be renamed but not deleted or disabled, and it sets no drag targets.
                    items.Add(channelItem);

                    // Master
                    items.Add(new TreeListItem(channelItem, channel.Master.Name, channel.Master)
                    {
                        ImageIndex = 2,
                        IsNameEditable = true,
                        CanBeDisabled = false,
                    });

                    // Slaves
                    foreach (I2CSlaveConfig slave in channel.Slaves)
                    {
                        // Slave nodes hang directly under the channel node, after the master.
                        // Unlike the master they can be deleted and dragged.
                        var slaveItem = new TreeListItem(channelItem, slave.Name, slave)
                        {
                            AllowedDragTargets = new List<Type>
                                                     {
                                                         typeof(I2CChannelConfig),
                                                         typeof(I2CSlaveConfig),
                                                     },
                            ImageIndex = 3,
                            IsNameEditable = true,
                            IsDeleteable = true,
                        };

                        items.Add(slaveItem);

                        // Frames keep their collection order under the slave. Export/import is
                        // switched off on frames and everything below them, so only the root,
                        // channel, master and slave levels keep the TreeListItem default for that
                        // flag.
                        foreach (I2CFrameConfig frame in slave.Frames)
                        {
                            // Frame
                            var frameItem = new TreeListItem(slaveItem, frame.Name, frame)
                            {
                                AllowedDragTargets = new List<Type>
                                                         {
                                                             typeof(I2CSlaveConfig),
                                                             typeof(I2CFrameConfig),
                                                         },
                                ImageIndex = 7,
                                IsNameEditable = true,
                                IsDeleteable = true,
                                SupportsExportImport = false,
                            };

                            items.Add(frameItem);

                            // A write signal holder only appears when the frame declares write
                            // bytes. With NumWriteBytes = 0 the write holder and all its signals
                            // are left out of the tree, even if WriteFrameMembers.Signals is not
                            // empty.
                            if (frame.NumWriteBytes > 0)
                            {
                                // Write SignalHolder
                                var writeSignalHolderItem = new TreeListItem(frameItem, LocalizedStrings.WriteSignalsNodeName, frame.WriteFrameMembers)
                                {
                                    ImageIndex = 10,
                                    SupportsExportImport = false,
                                };

                                items.Add(writeSignalHolderItem);

                                // Write signals hang under the holder node, not under the frame.
                                // Their drag target list names I2CSignalHolderConfig, the type of
                                // the holder's config object.
                                foreach (I2CSignalConfig signal in frame.WriteFrameMembers.Signals)
                                {
                                    var signalItem = new TreeListItem(writeSignalHolderItem, signal.Name, signal)
                                    {
                                        AllowedDragTargets = new List<Type>
                                                                 {
                                                                     typeof(I2CSignalHolderConfig),
                                                                     typeof(I2CSignalConfig),
                                                                 },
                                        ImageIndex = 5,
                                        IsNameEditable = true,
                                        IsDeleteable = true,
                                        SupportsExportImport = false,
                                    };

                                    items.Add(signalItem);
                                }
                            }

                            // This is the read counterpart of the write check, tested on its own.
                            // A frame with 2 write bytes and 0 read bytes gets only the write
                            // holder. A frame with both counts above zero gets the write holder
                            // first and then the read holder.
                            if (frame.NumReadBytes > 0)
                            {
                                // Read SignalHolder
                                var readSignalHolderItem = new TreeListItem(frameItem, LocalizedStrings.ReadSignalsNodeName, frame.ReadFrameMembers)
                                {
                                    ImageIndex = 9,
                                    SupportsExportImport = false,
                                };

                                items.Add(readSignalHolderItem);

                                // Read signals use the same flags and image index 5 as write
                                // signals. Only their parent node, the read holder, differs.
                                foreach (I2CSignalConfig signal in frame.ReadFrameMembers.Signals)
                                {
                                    var signalItem = new TreeListItem(readSignalHolderItem, signal.Name, signal)
                                    {
                                        AllowedDragTargets = new List<Type>
                                                                 {
                                                                     typeof(I2CSignalHolderConfig),
                                                                     typeof(I2CSignalConfig),
                                                                 },
                                        ImageIndex = 5,
                                        IsNameEditable = true,
                                        IsDeleteable = true,
                                        SupportsExportImport = false,
                                    };

                                    items.Add(signalItem);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the items for LVDS.
        /// </summary>
        /// <param name="config">The LVDS config.</param>
        /// <param name="items">The items container.</param>
        private static void CreateItemsLvds(LvdsConfig config, ICollection<TreeListItem> items)
        {
            // LVDS shows only two levels, the root and its channels. No child nodes are created
            // under a channel.
            if (config.Channels.Any())
            {
                var root = new TreeListItem(null, LocalizedStrings.LvdsChannelRootNodeName, config)
                {
                    ImageIndex = 0,
                    IsDeleteable = true,
                };

                items.Add(root);

                // No cast is needed here because only SensorChannelBase members (Name and the
                // hardware mapping) are read.
                foreach (SensorChannelBase channelBase in config.Channels)
                {
                    // Channel naming works the same as in every other bus: name plus hardware
                    // postfix, with the postfix also kept in DisplayNamePostfix.
                    var channelPostfix = GetChannelDisplayNamePostfix(channelBase);
                    var channelItem = new TreeListItem(root, channelBase.Name + channelPostfix, channelBase)
                    {
                        DisplayNamePostfix = channelPostfix,
                        AllowedDragTargets = new List<Type>
                                                 {
                                                     typeof(LvdsChannelConfig),
                                                     typeof(LvdsConfig),
                                                 },
                        ImageIndex = 1,
                        IsNameEditable = true,
                        IsDeleteable = true,
                    };

                    items.Add(channelItem);
                }
            }
        }

        /// <summary>
        /// Creates the items for PSI5.
        /// </summary>
        /// <param name="config">The PSI5 configuration.</param>
        /// <param name="items">The items container.</param>
        private static void CreateItemsPsi5(Psi5Config config, ICollection<TreeListItem> items)
        {
            // PSI5 is built first, so when it has channels its root is item 0 of the final list.
            if (config.Channels.Any())
            {
                var root = new TreeListItem(null, LocalizedStrings.Psi5ChannelRootNodeName, config)
                {
                    ImageIndex = 0,
                    IsDeleteable = true,
                };

                items.Add(root);

                foreach (SensorChannelBase channelBase in config.Channels)
                {
                    // Every PSI5 channel must be a Psi5ChannelConfig. Ecu and Sensors are read
                    // from the cast result directly.
                    var channel = channelBase as Psi5ChannelConfig;
                    var channelPostfix = GetChannelDisplayNamePostfix(channelBase);
                    var channelItem = new TreeListItem(root, channelBase.Name + channelPostfix, channelBase)
                    {
                        DisplayNamePostfix = channelPostfix,
                        AllowedDragTargets = new List<Type>
                                                 {
                                                     typeof(Psi5ChannelConfig),
                                                     typeof(Psi5Config),
                                                 },
                        ImageIndex = 1,
                        IsNameEditable = true,
                        IsDeleteable = true,
                    };

                    // The ECU node is added once per channel before any sensors, so it is always
                    // the first child of the channel node. It can be renamed but not deleted or
                    // disabled.
                    items.Add(channelItem);

                    // Ecu
                    items.Add(new TreeListItem(channelItem, channel.Ecu.Name, channel.Ecu)
                    {
                        ImageIndex = 2,
                        IsNameEditable = true,
                        CanBeDisabled = false,
                    });

                    // Sensors
                    foreach (Psi5SensorConfig sensor in channel.Sensors)
                    {
                        // The drag target list here puts the sensor type before the channel type.
                        // The other levels list the parent's type second or first in no fixed
                        // order, so order within the list is not a rule the code relies on here.
                        var sensorItem = new TreeListItem(channelItem, sensor.Name, sensor)
                        {
                            AllowedDragTargets = new List<Type>
                                                     {
                                                         typeof(Psi5SensorConfig),
                                                         typeof(Psi5ChannelConfig)
                                                     },
                            ImageIndex = 3,
                            IsNameEditable = true,
                            IsDeleteable = true,
                        };

                        items.Add(sensorItem);

                        // PSI5 adds a time slot level between sensor and signals, with image index
                        // 4. No other bus uses this index.
                        foreach (Psi5TimeSlotConfig timeSlot in sensor.TimeSlots)
                        {
                            // TimeSlot
                            var timeSlotItem = new TreeListItem(sensorItem, timeSlot.Name, timeSlot)
                            {
                                AllowedDragTargets = new List<Type>
                                                         {
                                                             typeof(Psi5SensorConfig),
                                                             typeof(Psi5TimeSlotConfig)
                                                         },
                                ImageIndex = 4,
                                IsNameEditable = true,
                                IsDeleteable = true,
                                SupportsExportImport = false,
                            };

                            items.Add(timeSlotItem);

                            // Signals hang under their time slot, and their drag targets name the
                            // time slot and signal types.
                            foreach (Psi5SignalConfig signal in timeSlot.Signals)
                            {
                                // Signal
                                var signalItem = new TreeListItem(timeSlotItem, signal.Name, signal)
                                {
                                    AllowedDragTargets = new List<Type>
                                                             {
                                                                 typeof(Psi5TimeSlotConfig),
                                                                 typeof(Psi5SignalConfig)
                                                             },
                                    ImageIndex = signal.TransmissionType == Psi5SignalTransmissionTypes.SerialMessage ? 6 : 5,
                                    IsNameEditable = true,
                                    IsDeleteable = true,
                                    SupportsExportImport = false,
                                };

                                items.Add(signalItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the items for RS485.
        /// </summary>
        /// <param name="config">The RS485 config.</param>
        /// <param name="items">The items container.</param>
        private static void CreateItemsRs485(Rs485Config config, ICollection<TreeListItem> items)
        {
            // RS485 is built last and, like LVDS and UART, stops at the channel level.
            if (config.Channels.Any())
            {
                var root = new TreeListItem(null, LocalizedStrings.Rs485ChannelRootNodeName, config)
                {
                    ImageIndex = 0,
                    IsDeleteable = true,
                };

                items.Add(root);

                foreach (SensorChannelBase channelBase in config.Channels)
                {
                    // The channel postfix is built from the hardware lookup, so the channel's
                    // Parent.Parent chain and its Hardware must be reachable even for these
                    // two-level buses.
                    var channelPostfix = GetChannelDisplayNamePostfix(channelBase);
                    var channelItem = new TreeListItem(root, channelBase.Name + channelPostfix, channelBase)
                    {
                        DisplayNamePostfix = channelPostfix,
                        AllowedDragTargets = new List<Type>
                                                 {
                                                     typeof(Rs485ChannelConfig),
                                                     typeof(Rs485Config),
                                                 },
                        ImageIndex = 1,
                        IsNameEditable = true,
                        IsDeleteable = true,
                    };

                    items.Add(channelItem);
                }
            }
        }

        /// <summary>
        /// Creates the items for SENT.
        /// </summary>
        /// <param name="config">The SENT config.</param>
        /// <param name="items">The items container.</param>
        private static void CreateItemsSent(SentConfig config, ICollection<TreeListItem> items)
        {
            // SENT has exactly one ECU and one sensor per channel. So unlike PSI5 and I2C, there
            // is no loop over sensors, and only the signals repeat.
            if (config.Channels.Any())
            {
                var root = new TreeListItem(null, LocalizedStrings.SentChannelRootNodeName, config)
                {
                    ImageIndex = 0,
                    IsDeleteable = true,
                };

                items.Add(root);

                foreach (SensorChannelBase channelBase in config.Channels)
                {
                    // Every SENT channel must be a SentChannelConfig. Ecu and Sensor are read from
                    // the cast result without a null check.
                    var channel = channelBase as SentChannelConfig;
                    var channelPostfix = GetChannelDisplayNamePostfix(channelBase);
                    var channelItem = new TreeListItem(root, channelBase.Name + channelPostfix, channelBase)
                    {
                        DisplayNamePostfix = channelPostfix,
                        AllowedDragTargets = new List<Type>
                                                 {
                                                     typeof(SentChannelConfig),
                                                     typeof(SentConfig),
                                                 },
                        ImageIndex = 1,
                        IsNameEditable = true,
                        IsDeleteable = true,
                    };

                    // The ECU node comes first and the sensor node second, both direct children of
                    // the channel.
                    items.Add(channelItem);

                    // Ecu
                    items.Add(new TreeListItem(channelItem, channel.Ecu.Name, channel.Ecu)
                    {
                        ImageIndex = 2,
                        IsNameEditable = true,
                        CanBeDisabled = false,
                    });

                    // sensor
                    var sensorItem = new TreeListItem(channelItem, channel.Sensor.Name, channel.Sensor)
                    {
                        ImageIndex = 3,
                        IsNameEditable = true,
                        CanBeDisabled = false,
                    };

                    // The single sensor node sets CanBeDisabled false and leaves IsDeleteable
                    // unset. It has no drag targets, unlike the sensors of PSI5, which can be
                    // deleted and dragged.
                    items.Add(sensorItem);

                    // Signals are children of the sensor node. Serial signals get image index 6
                    // and all others get 5, the same split PSI5 makes for serial messages.
                    foreach (SentSignalConfig signal in channel.Sensor.Signals)
                    {
                        // Signal
                        var signalItem = new TreeListItem(sensorItem, signal.Name, signal)
                        {
                            AllowedDragTargets = new List<Type>
                                                     {
                                                         typeof(SentSignalConfig),
                                                         typeof(SentSensorConfig),
                                                     },
                            ImageIndex = signal.TransmissionType == JaldaNex.Sensor.Interfaces.SentSignalTransmissionTypes.Serial ? 6 : 5,
                            IsNameEditable = true,
                            IsDeleteable = true,
                            SupportsExportImport = false,
                        };

                        items.Add(signalItem);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the items for SPI.
        /// </summary>
        /// <param name="config">The SPI config.</param>
        /// <param name="items">The items container.</param>
        private static void CreateItemsSpi(SpiConfig config, ICollection<TreeListItem> items)
        {
            // SPI mirrors the I2C structure of channel, master, slaves, frames and two signal
            // holders. It differs in two ways: both holders are always created, and frames may
            // carry a decoder value postfix.
            if (config.Channels.Any())
            {
                var root = new TreeListItem(null, LocalizedStrings.SpiChannelRootNodeName, config)
                {
                    ImageIndex = 0,
                    IsDeleteable = true,
                };

                items.Add(root);

                foreach (SensorChannelBase channelBase in config.Channels)
                {
                    // Every SPI channel must be a SpiChannelConfig. Master and Slaves are read
                    // from the cast result directly.
                    var channel = channelBase as SpiChannelConfig;
                    var channelPostfix = GetChannelDisplayNamePostfix(channelBase);
                    var channelItem = new TreeListItem(root, channelBase.Name + channelPostfix, channelBase)
                    {
                        DisplayNamePostfix = channelPostfix,
                        AllowedDragTargets = new List<Type>
                                                 {
                                                     typeof(SpiChannelConfig),
                                                     typeof(SpiConfig),
                                                 },
                        ImageIndex = 1,
                        IsNameEditable = true,
                        IsDeleteable = true,
                    };

                    items.Add(channelItem);

                    // Master
                    items.Add(new TreeListItem(channelItem, channel.Master.Name, channel.Master)
                    {
                        ImageIndex = 2,
                        IsNameEditable = true,
                        CanBeDisabled = false,
                        SupportsExportImport = false,
                    });

                    // Slaves
                    foreach (SpiSlaveConfig slave in channel.Slaves)
                    {
                        // SPI slaves use the same drag types pattern as I2C slaves: the channel
                        // type and the slave type.
                        var slaveItem = new TreeListItem(channelItem, slave.Name, slave)
                        {
                            AllowedDragTargets = new List<Type>
                                                     {
                                                         typeof(SpiChannelConfig),
                                                         typeof(SpiSlaveConfig),
                                                     },
                            ImageIndex = 3,
                            IsNameEditable = true,
                            IsDeleteable = true,
                        };

                        items.Add(slaveItem);

                        // Each frame's postfix depends on the operation mode of the frame's
                        // parent, so frames of one slave all get postfixes or all get none.
                        foreach (SpiFrameConfig frame in slave.Frames)
                        {
                            // With a non-Simple parent mode and MappedDecoderValue 10, the postfix
                            // is " (0x0A)", so a frame named Read shows as "Read (0x0A)". In
                            // Simple mode it shows as "Read".
                            var frameMappingPostfix = GetFrameDisplayNamePostfix(frame);

                            // Frames
                            var frameItem = new TreeListItem(slaveItem, frame.Name + frameMappingPostfix, frame)
                            {
                                DisplayNamePostfix = frameMappingPostfix,
                                AllowedDragTargets = new List<Type>
                                                         {
                                                             typeof(SpiSlaveConfig),
                                                             typeof(SpiFrameConfig),
                                                         },
                                ImageIndex = 7,
                                IsNameEditable = true,
                                IsDeleteable = true,
                                SupportsExportImport = false,
                            };

                            items.Add(frameItem);

                            // MOSI SignalHolder
                            var writeSignalHolderItem = new TreeListItem(frameItem, LocalizedStrings.MosiSignalsNodeName,
                                frame.MosiFrameMembers) { ImageIndex = 10, SupportsExportImport = false };

                            // The MOSI holder is added without any byte count check. A frame with
                            // no MOSI signals still shows an empty MOSI holder node.
                            items.Add(writeSignalHolderItem);

                            // MOSI signals are appended right after their holder, before the MISO
                            // holder. This keeps each holder's signals directly after it in the
                            // list.
                            foreach (SpiSignalConfig signal in frame.MosiFrameMembers.Signals)
                            {
                                // Signal
                                var signalItem = new TreeListItem(writeSignalHolderItem, signal.Name, signal)
                                {
                                    AllowedDragTargets = new List<Type>
                                                             {
                                                                 typeof(SpiSignalHolderConfig),
                                                                 typeof(SpiSignalConfig),
                                                             },
                                    ImageIndex = 5,
                                    IsNameEditable = true,
                                    IsDeleteable = true,
                                    SupportsExportImport = false,
                                };

                                items.Add(signalItem);
                            }

                            // MISO SignalHolder
                            var readSignalHolderItem = new TreeListItem(frameItem, LocalizedStrings.MisoSignalsNodeName,
                                frame.MisoFrameMembers) { ImageIndex = 9, SupportsExportImport = false };

                            // The MISO holder likewise always appears, after all MOSI signals of
                            // the same frame, with image index 9 as the I2C read holder uses.
                            items.Add(readSignalHolderItem);

                            foreach (SpiSignalConfig signal in frame.MisoFrameMembers.Signals)
                            {
                                // Signal
                                var signalItem = new TreeListItem(readSignalHolderItem, signal.Name, signal)
                                {
                                    AllowedDragTargets = new List<Type>
                                                             {
                                                                 typeof(SpiSignalHolderConfig),
                                                                 typeof(SpiSignalConfig),
                                                             },
                                    ImageIndex = 5,
                                    IsNameEditable = true,
                                    IsDeleteable = true,
                                    SupportsExportImport = false,
                                };

                                items.Add(signalItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the items for UART.
        /// </summary>
        /// <param name="config">The UART config.</param>
        /// <param name="items">The items container.</param>
        private static void CreateItemsUart(UartConfig config, ICollection<TreeListItem> items)
        {
            // UART, like LVDS and RS485, creates only a root and one node per channel.
            if (config.Channels.Any())
            {
                var root = new TreeListItem(null, LocalizedStrings.UartChannelRootNodeName, config)
                {
                    ImageIndex = 0,
                    IsDeleteable = true,
                };

                items.Add(root);

                foreach (SensorChannelBase channelBase in config.Channels)
                {
                    // The postfix is looked up per channel, so two UART channels mapped to
                    // different hardware channels get different suffixes.
                    var channelPostfix = GetChannelDisplayNamePostfix(channelBase);
                    var channelItem = new TreeListItem(root, channelBase.Name + channelPostfix, channelBase)
                    {
                        DisplayNamePostfix = channelPostfix,
                        AllowedDragTargets = new List<Type>
                                                 {
                                                     typeof(UartChannelConfig),
                                                     typeof(UartConfig),
                                                 },
                        ImageIndex = 1,
                        IsNameEditable = true,
                        IsDeleteable = true,
                    };

                    items.Add(channelItem);
                }
            }
        }

        /// <summary>
        /// Gets the channel display name postfix.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The channel display name postfix.</returns>
        private static string GetChannelDisplayNamePostfix(SensorChannelBase channel)
        {
            // The lookup runs on the hardware of the channel's grandparent, reached through
            // channel.Parent.Parent. It runs before the id check, so it is also called when
            // HardwareChannelId is -1.
            HardwareChannel hwChannel = channel.Parent.Parent.Hardware.GetChannelById(channel.HardwareChannelId);
            // Both conditions must hold for a suffix. An id of -1 yields no suffix even if
            // GetChannelById returns a channel for it, and an id with no matching hardware channel
            // also yields none.
            if (hwChannel != null && channel.HardwareChannelId != -1)
            {
                // The hardware display name is put into the localized format string with invariant
                // culture. Whatever text surrounds the placeholder in that resource ends up
                // between the channel name and the hardware name.
                return string.Format(
                    CultureInfo.InvariantCulture, LocalizedStrings.ChannelDisplayNamePostfix, hwChannel.DisplayName);
            }

            // An empty postfix leaves the shown name equal to channel.Name, and DisplayNamePostfix
            // is then the empty string too.
            return string.Empty;
        }

        /// <summary>
        /// Gets the frame display name postfix.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <returns>The frame display name postfix.</returns>
        private static string GetFrameDisplayNamePostfix(SpiFrameConfig frame)
        {
            // Only the frame's parent's operation mode decides this. In Simple mode no decoder
            // value is shown at all, whatever MappedDecoderValue holds.
            if (frame.Parent.OperationMode == SpiOperationModes.Simple)
            {
                return string.Empty;
            }

            // "X2" writes the value in uppercase hex with at least two digits. So 5 becomes "
            // (0x05)", 10 becomes " (0x0A)" and 300 becomes " (0x12C)", because the width is a
            // minimum and longer values are not cut.
            return " (0x" + frame.MappedDecoderValue.ToString("X2", CultureInfo.InvariantCulture) + ")";
        }
    }
}
