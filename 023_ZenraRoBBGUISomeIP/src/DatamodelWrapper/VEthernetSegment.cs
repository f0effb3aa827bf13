/*
 * Wraps an Ethernet segment for the GUI, passing its name through to the model and caching its
 * VLAN id. Renames and VLAN changes go to the model first and are then announced through
 * ModelItemBase. DeleteEthernetSegment removes the segment from the SOME/IP binding once and
 * announces the deletion.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    internal class VEthernetSegment : ModelItemBase
    {
        private IEthernetSegment mEthernetSegment;
        private ISOMEIPBinding mSomeIPBinding;
        private uint mVLANID;
        private bool mIsDeleted;

        public VEthernetSegment(IEthernetSegment ethernetSegment, ISOMEIPBinding someIPBinding)
        {
            mEthernetSegment = ethernetSegment;
            mSomeIPBinding = someIPBinding;
            mIsDeleted = false;
            mVLANID = mEthernetSegment.VLANId;
        }

        #region IModelNode Member
        public override string Name
        {
            get
            {
                return mEthernetSegment.Name;
            }
	        set
	        {
                // Captured before the write so listeners receive the old name together with the
                // new one.
                string oldName = mEthernetSegment.Name;
                mEthernetSegment.Name = value;
                FireModelItemNameChanged(oldName, this);
	        }
        }
        #endregion

        public uint VLANID
        {
            get
            {
                return mVLANID;
            }

            set
            {
                // An equal id, e.g. 100 over a cached 100, skips both ChangeVLANId and the
                // notification. Any uint is accepted here, since this class checks no range.
                if (mVLANID != value)
                {
                    mEthernetSegment.ChangeVLANId(value);
                    mVLANID = value;
                    FireModelItemPropertyChanged();
                }
            }
        }

        public IEthernetSegment EthernetSegment
        {
            get
            {
                return mEthernetSegment;
            }
        }

        public void DeleteEthernetSegment()
        {
            if (!mIsDeleted)
            {
                mSomeIPBinding.RemoveEthernetSegment(mEthernetSegment);
                mIsDeleted = true;
                FireModelItemDeleted(this);
            }
        }
    }
}
