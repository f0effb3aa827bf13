/*
 * Wraps one AEP data-model object for the GUI and keeps its own copy of the protocol, port and
 * NEP, which the getters return. Each setter first compares the new value with that copy, then
 * calls the matching Change method on the model and updates the copy. Protocol and Port also fire
 * a property-changed notification. Renames go straight to the model and announce the old name.
 * DeleteAEP removes the AEP from the SOME/IP binding once and announces the deletion.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    internal class VAEP : ModelItemBase
    {
        /// <summary>
        /// The wrapped model object; Name is read from it and written to it directly, while the
        /// other values come from the cached fields below.
        /// </summary>
        private IAEP mAEP;
        private ISOMEIPBinding mSomeIPBinding;
        private bool mIsDeleted;
        private string mProtocol;
        private uint mPort;
        private INEP mNEP;


        public VAEP(IAEP aep, ISOMEIPBinding someIPBinding)
        {
            mAEP = aep;
            mSomeIPBinding = someIPBinding;
            mIsDeleted = false;
            // Snapshot taken once here; later reads of Protocol, Port and NEP return these copies
            // rather than asking mAEP again.
            mProtocol = mAEP.Protocol;
            mPort = mAEP.Port;
            mNEP = mAEP.NEP;
        }

         #region IModelNode Member

        public override string Name
        {
            get
            {
                return mAEP.Name;
            }

            set
            {
                // Taken before the assignment so the name-changed notification can carry the
                // previous name, e.g. renaming A to B passes A.
                string oldName = mAEP.Name;
                mAEP.Name = value;
                FireModelItemNameChanged(oldName, this);
            }
        }
        #endregion

        public string Protocol
        {
            get
            {
                return mProtocol;
            }

            set
            {
                if (mProtocol != value)
                {
                    // The model is changed before the cache, so if ChangeProtocol throws,
                    // mProtocol keeps the old value and no notification fires.
                    mAEP.ChangeProtocol(value);
                    mProtocol = value;
                    FireModelItemPropertyChanged();
                }
            }
        }

        public uint Port
        {
            get
            {
                return mPort;
            }

            set
            {
                // Assigning the cached value again, e.g. 30490 over a cached 30490, makes no
                // ChangePort call and fires nothing; 30501 would call ChangePort(30501) and then
                // notify once.
                if (mPort != value)
                {
                    mAEP.ChangePort(value);
                    mPort = value;
                    FireModelItemPropertyChanged();
                }
            }
        }

        public INEP NEP
        {
            get
            {
                return mNEP;
            }

            set
            {
                if (mNEP != value)
                {
                    mAEP.ChangeNEP(value);
                    mNEP = value;
                }
            }
        }

        public IAEP AEP
        {
            get
            {
                return mAEP;
            }
        }

        public void DeleteAEP()
        {
            // A repeated call does nothing; because the flag is set only after RemoveAEP returns,
            // a removal that throws can be tried again.
            if (!mIsDeleted)
            {
                mSomeIPBinding.RemoveAEP(mAEP);
                mIsDeleted = true;
                FireModelItemDeleted(this);
            }
        }
    }
}
