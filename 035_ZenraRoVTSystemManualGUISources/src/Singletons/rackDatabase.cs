/*
 * Holds the single rack information object and keeps it in step with the serialized copy inside
 * IVTSConfig. UpdateVtsConfig rebuilds the rack data from the config, also using the saved data
 * when there is any, and writes it back if it had to be repaired. StoreConfig writes the current
 * state into the config and needs UpdateVtsConfig to have been called with a non-null config
 * first.
 */
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    public sealed class RackDatabase : SingletonBase<RackDatabase>
    {
        private VTRackInfoProvider mRackInfo;
        public VTRackInfoProvider RackInfo
        {
            get { return mRackInfo; }
            set { mRackInfo = value; }
        }

        private RackDatabase()
        {
            mRackInfo = new VTRackInfoProvider();
        }

        private IVTSConfig mVtsConfig;

        public void StoreConfig()
        {
            mVtsConfig.ManualGUIConfig.SerializedConfig = mRackInfo.Serialize();
        }

        public void UpdateVtsConfig(IVTSConfig vtsConfig)
        {
            mVtsConfig = vtsConfig;
            if (mVtsConfig == null) return;
            string serializedData = vtsConfig.ManualGUIConfig.SerializedConfig;
            if (string.IsNullOrEmpty(serializedData))
            {
                mRackInfo.InitFromRealData(vtsConfig);
            }
            else
            {
                mRackInfo.InitFromSerializedDataAndRealData(serializedData, vtsConfig);
            }

            // A repaired state is stored at once, so the config holds the corrected data rather
            // than the invalid saved one.
            if (!mRackInfo.IsValid())
            {
                mRackInfo.MakeValid();
                StoreConfig();
            }
        }
    }
}
