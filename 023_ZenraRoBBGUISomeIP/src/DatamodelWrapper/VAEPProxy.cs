/*
 * Wraps an AEP proxy, which exposes three AEP references: reliable, unreliable and multicast. The
 * three are cached at construction, and the getters return the cached references. Each setter
 * passes a different reference to the matching Change method on the proxy, updates the cache and
 * then raises AEPChanged. DeleteAEPProxy removes the proxy from the SOME/IP binding once.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    public class VAEPProxy
    {
        public delegate void AEPChangedHandler();
        private IAEPProxy mAEPProxy;
        private ISOMEIPBinding mSomeIPBinding;
        private bool mIsDeleted;
        private IAEP mReliableAEP;
        private IAEP mUnreliableAEP;
        private IAEP mMulticastAEP;

        public VAEPProxy(IAEPProxy aepProxy, ISOMEIPBinding someIPBinding)
        {
            mAEPProxy = aepProxy;
            mSomeIPBinding = someIPBinding;
            mIsDeleted = false;
            mReliableAEP = mAEPProxy.ReliableAEP;
            mUnreliableAEP = mAEPProxy.UnreliableAEP;
            mMulticastAEP = mAEPProxy.MulticastAEP;
        }

        /// <summary>
        /// Raised after any of the three AEP slots changes; handlers receive no arguments, so they
        /// must read the properties to learn what changed.
        /// </summary>
        public event AEPChangedHandler AEPChanged;

        public string Name
        {
            get
            {
                // Read live from the proxy rather than cached, so it always matches the model's
                // current name.
                return mAEPProxy.Name;
            }
        }

        public IAEP ReliableAEP
        {
            get
            {
                return mReliableAEP;
            }

            set
            {
                if (mReliableAEP != value)
                {
                    // The != test on an interface type compares references, so only a different
                    // IAEP object gets through. The proxy is changed first, so if
                    // ChangeReliableAEP throws, the cache and the listeners stay on the old AEP.
                    mAEPProxy.ChangeReliableAEP(value);
                    mReliableAEP = value;
                    // The event field is null while nobody is subscribed, so it is checked before
                    // the call; otherwise a setter with no subscribers would throw
                    // NullReferenceException.
                    if (AEPChanged != null)
                        AEPChanged();
                }
            }
        }

        public IAEP UnreliableAEP
        {
            get
            {
                return mUnreliableAEP;
            }

            set
            {
                if (mUnreliableAEP != value)
                {
                    mAEPProxy.ChangeUnreliableAEP(value);
                    mUnreliableAEP = value;
                    if (AEPChanged != null)
                        AEPChanged();
                }
            }
        }

        public IAEP MulticastAEP
        {
            get
            {
                return mMulticastAEP;
            }

            set
            {
                if (mMulticastAEP != value)
                {
                    mAEPProxy.ChangeMulticastAEP(value);
                    mMulticastAEP = value;
                    if (AEPChanged != null)
                        AEPChanged();
                }
            }
        }

        public IAEPProxy AEPProxy
        {
            get
            {
                return mAEPProxy;
            }
        }

        public void DeleteAEPProxy()
        {
            // A second call is a no-op; mIsDeleted is set only after RemoveAEPProxie returns.
            if (!mIsDeleted)
            {
                mSomeIPBinding.RemoveAEPProxie(mAEPProxy);
                mIsDeleted = true;
            }
        }
    }
}
