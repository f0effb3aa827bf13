/*
 * Wraps one client FEP configuration. FEP is read straight from the model, while the AEP proxy
 * reference is cached and can be swapped. The setter pushes a new proxy to the model through
 * ChangeAEPProxy before updating the cache. DeleteClientFEPConfig removes the configuration from
 * the binding once.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    public class VClientFEPConfig
    {
        private IClientFEPConfig mClientFEPConfig;
        private ISOMEIPBinding mSomeIPBinding;
        private bool mIsDeleted;
        private IAEPProxy mAEPProxy;

        public VClientFEPConfig(IClientFEPConfig clientFEPConfig, ISOMEIPBinding someIPBinding)
        {
            mClientFEPConfig = clientFEPConfig;
            mSomeIPBinding = someIPBinding;
            mIsDeleted = false;
            mAEPProxy = mClientFEPConfig.AEPProxy;
        }

        public IServiceFEP FEP
        {
            get
            {
                return mClientFEPConfig.FEP;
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
                // Reference comparison: assigning the same proxy again, or null while the cache is
                // already null, makes no model call.
                if (mAEPProxy != value)
                {
                    mClientFEPConfig.ChangeAEPProxy(value);
                    mAEPProxy = value;
                }
            }
        }

        public IClientFEPConfig ClientFEPConfig
        {
            get
            {
                return mClientFEPConfig;
            }
        }
        internal void DeleteClientFEPConfig()
        {
            if (!mIsDeleted)
            {
                mSomeIPBinding.RemoveClientFEPConfig(mClientFEPConfig);
                mIsDeleted = true;
            }
        }
    }
}
