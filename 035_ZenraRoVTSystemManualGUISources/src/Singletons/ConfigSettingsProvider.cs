/*
 * Holds the rack-order flag and mirrors it into the current IVTSConfig's ManualGUIConfig.
 * UpdateVtsConfig loads the flag quietly, while the FlipRackOrder setter writes it back, notifies
 * subscribers and marks the configuration dirty.
 */
using System;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    public sealed class ConfigSettingsProvider : SingletonBase<ConfigSettingsProvider>
    {
        #region FlipRackOrder

        private bool mFlipRackOrder;
        private IVTSConfig mVtsConfig;

        public event EventHandler OnFlipRackOrderChanged;

        public bool FlipRackOrder
        {
            get { return mFlipRackOrder; }
            // Runs on every assignment, even with an unchanged value, so each set raises the event
            // and dirties the configuration.
            set
            {
                mFlipRackOrder = value;
                if (mVtsConfig != null)
                    mVtsConfig.ManualGUIConfig.FlipRackOrder = value;

                if (OnFlipRackOrderChanged != null)
                    OnFlipRackOrderChanged(this, new EventArgs());
                Singletons.ConfigStateProvider.Instance.MakeConfigDirty();
            }
        }
        #endregion FlipRackOrder

        /// <summary>
        /// Hide the public constructor.
        /// </summary>
        private ConfigSettingsProvider()
        {
        }

        public void Dispose()
        {
            OnFlipRackOrderChanged = null;
        }

        public void UpdateVtsConfig(IVTSConfig vtsConfig)
        {
            mVtsConfig = vtsConfig;
            // A null config resets the flag to false, and no event fires here.
            mFlipRackOrder = mVtsConfig != null && mVtsConfig.ManualGUIConfig.FlipRackOrder;
        }
    }
}
