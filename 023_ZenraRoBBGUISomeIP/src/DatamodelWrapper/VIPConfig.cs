namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// Abstract representation of the IPconfig for Some/IP IPv4/IPv6.
    /// This class is the base of all IPconfig models.
    /// </summary>
    internal abstract class VIPConfig : ModelItemBase
    {
        #region Members

        /// <summary>
        /// CANoe IPConfig object
        /// </summary>
        private IIPConfig mIPConfig;

        /// <summary>
        /// Someip Binding object
        /// </summary>
        private ISOMEIPBinding mSomeIPBinding;

        /// <summary>
        /// Multicast AEP binded to this IP Config
        /// </summary>
        private IAEP mMulticastAEP;

        /// <summary>
        /// Multicast SD AEP binded to this IP configs
        /// </summary>
        private IAEP mSDMulticastAEP;

        /// <summary>
        /// Binded Ethernet segment
        /// </summary>
        private IEthernetSegment mEthernetSegment;

        /// <summary>
        ///  to check if IPConfig has been deleted.
        /// </summary>
        private bool mIsDeleted;

        #endregion

        #region Constructor

        /// <summary>
        /// The multicast AEPs and the segment are cached once from the model object. Later changes
        /// made directly on ipConfig, not through this wrapper, are not reflected by the getters.
        /// </summary>
        public VIPConfig(IIPConfig ipConfig, ISOMEIPBinding someIPBinding)
        {
            mIPConfig = ipConfig;
            mSomeIPBinding = someIPBinding;
            mMulticastAEP = mIPConfig.MulticastAEP;
            mSDMulticastAEP = mIPConfig.SDMulticastAEP;
            mEthernetSegment = mIPConfig.EthernetSegment;
            mIsDeleted = false;
        }

        #endregion

        #region ModelItemBase

        /// <summary>
        /// name of the IP config
        /// </summary>
        public override string Name
        {
            get
            {
                return mIPConfig.Name;
            }
            set
            {
                string oldName;
                oldName = mIPConfig.Name;
                // The old name is read before assignment so that listeners receive both the old
                // and the new name. The event fires even when the new name equals the old one.
                mIPConfig.Name = value;
                FireModelItemNameChanged(oldName, this);
            }
        }

        #endregion ModelItemBase

        /// <summary>
        /// Subnet address of the IPConfig.
        /// To be defined in derived classes.
        /// </summary>
        public abstract string SubNetAddress
        { get; set; }

        /// <summary>
        /// MulticastAEP configure of IP Configuration.
        /// </summary>
        public IAEP MulticastAEP
        {
            get
            {
                return this.mMulticastAEP;
            }
            set
            {
                // Reference comparison: the model is updated only on a real change, and the cache
                // is written after the model call, so an exception there leaves the cache
                // unchanged. No event is raised.
                if (mMulticastAEP != value)
                {
                    mIPConfig.ChangeMulticastAEP(value);
                    mMulticastAEP = value;
                }
            }
        }

        /// <summary>
        /// SD Multicast AEP configure of IP Configuration.
        /// </summary>
        public IAEP SDMulticastAEP
        {
            get
            {
                return this.mSDMulticastAEP;
            }
            set
            {
                // The same pattern as MulticastAEP: the model is changed first, then the cached
                // value, and only when the reference differs.
                if (mSDMulticastAEP != value)
                {
                    mIPConfig.ChangeSDMulticastAEP(value);
                    mSDMulticastAEP = value;
                }
            }
        }

        /// <summary>
        /// Ethernet segment to bind with the IPConfig object.
        /// </summary>
        public IEthernetSegment EthernetSegment
        {
            get
            {
                return this.mEthernetSegment;
            }
            set
            {
                // The model is updated before the cache. Assigning the segment already held is a
                // no-op.
                if (mEthernetSegment != value)
                {
                    mIPConfig.ChangeEthernetSegment(value);
                    mEthernetSegment = value;
                }
            }
        }

        public IIPConfig IPConfig
        {
            get
            {
                return mIPConfig;
            }
        }

        /// <summary>
        /// To delete the IPConfig item.
        /// </summary>
        public void DeleteIPConfig()
        {
            // This guard makes deletion idempotent, so the binding is asked to remove the config
            // and ModelItemDeleted fires at most once per wrapper.
            if(mIsDeleted != true)
            {
                mSomeIPBinding.RemoveIPConfig(mIPConfig);
                mIsDeleted = true;
                FireModelItemDeleted(this);
            }
        }
    }
}
