/*
 * Abstract base for NEP wrappers: it caches the MAC and Ethernet segment, passes the name through
 * to the model, and leaves IPAddress and IPConfig to subclasses that know the IP version. Setters
 * forward changes to the INEP before updating the cache. DeleteNEP removes the NEP from the
 * SOME/IP binding once and announces it. Subclasses reach the model object through the NEP
 * property to call their version-specific Change methods.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    internal abstract class VNEP : ModelItemBase
    {
        private INEP mNEP;
        private ISOMEIPBinding mSomeIPBinding;
        private bool mIsDeleted;
        private IMAC mMAC;
        private IEthernetSegment mEthernetSegment;

        public VNEP(INEP nep, ISOMEIPBinding someIPBinding)
        {
            mNEP = nep;
            mSomeIPBinding = someIPBinding;
            mIsDeleted = false;
            mMAC = mNEP.MAC;
            mEthernetSegment = mNEP.EthernetSegment;
        }

        #region IModelNode Member

        public override string Name
        {
            get
            {
                return mNEP.Name;
            }

            set
            {
                // The old name is read first so the notification can report the rename from that
                // name to the new value.
                string oldName = mNEP.Name;
                mNEP.Name = value;
                FireModelItemNameChanged(oldName, this);
            }
        }
        #endregion


        public abstract string IPAddress
        {
            get;
            set;
        }

        public IMAC MAC
        {
            get
            {
                return mMAC;
            }

            set
            {
                // Reference comparison on the interface: only a different IMAC object, or null
                // over a set one, reaches ChangeMAC.
                if (mMAC != value)
                {
                    mNEP.ChangeMAC(value);
                    mMAC = value;
                }
            }
        }

        public IEthernetSegment EthernetSegment
        {
            get
            {
                return mEthernetSegment;
            }

            set
            {
                if (mEthernetSegment != value)
                {
                    mNEP.ChangeEthernetSegment(value);
                    mEthernetSegment = value;
                }
            }
        }

        public INEP NEP
        {
            get
            {
                return mNEP;
            }
        }
      
        public void DeleteNEP()
        {
            // Repeated calls do nothing, and the deleted notification fires only for the call that
            // removed the NEP.
            if (!mIsDeleted)
            {
                mSomeIPBinding.RemoveNEP(mNEP);
                mIsDeleted = true;
                FireModelItemDeleted(this);
            }
        }

        public abstract IIPConfig IPConfig
        {
            get;
            set;
        }

    }
}
