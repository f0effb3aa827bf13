using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// Presenter Class for Ethernet Segment.
    /// </summary>
    internal class EthernetSegmentPresenter
    {
        /// <summary>
        /// VEthernetSegment object.
        /// </summary>
        private VEthernetSegment mVEthernetSegment;

        /// <summary>
        /// public delegate to EthernetSegmentDeleted eventhandler.
        /// </summary>
        public delegate void EthernetSegmentDeletedHandler(EthernetSegmentPresenter ethernetSegmentPresenter);
        
        /// <summary>
        /// EthernetSegmentDeleted event handler.
        /// </summary>
        public event EthernetSegmentDeletedHandler EthernetSegmentDeleted;

        /// <summary>
        /// SOMEIPBindingWrapper object.
        /// </summary>
        private SOMEIPBindingWrapper mSomeIPBindingWrapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vEthernetSegment">VEthernetSegment to be used.</param>
        public EthernetSegmentPresenter(VEthernetSegment vEthernetSegment, SOMEIPBindingWrapper someIPBindingWrapper)
        {
            mVEthernetSegment = vEthernetSegment;
            mSomeIPBindingWrapper = someIPBindingWrapper;
        }

        /// <summary>
        /// Gets and Sets Name of EthernetSegment.
        /// </summary>
        public string Name
        {
            get
            {
                return mVEthernetSegment.Name;
            }

            set
            {
                if (mVEthernetSegment.Name == value)
                {
                    return;
                }

                // Rename is silently dropped when the name is already used anywhere in the
                // binding.
                if(!mSomeIPBindingWrapper.CheckNameExists(value))
                {
                    mVEthernetSegment.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets VLAN ID.
        /// </summary>
        public uint VLANID
        {
            get
            {
                return mVEthernetSegment.VLANID;
            }

            set
            {
                // VLAN 0 is never accepted.
                if (value == 0)
                {
                    return;
                }

                if (mVEthernetSegment.VLANID != value)
                {
                    // The candidate ID is checked against every segment; a duplicate leaves the ID
                    // unchanged. Each list item must be a VEthernetSegment, or the cast yields
                    // null and throws.
                    foreach (ModelItemBase item in mSomeIPBindingWrapper.EthernetSegmentList)
                    {
                        if ((item as VEthernetSegment).VLANID == value)
                        {
                            return;
                        }
                    }

                    mVEthernetSegment.VLANID = value;
                }
            }
        }

        /// <summary>
        /// Gets VEthernetSegment object.
        /// </summary>
        public VEthernetSegment EthernetSegment
        {
            get
            {
                return mVEthernetSegment;
            }
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "VLAN " + VLANID.ToString();
        }

        /// <summary>
        /// Deletes EthernetSegmentPresenter
        /// </summary>
        internal void DeleteEthernetSegmentPresenter()
        {
            // Listeners, such as IPConfigPresenter, react by deleting their dependent IP configs.
            if (EthernetSegmentDeleted != null)
            {
                EthernetSegmentDeleted(this);
            }
        }
    }
}
