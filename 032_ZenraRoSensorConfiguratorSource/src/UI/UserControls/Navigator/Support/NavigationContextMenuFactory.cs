/*
 * Builds the WinForms context menus for the navigator tree. CreateGeneralMenu covers the
 * configuration as a whole: add-channel entries gated by license flags, add from preset, XML
 * import and export, and disable-all. CreateSpecificMenu covers a selection of tree items and
 * fills fixed groups in order: copy/paste, add, import/export, then disable/remove. The first
 * three helpers report whether they added entries, so a separator can follow them, and a trailing
 * separator is trimmed at the end. Click handlers capture the service and selection at build time
 * and delegate to INavigatorService, calling its notification methods after creating, disabling or
 * removing items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Items;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support
{
    internal class NavigationContextMenuFactory
    {
        /// <summary>
        /// Each channel type entry is added only when the LicenseManager singleton reports that
        /// type available. The flags are read once while the menu is built, so a license change
        /// shows only in a menu built afterwards.
        /// </summary>
        public static ContextMenuStrip CreateGeneralMenu(INavigatorService service)
        {
            var menu = new ContextMenuStrip();
            if (SingletonBase<LicenseManager>.Instance.IsPsi5Available)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddPsi5Channel, (sender, args) => service.AddChannel(SensorTypes.Psi5));
            }
            if (SingletonBase<LicenseManager>.Instance.IsSentAvailable)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddSentChannel, (sender, args) => service.AddChannel(SensorTypes.Sent));
            }
            if (SingletonBase<LicenseManager>.Instance.IsI2CAvailable)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddI2CChannel, (sender, args) => service.AddChannel(SensorTypes.I2C));
            }
            if (SingletonBase<LicenseManager>.Instance.IsSpiAvailable)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddSpiChannel, (sender, args) => service.AddChannel(SensorTypes.Spi));
            }
            if (SingletonBase<LicenseManager>.Instance.IsUartAvailable)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddUartChannel, (sender, args) => service.AddChannel(SensorTypes.Uart));
            }
            if (SingletonBase<LicenseManager>.Instance.IsLvdsAvailable)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddLvdsChannel, (sender, args) => service.AddChannel(SensorTypes.Lvds));
            }
            if (SingletonBase<LicenseManager>.Instance.IsRs485Available)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddRs485Channel, (sender, args) => service.AddChannel(SensorTypes.Rs485));
            }

            CreateSeparator(menu);
            CreateMenuItem(menu, ContextMenuStrings.AddChannelFromPreset, (sender, args) => service.AddChannelFromPresetRequested());
            CreateSeparator(menu);
            // Import is always enabled. Export stays visible but is disabled when the
            // configuration has no channels. The handlers read service.Configuration again at
            // click time, while the enabled state was fixed at build time.
            CreateMenuItem(menu, ContextMenuStrings.ImportConfigFromXml, TreeListIcons.Import,
                (sender, args) => service.HandleXmlItemImportRequest(service.Configuration));
            CreateMenuItem(menu, ContextMenuStrings.ExportConfigToXml, TreeListIcons.Export,
                (sender, args) => service.HandleXmlExportRequest(service.Configuration), service.Configuration.HasChannels());
            // Disable All and its separator are added only when at least one channel is currently
            // enabled.
            if (service.Configuration.HasEnabledChannels())
            {
                CreateSeparator(menu);
                CreateMenuItem(menu, ContextMenuStrings.DisableAll, (sender, args) => service.DisableAllChannels());
            }

            return menu;
        }

        /// <summary>
        /// configItems keeps the selection order of contextItems. That order matters because Paste
        /// targets the last element.
        /// </summary>
        public static ContextMenuStrip CreateSpecificMenu(List<TreeListItem> contextItems, INavigatorService service)
        {
            var configItems = contextItems.Select(c => c.ConfigItem).ToList();
            var menu = new ContextMenuStrip();

            // The flag is true when the group just filled added entries. In that case a separator
            // is appended and the flag reset, so an empty group leaves no separator behind.
            // Example: copy/paste shown and add group empty gives Copy, Paste, separator, with no
            // second separator.
            var lastItemWasAlreadySeparator = false;
            lastItemWasAlreadySeparator |= PopulateMenuCopyPaste(menu, configItems, service);
            if (lastItemWasAlreadySeparator)
            {
                CreateSeparator(menu);
                lastItemWasAlreadySeparator = false;
            }

            lastItemWasAlreadySeparator |= PopulateMenuAdd(menu, configItems, service);
            if (lastItemWasAlreadySeparator)
            {
                CreateSeparator(menu);
                lastItemWasAlreadySeparator = false;
            }

            // The flag is not reset here because it is not read again.
            lastItemWasAlreadySeparator |= PopulateMenuImportExport(menu, contextItems, service);
            if (lastItemWasAlreadySeparator)
            {
                CreateSeparator(menu);
            }

            // The remove group comes last, so its return value is not needed to place a separator.
            PopulateMenuRemove(menu, contextItems, service);

            // If the remove group added nothing, the menu can end with the separator from an
            // earlier group. Separators are never added back to back, so removing one item is
            // enough. Example: Copy, Paste, separator becomes Copy, Paste.
            if ((menu.Items.Count > 0) && (menu.Items[menu.Items.Count - 1] is ToolStripSeparator))
            {
                menu.Items.RemoveAt(menu.Items.Count - 1);
            }

            return menu;
        }

        /// <summary>
        /// In C#, adding a null handler to Click does nothing, so the default leaves the entry
        /// inert. Passing enabled false shows a greyed entry rather than hiding it.
        /// </summary>
        private static void CreateMenuItem(ToolStrip menu, string text, EventHandler handler = null, bool enabled = true)
        {
            var menuItem = new ToolStripMenuItem(text)
            {
                Enabled = enabled
            };
            menuItem.Click += handler;
            menu.Items.Add(menuItem);
        }

        /// <summary>
        /// Same as the overload above, plus an image taken from NavigationIconFactory for the given
        /// icon.
        /// </summary>
        private static void CreateMenuItem(ToolStrip menu, string text, TreeListIcons icon, EventHandler handler = null,
            bool enabled = true)
        {
            var menuItem = new ToolStripMenuItem(text)
            {
                Image = NavigationIconFactory.GetIcon(icon),
                Enabled = enabled
            };
            menuItem.Click += handler;
            menu.Items.Add(menuItem);
        }

        private static void CreateSeparator(ToolStrip menu)
        {
            menu.Items.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// Each entry is offered only when every selected item qualifies, checked with All. Its
        /// handler then acts on every selected item, so one click adds one new child per selected
        /// parent. On an empty list, All returns true for every check.
        /// </summary>
        private static bool PopulateMenuAdd(ContextMenuStrip menu, List<ConfigItem> configItems, INavigatorService service)
        {
            // Each selected holder adds a channel of its own SensorType, so two selected holders
            // of the same type add two channels.
            var allChannels = configItems.All(ci => ci is SensorChannelHolderBase);
            if (allChannels)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddChannel, TreeListIcons.Add, (sender, args) =>
                {
                    foreach (var sci in configItems)
                    {
                        var sh = sci as SensorChannelHolderBase;
                        if (sh != null)
                        {
                            service.AddChannel(sh.SensorType);
                        }
                    }
                });
            }

            var allSignalHolders = configItems.All(ci => ci is ISignalHolder);
            if (allSignalHolders)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddSignal, TreeListIcons.AddSignal, (sender, args) =>
                {
                    foreach (var sci in configItems)
                    {
                        var holder = sci as ISignalHolder;
                        if (holder != null)
                        {
                            // The new item returned by the holder is passed to the service so the
                            // navigator can show it.
                            var item = holder.AddSignalUntyped();
                            service.HandleItemWasAddedInNavigator(item);
                        }
                    }
                });
            }

            // Each Psi5 config must also allow another time slot. A single config that refuses
            // hides the entry for the whole selection.
            var allPsi5 = configItems.All(ci => ci is Psi5SensorConfig && (ci as Psi5SensorConfig).CanAddTimeSlot());
            if (allPsi5)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddTimeSlot, TreeListIcons.AddTimeSlot, (sender, args) =>
                {
                    foreach (var sci in configItems)
                    {
                        var psi5Config = sci as Psi5SensorConfig;
                        if (psi5Config != null)
                        {
                            var timeslot = psi5Config.AddTimeSlot();
                            service.HandleItemWasAddedInNavigator(timeslot);
                        }
                    }
                });
            }

            // CanAddSlave must hold for every holder, as with the time slot check above.
            var allSensorHolders = configItems.All(ci => ci is ISensorHolder && (ci as ISensorHolder).CanAddSlave());
            if (allSensorHolders)
            {
                // This only picks the caption. AddSlave is used when every item is an SPI or I2C
                // channel or master config, otherwise AddSensor. The handler is the same either
                // way.
                var allMasters = configItems.All(ci => ci is SpiChannelConfig || ci is SpiMasterConfig || ci is I2CChannelConfig || ci is I2CMasterConfig);

                var menuCaption = allMasters ? ContextMenuStrings.AddSlave : ContextMenuStrings.AddSensor;
                CreateMenuItem(menu, menuCaption, TreeListIcons.AddSensor, (sender, args) =>
                {
                    foreach (var sci in configItems)
                    {
                        var holder = sci as ISensorHolder;
                        if (holder != null)
                        {
                            // AddSensorWithSubitems returns the created item, which is reported to
                            // the navigator like the other additions.
                            var item = holder.AddSensorWithSubitems();
                            service.HandleItemWasAddedInNavigator(item);
                        }
                    }
                });
            }

            // The entry is offered only when every item is an SpiSlaveConfig that can still take a
            // frame.
            var allSpiSlaves = configItems.All(ci => ci is SpiSlaveConfig && (ci as SpiSlaveConfig).CanAddFrame());
            if (allSpiSlaves)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddFrame, TreeListIcons.AddFrame, (sender, args) =>
                {
                    foreach (var sci in configItems)
                    {
                        var slave = sci as SpiSlaveConfig;
                        if (slave != null)
                        {
                            var spiFrame = slave.AddFrame();
                            service.HandleItemWasAddedInNavigator(spiFrame);
                        }
                    }
                });
            }

            // This one condition gates three entries: read, write and combined frame. Each calls
            // AddFrame with a different argument pair, adds one signal to the member list that
            // matches the entry (both lists for combined), and only then reports the frame.
            var allI2CSlaves = configItems.All(ci => ci is I2CSlaveConfig && (ci as I2CSlaveConfig).CanAddFrame());
            if (allI2CSlaves)
            {
                CreateMenuItem(menu, ContextMenuStrings.AddReadFrame, TreeListIcons.AddFrame, (sender, args) =>
                {
                    foreach (var sci in configItems)
                    {
                        var slave = sci as I2CSlaveConfig;
                        if (slave != null)
                        {
                            var i2CFrame = slave.AddFrame(0, 1);
                            i2CFrame.ReadFrameMembers.AddSignal();
                            service.HandleItemWasAddedInNavigator(i2CFrame);
                        }
                    }
                });
                CreateMenuItem(menu, ContextMenuStrings.AddWriteFrame, TreeListIcons.AddFrame, (sender, args) =>
                {
                    foreach (var sci in configItems)
                    {
                        var slave = sci as I2CSlaveConfig;
                        if (slave != null)
                        {
                            var i2CFrame = slave.AddFrame(1, 0);
                            i2CFrame.WriteFrameMembers.AddSignal();
                            service.HandleItemWasAddedInNavigator(i2CFrame);
                        }
                    }
                });
                CreateMenuItem(menu, ContextMenuStrings.AddCombinedFrame, TreeListIcons.AddFrame, (sender, args) =>
                {
                    foreach (var sci in configItems)
                    {
                        var slave = sci as I2CSlaveConfig;
                        if (slave != null)
                        {
                            var i2CFrame = slave.AddFrame(1, 1);
                            i2CFrame.ReadFrameMembers.AddSignal();
                            i2CFrame.WriteFrameMembers.AddSignal();
                            service.HandleItemWasAddedInNavigator(i2CFrame);
                        }
                    }
                });
            }

            // True exactly when at least one entry above was added, which tells the caller to
            // append a separator.
            return allChannels || allSignalHolders || allPsi5 || allSensorHolders || allSpiSlaves || allI2CSlaves;
        }

        /// <summary>
        /// CanCopy is a static check on the selection. CanPaste asks the SensorClipboard singleton,
        /// so it depends on what was copied earlier. When either holds, both entries appear and the
        /// unavailable one is disabled.
        /// </summary>
        private static bool PopulateMenuCopyPaste(ContextMenuStrip menu, List<ConfigItem> configItems, INavigatorService service)
        {
            var canCopy = SensorClipboard.CanCopy(configItems);
            var canPaste = SingletonBase<SensorClipboard>.Instance.CanPaste(configItems);

            var showMenu = canCopy || canPaste;
            if (showMenu)
            {
                CreateMenuItem(menu, ContextMenuStrings.Copy, TreeListIcons.Copy,
                    (sender, args) => service.CopyItems(configItems), canCopy);
                // Paste targets only the last selected item, wrapped in a one-element list,
                // whatever the size of the selection.
                CreateMenuItem(menu, ContextMenuStrings.Paste, TreeListIcons.Paste,
                    (sender, args) => service.PasteItemsAt(new List<ConfigItem>{configItems.Last()}), canPaste);
            }

            return showMenu;
        }

        private static bool PopulateMenuImportExport(ContextMenuStrip menu, List<TreeListItem> contextItems, INavigatorService service)
        {
            // Both flags use the same test: exactly one selected item that supports export and
            // import. So the two entries appear together, both enabled, or not at all, and
            // contextItems[0] in the handlers is always that single item.
            var canMenuExport = contextItems.Count == 1 && contextItems[0].SupportsExportImport;
            var canMenuImport = contextItems.Count == 1 && contextItems[0].SupportsExportImport;

            var showMenu = canMenuExport || canMenuImport;
            if (showMenu)
            {
                CreateMenuItem(menu, ContextMenuStrings.ExportItemToXml, TreeListIcons.Export,
                    (sender, args) => service.HandleXmlExportRequest(contextItems[0].ConfigItem), canMenuExport);
                CreateMenuItem(menu, ContextMenuStrings.ImportItemFromXml, TreeListIcons.Import,
                    (sender, args) => service.HandleXmlItemImportRequest(contextItems[0].ConfigItem), canMenuImport);
            }

            return showMenu;
        }

        /// <summary>
        /// onlySensorChannelBase stays true only while every selected item is a SensorChannelBase.
        /// onlyHardwareChannels becomes true as soon as any of them has a non-negative
        /// HardwareChannelId. Disable is offered only when both hold.
        /// </summary>
        private static bool PopulateMenuRemove(ContextMenuStrip menu, List<TreeListItem> contextItems, INavigatorService service)
        {
            var onlySensorChannelBase = true;
            var onlyHardwareChannels = false;
            foreach (var item in contextItems)
            {
                if (item.ConfigItem is SensorChannelBase)
                {
                    if ((item.ConfigItem as SensorChannelBase).HardwareChannelId >= 0)
                    {
                        onlyHardwareChannels = true;
                    }
                }
                else
                {
                    onlySensorChannelBase = false;
                }
            }
            if (onlySensorChannelBase)
            {
                if (onlyHardwareChannels)
                {
                    // The handler disables every selected channel, including those with a negative
                    // HardwareChannelId, then sends one notification. Example: channels with ids 3
                    // and -1 are both disabled.
                    CreateMenuItem(menu, ContextMenuStrings.Disable, (sender, args) =>
                    {
                        foreach (var item in contextItems)
                        {
                            if (item.ConfigItem is SensorChannelBase)
                            {
                                (item.ConfigItem as SensorChannelBase).Disable();
                            }
                        }
                        service.HandleItemWasDisabledInNavigator();
                    });
                }
            }

            // The entry appears if any selected item is deleteable. The handler then passes every
            // deleteable selected item to RemoveItem, with one notification at the end.
            var showDeleteMenu = contextItems.Any(i => i.IsDeleteable);
            if (showDeleteMenu)
            {
                CreateMenuItem(menu, ContextMenuStrings.Remove, TreeListIcons.Remove, (sender, args) =>
                {
                    foreach (var item in contextItems.Where(i => i.IsDeleteable))
                    {
                        service.Configuration.RemoveItem(item.ConfigItem);
                    }
                    service.HandleItemWasRemovedInNavigator();
                });
            }

            // Only the Remove entry is reflected here, so a menu holding just Disable still
            // returns false.
            return showDeleteMenu;
        }
    }
}
