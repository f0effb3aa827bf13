/*
 * Holds the filter block's view and filter settings and pushes the filter ones to the component's
 * hook. The FilterMode setter updates the hook's BlockUnconfigured flag, raises
 * OnFilterSettingsChanged and marks the application configuration modified through
 * SetConfigurationDirty. FilterMode, FilterEnabled and HookActivated dereference mComponent, so
 * SetComponent has to run before they are used; only SetConfigurationDirty checks for null.
 * Serialization stores mode, pane flag, tab index and the three view configurations. The
 * deserializing constructor starts from the Initialize defaults and lays the stored values over
 * them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using JaldaNex.Serialization;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// Persisted view and filter settings of the block: filter mode, overview pane visibility,
    /// and per-control view configurations.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class ComponentConfiguration : ISerializable
    {
        #region public Eventhandling declartions
        /// <summary>
        /// Encapsulates the <see cref="ComponentConfiguration" /> filter mode changed notification.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="mode">The new operation mode.</param>
        public delegate void FilterSettingsChanged(object sender, OperationMode mode);

        /// <summary>
        /// Indicates that the filter mode in <see cref="ComponentConfiguration" /> has been changed.
        /// </summary>
        public event FilterSettingsChanged OnFilterSettingsChanged;
        #endregion

        private bool mShowOverviewPane;
        private OperationMode mFilterMode;
        /// <summary>
        /// Written by the FilterEnabled setter; the getter reads the hook instead, so the hook's
        /// flag is what callers see.
        /// </summary>
        private bool mFilterEnabled;
        /// <summary>
        /// Index of the shown tab, persisted under the key VisibleTab.
        /// </summary>
        private int mVisibleTabIndex;
        private FilterBlockComponent mComponent;
        /// <summary>
        /// Always holds the three entries from Initialize; deserialized views replace them by their
        /// own Type.
        /// </summary>
        private Dictionary<ControlType, IControlConfiguration> mControlConfigurationMap;

        /// <summary>
        /// mComponent stays null here until SetComponent is called.
        /// </summary>
        public ComponentConfiguration()
        {
            Initialize();
        }

        public bool OverviewVisible
        {
            get { return mShowOverviewPane; }
            set
            {
                mShowOverviewPane = value;
                SetConfigurationDirty();
            }
        }

        public OperationMode FilterMode
        {
            get { return mFilterMode; }
            set
            {
                mFilterMode = value;
                // In pass-filter mode, unconfigured traffic is blocked. In every other mode it passes.
                mComponent.ApplicationInterface.Hook.BlockUnconfigured = (mFilterMode == OperationMode.PassFilter);

                // Raised after the hook is updated, so handlers already see the new blocking
                // state.
                if (OnFilterSettingsChanged != null)
                {
                    OnFilterSettingsChanged(this, mFilterMode);
                }
                // Marks the configuration modified on every set, even when the mode is unchanged.
                SetConfigurationDirty();
            }
        }

        public bool FilterEnabled
        {
            get { return mComponent.ApplicationInterface.Hook.BlockEnabled; }
            set
            {
                mFilterEnabled = value;
                mComponent.ApplicationInterface.Hook.BlockEnabled = mFilterEnabled;
            }
        }

        public bool HookActivated
        {
            get { return mComponent.ApplicationInterface.Hook.Activated; }
            set { mComponent.ApplicationInterface.Hook.Activated = value; }
        }

        public int VisibleTab
        {
            get { return mVisibleTabIndex; }
            set { mVisibleTabIndex = value; }
        }

        /// <summary>
        /// Every control type with a view configuration gets a default one, so
        /// GetControlConfiguration never misses a key.
        /// </summary>
        private void Initialize()
        {
            // Only the field is set; the hook's BlockUnconfigured is not touched until the
            // FilterMode setter runs.
            mFilterMode = OperationMode.PassFilter;
            mShowOverviewPane = true;

            mControlConfigurationMap = new Dictionary<ControlType, IControlConfiguration>();
            mControlConfigurationMap[ControlType.FrameControl] = new FrameControlConfiguration();
            mControlConfigurationMap[ControlType.PDUControl] = new PDUControlConfiguration();
            mControlConfigurationMap[ControlType.ECUControl] = new ECUControlConfiguration();
        }

        internal void SetComponent(FilterBlockComponent component)
        {
            mComponent = component;
        }

        internal IControlConfiguration GetControlConfiguration(ControlType type)
        {
            // The dictionary indexer throws KeyNotFoundException for any type other than the three
            // from Initialize.
            return mControlConfigurationMap[type];
        }

        internal void SetConfigurationDirty()
        {
            // Nothing to tell before SetComponent, for example while the object is being loaded.
            if (mComponent != null)
            {
                mComponent.ApplicationInterface.Application.Configuration.SetModified();
            }
        }

        #region ISerializable Members
        protected ComponentConfiguration(SerializationInfo info, StreamingContext context)
        {
            // Defaults first, so any view entry read as null keeps its default configuration.
            Initialize();

            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            // A negative Patch returns at once, leaving every setting at the Initialize defaults.
            if (version.Patch < 0)
            {
                return;
            }

            // Stored as an int and cast back; an int that no OperationMode member has is kept as
            // it is.
            mFilterMode = (OperationMode)(int)info.GetValue("Mode", typeof(int));
            mShowOverviewPane = (bool)info.GetValue("OverviewPane", typeof(bool));
            mVisibleTabIndex = (int)info.GetValue("VisibleTab", typeof(int));

            foreach (string key in new string[] { "FrameView", "PDUView", "ECUView" })
            {
                IControlConfiguration view = (IControlConfiguration)info.GetValue(key, typeof(IControlConfiguration));
                if (view != null)
                {
                    // The entry goes in under view.Type, not under the key it was read from.
                    mControlConfigurationMap[view.Type] = view;
                }
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Mode is written as an int, matching the int read in the deserializing constructor.
            info.AddValue("Mode", (int)mFilterMode);
            info.AddValue("OverviewPane", mShowOverviewPane);
            info.AddValue("VisibleTab", mVisibleTabIndex);

            info.AddValue("FrameView", mControlConfigurationMap[ControlType.FrameControl]);
            info.AddValue("PDUView", mControlConfigurationMap[ControlType.PDUControl]);
            info.AddValue("ECUView", mControlConfigurationMap[ControlType.ECUControl]);
        }
        #endregion
    }
}
