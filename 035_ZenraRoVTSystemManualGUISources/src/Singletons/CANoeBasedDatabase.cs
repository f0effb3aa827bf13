/*
 * Holds the VT system model built from a VTS configuration and answers name lookups against it.
 * UpdateDatabase rebuilds the model through ReadVtsConfig and then raises OnDatabaseChanged.
 * Modules whose description yields an unknown type are left out. Each channel gets its type from
 * the module type and its position, takes its values and constraints from the parse helper, and is
 * linked back to its module. GetInfoObjectByName checks the root name, then the modules and their
 * channels, and finally the rack database.
 */
using System;
using System.Linq;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    /// <summary>
    /// The constructor is private, so instances come only through SingletonBase.
    /// </summary>
    public sealed class CANoeBasedDatabase : SingletonBase<CANoeBasedDatabase>, IDatabase
    {
        #region Events

        public event EventHandler OnDatabaseChanged;

        #endregion

        #region Members

        private readonly VtcfgParseHelper mParseHelper;

        /// <summary>
        /// Null until the first read of a non-null config, and null again after Dispose. While it
        /// is null, GetInfoObjectByName returns null.
        /// </summary>
        private VTSystemInfo mSystemInfo;

        #endregion

        #region Methods

        private CANoeBasedDatabase()
        {
            this.mParseHelper = new VtcfgParseHelper();
        }

        /// <summary>
        /// A null config returns early and leaves the previous model in place.
        /// </summary>
        private void ReadVtsConfig(IVTSConfig newVtsConfig, ISysvarProvider sysvarProvider)
        {
            if (newVtsConfig == null)
            {
                return;
            }

            System.Collections.Generic.List<VTModuleInfo> modules =
                new System.Collections.Generic.List<VTModuleInfo>();
            for (uint i = 0; i < newVtsConfig.ModuleConfig.ModuleList.Count; i++)
            {
                string name = newVtsConfig.ModuleConfig.ModuleList[(int)i].CommonChannel.Name;
                System.Collections.Generic.List<IChannel> channels = newVtsConfig.ModuleConfig.ModuleList[(int)i].Channels;
                IChannel commonChannel = newVtsConfig.ModuleConfig.ModuleList[(int)i].CommonChannel;

                bool hasUserTab = newVtsConfig.ModuleConfig.ModuleList[(int)i].HasUserFPGA;
                int variant = newVtsConfig.ModuleConfig.ModuleList[(int)i].HardwareVariant;

                string description = newVtsConfig.ModuleConfig.ModuleList[(int)i].CommonChannel.Description;
                ModuleType type = DBUtilities.GetModuleTypeFromDescription(description);

                bool isOffline = newVtsConfig.ModuleConfig.ModuleList[(int)i].IsOffline;

                if (type != ModuleType.Unknown)
                {
                    System.Collections.Generic.List<VTChannelInfo> chList = new System.Collections.Generic.List<VTChannelInfo>();
                    // Counts channels from zero in list order. The position selects the channel
                    // type, so reordering channels changes their types.
                    int index = 0;
                    foreach (IChannel ch in channels)
                    {
                        string chName = ch.Name;
                        ChannelType chType = this.mParseHelper.GetChannelTypeFromIndex(type, index);
                        VTChannelInfo chInfo = new VTChannelInfo(chName, chType, index, ch, ch.Comment);
                        this.mParseHelper.InitChannelValues(chInfo, ch.Values, ch.WriteValues, sysvarProvider);
                        this.mParseHelper.InitConstraints(chInfo, ch.Constrainables, ch.Constraints);
                        chList.Add(chInfo);
                        index++;
                    }

                    VTModuleInfo mdInfo = new VTModuleInfo(name, type, chList,
                                                           newVtsConfig.ModuleConfig.ModuleList[(int)i].CommonChannel,
                                                           newVtsConfig.ModuleConfig.ModuleList[(int)i].CommonChannel.Comment, isOffline,
                                                           hasUserTab)
                    { HardwareVariant = variant };

                    // The channels are built before their module exists, so the back-link to the
                    // module is filled in here.
                    foreach (VTChannelInfo chInfo in mdInfo.Channels)
                    {
                        chInfo.ParentModule = mdInfo;
                    }

                    this.mParseHelper.InitModuleValues(mdInfo, commonChannel.Values, commonChannel.WriteValues, sysvarProvider);
                    this.mParseHelper.InitConstraints(mdInfo, newVtsConfig.ModuleConfig.ModuleList[(int)i].CommonChannel.Constrainables,
                        newVtsConfig.ModuleConfig.ModuleList[(int)i].CommonChannel.Constraints);
                    // The module's flag is only ever set here, never cleared, and only when at
                    // least one channel has user values.
                    if (chList.Any(c => c.HasUserValues))
                    {
                        mdInfo.HasUserValues = true;
                    }

                    mdInfo.ApplicationBoard = DBUtilities.GetApplicationBoardTypeFromDescription(description);

                    modules.Add(mdInfo);
                }
            }

            // The model is replaced as a whole, so code still holding the old object keeps seeing
            // the previous model.
            this.mSystemInfo = new VTSystemInfo(modules);
        }

        public VTSystemInfo GetVTSystemInfo()
        {
            return this.mSystemInfo;
        }

        /// <summary>
        /// Returns null when there is no model or the name is empty. Modules are searched in order,
        /// and each module's name is tested before its channels, so the first match wins when names
        /// repeat. Names that match nothing are passed to the rack database.
        /// </summary>
        public IVTInfo GetInfoObjectByName(string name)
        {
            if (this.mSystemInfo == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            if (name == FixStrings.VTSRootNode)
            {
                return this.mSystemInfo;
            }

            foreach (VTModuleInfo mod in this.mSystemInfo.Modules)
            {
                if (mod.Name == name)
                {
                    return mod;
                }

                foreach (VTChannelInfo ch in mod.Channels)
                {
                    if (ch.Name == name)
                    {
                        return ch;
                    }
                }
            }

            return SingletonBase<RackDatabase>.Instance.RackInfo.GetRackInfoByName(name);
        }

        /// <summary>
        /// The event fires even when a null config left the model unchanged.
        /// </summary>
        public void UpdateDatabase(IVTSConfig newVtsConfig, ISysvarProvider sysvarProvider)
        {
            this.ReadVtsConfig(newVtsConfig, sysvarProvider);
            this.FireChangedEvent();
        }

        public void FireChangedEvent()
        {
            this.OnDatabaseChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Only drops the model; subscribers to OnDatabaseChanged stay attached.
        /// </summary>
        public void Dispose()
        {
            this.mSystemInfo = null;
        }
        #endregion
    }
}
