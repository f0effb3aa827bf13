/*
 * Chooses and initializes the sidebar property views for a selected channel or module. Both public
 * creation methods copy the selected item's data and the shared services (list view controller,
 * sysvar provider, VTS interface, channel state service and code generation manager) into one
 * PropertyViewConfig. They then switch on the channel or module type to pick a type-specific view.
 * For some types the choice also depends on the parent module's application board, on whether user
 * values are present, or on the channel index. Types without a dedicated view fall back to an
 * EmptyChannelPropertyView, and piggy channels also consult the sensor database singleton.
 */
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews;
using ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.ApplicationBoards.VT7820;
using ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels;
using ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Modules;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Factories
{
    internal class PropertyViewFactory
    {
        /// <summary>
        /// Uses the parameterless constructor, the same view both switch defaults below return for
        /// unhandled types.
        /// </summary>
        public static PropertyView CreateEmptyPropertyView()
        {
            return new EmptyChannelPropertyView();
        }

        /// <summary>
        /// Creates a PropertyView (usually PhysChannel specific view) for the given channel info
        /// and initializes it with the given params.
        /// </summary>
        /// <param name="channelInfo">The channel info.</param>
        /// <param name="lvController">The listview controller.</param>
        /// <param name="svProvider">The sysvar access and manager.</param>
        /// <param name="vtsInterface">The VTS interface.</param>
        /// <param name="channelIndex">The channel count of the module which belongs to the given channel info.</param>
        /// <param name="hasFpgaSupport">Extended user value support.</param>
        public static PropertyView CreateVTSChannelPropertyView(VTChannelInfo channelInfo,
            MGUIListViewController lvController, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface,
            int channelIndex, bool hasFpgaSupport, IChannelStateManager channelStateService, CodeGenManager codeGenManager)
        {
            // One config object carries everything the specialised views need. HardwareVariant,
            // ParentModuleName and ModuleInfo are read from channelInfo.ParentModule, so that must
            // be set for any channel passed here. ChannelIndex is taken from channelInfo.Index,
            // which is the value the VT6306 branch below tests.
            PropertyViewConfig config = new PropertyViewConfig
            {
                ChannelName = channelInfo.Name,
                ChannelIndex = channelInfo.Index,
                FPGAValues = channelInfo.UserValues,
                HardwareVariant = channelInfo.ParentModule.HardwareVariant,
                HasFPGASupport = hasFpgaSupport,
                ListviewController = lvController,
                ParentModuleName = channelInfo.ParentModule.Name,
                SysvarProvider = svProvider,
                VtsInterface = vtsInterface,
                Values = channelInfo.Values,
                ChannelStateService = channelStateService,
                ModuleInfo = channelInfo.ParentModule,
                CodeGenManager = codeGenManager
            };

            // Each case returns directly, so nothing runs after a view is built. Several channel
            // types share one view through stacked case labels.
            switch (channelInfo.Type)
            {
                case ChannelType.VT1004Channel:
                    return new VT1004ChannelPropertyView(config);

                case ChannelType.VT2004Channel:
                // The poti variant of the VT2004 channel uses the same view as the plain VT2004
                // channel.
                case ChannelType.VT2004PotiChannel:
                    return new VT2004ChannelPropertyView(config);

                case ChannelType.VT2516Channel:
                    return new VT2516ChannelPropertyView(config);

                case ChannelType.VT2816Channel:
                    return new VT2816ChannelPropertyView(config);

                case ChannelType.VT2820Channel:
                    // VT2820 channels get only the empty view, built from the name, the interface
                    // and the channel state service.
                    return new EmptyChannelPropertyView(channelInfo.Name, vtsInterface, channelStateService);

                case ChannelType.VT2848Channel:
                    return new VT2848ChannelPropertyView(config);

                case ChannelType.VT2710ChannelDio:
                    return new VT2710DioChannelPropertyView(config);

                case ChannelType.VT2710ChannelRs485:
                    return new VT2710Rs485ChannelPropertyView(config);

                case ChannelType.VT2710ChannelPiggy:
                    // Piggy channels need a lookup in the sensor configuration, so the choice is
                    // delegated to CreateVTSPiggyPropertyView with the prepared config.
                    return CreateVTSPiggyPropertyView(config);

                case ChannelType.VT2710ChannelLvds:
                case ChannelType.VT2710ChannelUart:
                case ChannelType.VT2710ChannelI2C:
                case ChannelType.VT2710ChannelSpi:
                    // These four VT2710 bus channel types all show the generic user-value view,
                    // built from the same config.
                    return new UserValuePropertyView(config, 0, false);

                case ChannelType.VT2832Channel:
                    return new VT2832ChannelPropertyView(config);

                case ChannelType.VT6104Channel:
                    // The VT6104 and VT6204 empty views receive null in place of the channel state
                    // service, unlike the other empty views in this method.
                    return new EmptyChannelPropertyView(channelInfo.Name, vtsInterface, null);

                case ChannelType.VT6204Channel:
                    return new EmptyChannelPropertyView(channelInfo.Name, vtsInterface, null);

                case ChannelType.VT7001Output:
                    return new VT7001OutputPropertyView(config);

                case ChannelType.VT7001Sup1:
                case ChannelType.VT7001Sup2:
                case ChannelType.VT7001SupInt:
                    return new VT7001SupplyPropertyView(config);

                case ChannelType.VT7900Channel:
                {
                    // For VT7900 channels the parent module's application board decides. A VT7820
                    // board gets its dedicated channel view; otherwise the choice depends on
                    // whether the channel carries user values.
                    switch (channelInfo.ParentModule.ApplicationBoard)
                    {
                        case ApplicationBoardType.VT7820:
                            return new AppBoardPropertyViewVT7820Channel(config);

                        default:
                            // A channel with no user values has nothing for the user-value view to
                            // show, so it gets the empty view instead. UserValues must be non-null
                            // here, because Count is read directly.
                            if (channelInfo.UserValues.Count > 0)
                            {
                                return new UserValuePropertyView(config, 0, false);
                            }
                            else
                            {
                                return new EmptyChannelPropertyView(channelInfo.Name, vtsInterface, channelStateService);
                            }
                    }
                }

                case ChannelType.VT6306Channel:
                    // Only the first three VT6306 channels, with indices 0, 1 and 2, get the
                    // specific view. Index 3 or higher shows the empty view with name, interface
                    // and channel state service.
                    if (config.ChannelIndex < 3)
                    {
                        return new VT6306ChannelPropertyView(config);
                    }
                    else
                    {
                        return new EmptyChannelPropertyView(channelInfo.Name, vtsInterface, channelStateService);
                    }

                default:
                    // Unhandled channel types get a parameterless empty view, without a name,
                    // interface or channel state service.
                    return new EmptyChannelPropertyView();
            }
        }

        /// <summary>
        /// Creates a PropertyView (usually PhysChannel specific view) for the given module info
        /// and initializes it with the given params.
        /// </summary>
        /// <param name="moduleInfo">The module info.</param>
        /// <param name="lvController">The listview controller.</param>
        /// <param name="svProvider">The sysvar access and manager.</param>
        /// <param name="vtsInterface">The VTS interface.</param>
        public static PropertyView CreateVTSModulePropertyView(VTModuleInfo moduleInfo,
            MGUIListViewController lvController, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface, IChannelStateManager channelStateService, CodeGenManager codeGenManager)
        {
            // Module views reuse the channel config shape. The module's own name fills both
            // ChannelName and ParentModuleName, and its values and user values fill the value
            // fields.
            PropertyViewConfig config = new PropertyViewConfig
            {
                ChannelName = moduleInfo.Name,
                ChannelIndex = 0, // irrelevant for a module
                FPGAValues = moduleInfo.UserValues,
                HardwareVariant = moduleInfo.HardwareVariant,
                HasFPGASupport = false, // always false for a module
                ListviewController = lvController,
                ParentModuleName = moduleInfo.Name,
                SysvarProvider = svProvider,
                VtsInterface = vtsInterface,
                Values = moduleInfo.Values,
                ChannelStateService = channelStateService,
                ModuleInfo = moduleInfo,
                CodeGenManager = codeGenManager
            };


            // The dispatch mirrors the channel method: each case returns directly. Types not
            // listed, such as the custom module type, fall to the empty default.
            switch (moduleInfo.Type)
            {
                case ModuleType.VT1004:
                    return new VT1004ModulePropertyView(config);

                // These six module types share one rule. A VT7820 application board gets the
                // dedicated module view; otherwise a non-empty UserValues selects the generic
                // user-value view and an empty one selects the empty view.
                case ModuleType.VT2004:
                case ModuleType.VT2816:
                case ModuleType.VT2820:
                case ModuleType.VT6104:
                case ModuleType.VT6306:
                case ModuleType.VT7900:
                {
                    switch (moduleInfo.ApplicationBoard)
                    {
                        case ApplicationBoardType.VT7820:
                            return new AppBoardPropertyViewVT7820Module(config);

                        default:
                            if (moduleInfo.UserValues.Count > 0)
                            {
                                return new UserValuePropertyView(config, 0, false);
                            }
                            else
                            {
                                return new EmptyChannelPropertyView(moduleInfo.Name, vtsInterface, channelStateService);
                            }
                    }
                }

                case ModuleType.VT2516:
                    return new VT2516ModulePropertyView(config);

                case ModuleType.VT2710:
                    // VT2710 modules always use the generic user-value view, even when the module
                    // has no user values.
                    return new UserValuePropertyView(config, 0, false);

                case ModuleType.VT7001:
                    return new VT7001ModulePropertyView(config);

                case ModuleType.VT2848:
                    return new VT2848ModulePropertyView(config);

                case ModuleType.VT2832:
                    return new VT2832ModulePropertyView(config);

                default:
                    return new EmptyChannelPropertyView();
            }
        }

        /// <summary>
        /// Picks the view for a VT2710 piggy channel by searching the shared sensor configuration
        /// for a channel whose assigned hardware channel name equals config.ChannelName. The match
        /// uses exact string equality, so any difference in spelling or case means no match.
        /// </summary>
        private static PropertyView CreateVTSPiggyPropertyView(PropertyViewConfig config)
        {
            // check if piggy channel is assigned to a channel of the sensor configuration
            if (SensorDatabase.Instance.SensorConfig.Channels.Any(channel => channel.AssignnedHwChannelName == config.ChannelName))
            {
                // At least one sensor channel is mapped to this piggy channel, so the sensor-aware
                // piggy view is shown.
                return new VT2710PiggyChannelPropertyView(config);
            }

            // With no mapping, which includes an empty sensor channel list, the piggy channel is
            // shown like the other VT2710 bus channels.
            return new UserValuePropertyView(config, 0, false);
        }
    }
}
