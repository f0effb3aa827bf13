/*
 * Wraps one VIPConfig, IPv4 or IPv6, for editing: each setter checks the new value, usually
 * ignores it silently when it is invalid or taken, and writes an accepted value to the model. The
 * config is linked to one EthernetSegmentPresenter whose deletion event it listens to; when that
 * segment is deleted the model link is cleared and the SOMEIPBindingWrapper is asked to delete the
 * config. Subnet mask and prefix are two views of one stored value: IPv4 stores the mask and
 * derives the prefix, IPv6 stores the prefix and derives the mask, both through SomeIPUtilities.
 */
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// Presenter for IPConfig.
    /// </summary>
    internal class IPConfigPresenter
    {
        /// <summary>
        /// VIPConfig object.
        /// </summary>
        private VIPConfig mIPConfig;

        /// <summary>
        /// Ethernet Segment object.
        /// </summary>
        private EthernetSegmentPresenter mEthernetSemgnetPresenter;

        /// <summary>
        /// SOMEIPBindingWrapper object.
        /// </summary>
        private SOMEIPBindingWrapper mSomeIPBindingWrapper;

        /// <summary>
        /// MulticastAEP object
        /// </summary>
        private AEPPresenter mMulticastAEP;

        /// <summary>
        /// SDMulticastAEP object
        /// </summary>
        private AEPPresenter mSDMulticastAEP;

        /// <summary>
        /// public delegate to EthernetSegmentChanged eventhandler.
        /// </summary>
        public delegate void EthernetSegmentChangedHandler(IPConfigPresenter ipConfigPresenter);
        /// <summary>
        /// EthernetSegmentChanged event. 
        /// </summary>
        public event EthernetSegmentChangedHandler EthernetSegmentChanged;
        /// <summary>
        /// public delegate to IPConfigDeleted eventhandler
        /// </summary>
        public delegate void IPConfigDeletedHandler(IPConfigPresenter ipConfigPresenter);
        /// <summary>
        /// public delegate to IPConfigDeletedHandler event.
        /// </summary>
        public event IPConfigDeletedHandler IPConfigDeleted;
         

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ipConfig">IPConfig object</param>
        /// <param name="ethernetSegment">Ethernet Segment</param>
        public IPConfigPresenter(VIPConfig ipConfig, EthernetSegmentPresenter ethernetSegment, SOMEIPBindingWrapper someIPBindingWrapper)
        {
            mIPConfig = ipConfig;
            mSomeIPBindingWrapper = someIPBindingWrapper;
            // Assigning through the property syncs the model, hooks the segment's deleted handler
            // and raises EthernetSegmentChanged; no handler can be attached yet, so none fires here.
            EthernetSegment = ethernetSegment;
            // The multicast AEP presenters start empty and are filled in later through
            // SetSDMulticastAEPs.
            mMulticastAEP = null;
            mSDMulticastAEP = null;
        }

        /// <summary>
        /// Sets Multicast AEP and SD Multicast AEP
        /// </summary>
        /// <param name="multicastAEP">MulticastAEP</param>
        /// <param name="sdMulticastAEP">SD Multicast AEP</param>
        internal void SetSDMulticastAEPs(AEPPresenter multicastAEP, AEPPresenter sdMulticastAEP)
        {
            // Unlike the MulticastAEP and SDMulticastAEP setters, this only stores the presenters:
            // the model's AEPs are not written and null is accepted.
            mMulticastAEP = multicastAEP;
            mSDMulticastAEP = sdMulticastAEP;
        }

        /// <summary>
        /// Gets and Sets Name of IPConfig.
        /// </summary>
        public string Name
        {
            get
            {
                return mIPConfig.Name;
            }

            set
            {
                // An unchanged name returns here, so re-entering the current name never reaches
                // the existence check.
                if (mIPConfig.Name == value)
                {
                    return;
                }

                // A name the wrapper reports as existing is dropped without any message.
                if (!mSomeIPBindingWrapper.CheckNameExists(value))
                {
                    mIPConfig.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets and Sets EthernetSegment
        /// </summary>
        public EthernetSegmentPresenter EthernetSegment
        {
            get
            {
                return mEthernetSemgnetPresenter;
            }

            set
            {
                EthernetSegmentPresenter ethernetSegment = value;
                // The old segment is unsubscribed first, so deleting it later no longer deletes
                // this config.
                if (mEthernetSemgnetPresenter != null)
                {
                    mEthernetSemgnetPresenter.EthernetSegmentDeleted -= new EthernetSegmentPresenter.EthernetSegmentDeletedHandler(mEthernetSemgnetPresenter_EthernetSegmentDeleted);
                }
                mEthernetSemgnetPresenter = ethernetSegment;

                if (mEthernetSemgnetPresenter == null)
                {
                    mIPConfig.EthernetSegment = null;
                }
                else
                {
                    // The model receives the object exposed by the presenter's VEthernetSegment,
                    // not the presenter or its VEthernetSegment.
                    mIPConfig.EthernetSegment = ethernetSegment.EthernetSegment.EthernetSegment;
                    mEthernetSemgnetPresenter.EthernetSegmentDeleted += new EthernetSegmentPresenter.EthernetSegmentDeletedHandler(mEthernetSemgnetPresenter_EthernetSegmentDeleted);
                }

                // Raised on every assignment, including null and reassigning the same segment.
                if (EthernetSegmentChanged != null)
                {
                    EthernetSegmentChanged(this);
                }
            }
        }

        /// <summary>
        /// EthernetSegmentDeleted event handler.
        /// </summary>
        /// <param name="ethernetSegmentPresenter">EthernetSegmentPresenter object.</param>
        void mEthernetSemgnetPresenter_EthernetSegmentDeleted(EthernetSegmentPresenter ethernetSegmentPresenter)
        {
            // Only the current segment reaches this handler, as the EthernetSegment setter moves the
            // subscription.
            if (ethernetSegmentPresenter == mEthernetSemgnetPresenter)
            {
                // The segment link is cleared before the wrapper deletes the config.
                mIPConfig.EthernetSegment = null;
                mSomeIPBindingWrapper.DeleteIPConfig(IPConfig);
            }
        }

        /// <summary>
        /// Gets and Sets Multicast AEP
        /// </summary>
        public AEPPresenter MulticastAEP
        {
            get
            {
                return mMulticastAEP;
            }

            set
            {
                AEPPresenter multicastAEP = value;

                // Null is ignored, so this property cannot clear the AEP; the model gets the AEP
                // object held by the presenter's AEP.
                if (multicastAEP != null)
                {
                    mMulticastAEP = multicastAEP;
                    mIPConfig.MulticastAEP = multicastAEP.AEP.AEP;
                }
            }
        }

        /// <summary>
        /// Gets and Sets SDMulticast AEP
        /// </summary>
        public AEPPresenter SDMulticastAEP
        {
            get
            {
                return mSDMulticastAEP;
            }

            set
            {
                AEPPresenter sdMulticastAEP = value;

                // Same rule as MulticastAEP: null is ignored and the model gets the unwrapped AEP.
                if (sdMulticastAEP != null)
                {
                    mSDMulticastAEP = sdMulticastAEP;
                    mIPConfig.SDMulticastAEP = sdMulticastAEP.AEP.AEP;
                }
            }
        }

        /// <summary>
        /// Gets and Sets Subnetaddress
        /// </summary>
        public string SubNetAddress
        {
            get
            {
                return mIPConfig.SubNetAddress;
            }

            set
            {
                // The change test compares raw text with the stored value, so a differently
                // written form of the same address still goes through validation.
                if (mIPConfig.SubNetAddress != value)
                {
                    string ipaddress;

                    // The text must parse as this config's address family: an IPv6 string given to
                    // a VIPv4Config fails the first test and the second's type check, so nothing
                    // changes. The validator's output string is stored, not the raw input.
                    if (SomeIPUtilities.ValitadeIPv4(value, out ipaddress)
                        && mIPConfig is VIPv4Config)
                    {
                        mIPConfig.SubNetAddress = ipaddress;
                    }
                    else if (SomeIPUtilities.ValitadeIPv6(value, out ipaddress)
                        && mIPConfig is VIPv6Config)
                    {
                        mIPConfig.SubNetAddress = ipaddress;
                    }
                }
            }
        }

        /// <summary>
        /// Gets and Sets SubNetMask.
        /// </summary>
        public string SubNetMask
        {
            get
            {
                // IPv4 returns the stored mask; IPv6 derives one from Prefix and SubNetAddress and
                // returns empty when that calculation yields null.
                if (mIPConfig is VIPv4Config)
                {
                    return (mIPConfig as VIPv4Config).SubNetMask;
                }
                else if (mIPConfig is VIPv6Config)
                {
                    var subnetMask = SomeIPUtilities.CalculateSubnetMaskFromPrefix(Prefix, SubNetAddress);

                    if (subnetMask != null)
                    {
                        return subnetMask.ToString();
                    }
                }

                return string.Empty;
            }

            set
            {
                if (mIPConfig is VIPv4Config)
                {
                    string ipAddress;
                    // The comparison uses the getter, so for IPv6 it compares with the derived
                    // mask. A candidate must both parse as an address and pass the subnet-mask
                    // check.
                    if (SubNetMask != value
                        && SomeIPUtilities.ValitadeIPv4(value, out ipAddress)
                        && SomeIPUtilities.IsValidIPSubNetMask(ipAddress))
                    {
                        (mIPConfig as VIPv4Config).SubNetMask = ipAddress;
                    }
                }
                else if (mIPConfig is VIPv6Config)
                {
                    string ipaddress;
                    if (SubNetMask != value
                        && SomeIPUtilities.ValitadeIPv6(value, out ipaddress)
                        && SomeIPUtilities.IsValidIPSubNetMask(ipaddress))
                    {
                        // IPv6 keeps no mask, so the mask is turned into a prefix and stored
                        // through the Prefix setter.
                        Prefix = SomeIPUtilities.CalculateIPPrefix(ipaddress);
                    }
                }
            }
        }

        /// <summary>
        /// Gets and Sets Prefix.
        /// </summary>
        public uint Prefix
        {
            get
            {
                // IPv4 derives the prefix from the stored mask; a config of neither type reports
                // 0.
                if (mIPConfig is VIPv6Config)
                {
                    return (mIPConfig as VIPv6Config).Prefix;
                }
                else if (mIPConfig is VIPv4Config)
                {
                    return SomeIPUtilities.CalculateIPPrefix(SubNetMask);
                }

                return 0;
            }

            set
            {
                if (mIPConfig is VIPv6Config)
                {
                    (mIPConfig as VIPv6Config).Prefix = value;
                }
                else if (mIPConfig is VIPv4Config)
                {
                    // IPv4 goes back through the SubNetMask setter, so the derived mask still has
                    // to pass validation, and a null result changes nothing. The two setters call
                    // each other only across families and each ends in a direct store, so they do
                    // not loop.
                    var subnetMask = SomeIPUtilities.CalculateSubnetMaskFromPrefix(value, SubNetAddress);

                    if (subnetMask != null)
                    {
                        SubNetMask = subnetMask.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Gets VIPConfig object.
        /// </summary>
        public VIPConfig IPConfig
        {
            get
            {
                return mIPConfig;
            }
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>Returns SubNetAddress.</returns>
        public override string ToString()
        {
            // The subnet address doubles as the display text.
            return SubNetAddress;
        }

        /// <summary>
        /// Deletes IPConfigPresenter
        /// </summary>
        internal void DeleteIPConfigPresenter()
        {
            // Detaching first means a later deletion of the segment no longer makes the wrapper
            // delete this config; the config itself is not deleted here, only announced through
            // IPConfigDeleted.
            if (mEthernetSemgnetPresenter != null)
            {
                mEthernetSemgnetPresenter.EthernetSegmentDeleted -= new EthernetSegmentPresenter.EthernetSegmentDeletedHandler(mEthernetSemgnetPresenter_EthernetSegmentDeleted);
            }

            if (IPConfigDeleted != null)
            {
                IPConfigDeleted(this);
            }
        }
    }
}
