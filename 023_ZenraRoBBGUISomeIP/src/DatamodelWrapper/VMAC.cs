/*
 * Wraps a MAC model object, caching its address and returning the name straight from the model. A
 * changed address goes to ChangeAddress before the cache is updated. DeleteMAC removes the MAC
 * from the SOME/IP binding once.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    internal class VMAC : ModelItemBase
    {
        private IMAC mMAC;
        private ISOMEIPBinding mSomeIPBinding;
        private bool mIsDeleted;
        private string mAddress;

        public VMAC(IMAC mac, ISOMEIPBinding someIPBinding)
        {
            mMAC = mac;
            mSomeIPBinding = someIPBinding;
            mIsDeleted = false;
            mAddress = mMAC.Address;
        }

        #region IModelNode Member
        public override string Name
        {
            get
            {
                return mMAC.Name;
            }
	        set
	        {
	        }
        }
        #endregion

        public string Address
        {
            get
            {
                return mAddress;
            }

            set
            {
                // Strings compare by content and case, so "AA" over a cached "aa" counts as a
                // change, while an identical string makes no call.
                if (mAddress != value)
                {
                    mMAC.ChangeAddress(value);
                    mAddress = value;
                }
            }
        }

        public IMAC MAC
        {
            get
            {
                return mMAC;
            }
        }
        internal void DeleteMAC()
        {
            // The flag is set only after RemoveMAC returns, so later calls are no-ops.
            if (!mIsDeleted)
            {
                mSomeIPBinding.RemoveMAC(mMAC);
                mIsDeleted = true;
            }
        }
    }
}
