/*
 * Wraps one server FEP configuration. FEP is read straight from the model, while the instance id
 * and AEP proxy are cached at construction and changed through ChangeInstanceId and ChangeAEPProxy
 * before the cache is updated. DeleteServerFEPConfig removes the configuration from the SOME/IP
 * binding once.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    public class VServerFEPConfig
    {
        /// <summary>
        /// Holds the wrapped model object; every other member reads or changes the configuration
        /// through it.
        /// </summary>
        private IServerFEPConfig mSeverFEPConfig;
        private ISOMEIPBinding mSomeIPBinding;
        private bool mIsDeleted;
        private uint mInstanceId;
        private IAEPProxy mAEPProxy;

        public VServerFEPConfig(IServerFEPConfig serverFEPConfig, ISOMEIPBinding someIPBinding)
        {
            mSeverFEPConfig = serverFEPConfig;
            mSomeIPBinding = someIPBinding;
            mIsDeleted = false;
            mInstanceId = serverFEPConfig.InstanceId;
            mAEPProxy = serverFEPConfig.AEPProxy;
        }

        public IServiceFEP FEP
        {
            get
            {
                return mSeverFEPConfig.FEP;
            }
        }

        public IAEPProxy AEPProxy
        {
            get
            {
                return mAEPProxy;
            }
            set
            {
                // Reference comparison: re-assigning the cached proxy makes no model call.
                if (mAEPProxy != value)
                {
                    mSeverFEPConfig.ChangeAEPProxy(value);
                    mAEPProxy = value;
                }
            }
        }

        public uint InstanceId
        {
            get
            {
                return mInstanceId;
            }

            set
            {
                mSeverFEPConfig.ChangeInstanceId(value);
                mInstanceId = value;
            }
        }

        public IServerFEPConfig ServerFEPConfig
        {
            get
            {
                return mSeverFEPConfig;
            }
        }
        internal void DeleteServerFEPConfig()
        {
            // The guard flag is set only after RemoveServerFEPConfig returns, so a second call is
            // a no-op and a failed call can be retried.
            if (!mIsDeleted)
            {
                mSomeIPBinding.RemoveServerFEPConfig(mSeverFEPConfig);
                mIsDeleted = true;
            }
        }
    }
}
