/*
 * Wraps a VNEP data object for the UI and keeps its name, address, MAC, IP settings and Ethernet
 * segment in step with linked presenters. Each setter writes straight into the wrapped VNEP. The
 * IPConfig and EthernetSegment setters also move subscriptions to those presenters' deleted events
 * and raise this class's change events. When a linked IP settings or segment presenter reports
 * deletion, the handler clears that link in the VNEP and asks the SOMEIP binding wrapper to delete
 * this NEP. DeleteNEPPresenter drops the subscriptions and raises NEPDeleted, and presenters sort
 * by IP address text.
 */
using System;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// IComparable orders presenters by their IPAddress string.
    /// </summary>
    internal class NEPPresenter : IComparable
    {
        #region Event Handling
        /// <summary>
        /// Raised on every IPConfig assignment, including null or the presenter already linked.
        /// </summary>
        public event IPConfigChangedHandler IPConfigChanged;

        public delegate void IPConfigChangedHandler(NEPPresenter nepPresenter);

        public event EthernetSegmentChangedHandler EthernetSegmentChanged;

        public delegate void EthernetSegmentChangedHandler(NEPPresenter nepPresenter);

        /// <summary>
        /// Raised only from DeleteNEPPresenter, after the subscriptions have been removed.
        /// </summary>
        public event NEPDeletedHandler NEPDeleted;

        public delegate void NEPDeletedHandler(NEPPresenter nepPresenter);
        #endregion

        /// <summary>
        /// Set once in the constructor and never replaced; every property reads or writes this
        /// object.
        /// </summary>
        private VNEP mVNEP;
        private IPConfigPresenter mIPConfigPresenter;
        private EthernetSegmentPresenter mEthernetSemgnetPresenter;
        private MACPresenter mMACPresenter;
        /// <summary>
        /// Used for name checks in the Name setter and for deleting the NEP from both deleted
        /// handlers.
        /// </summary>
        private SOMEIPBindingWrapper mSomeIPBindingWrapper;

        /// <summary>
        /// Constructor for a NEP presenter.
        /// </summary>
        public NEPPresenter(VNEP vNEP, IPConfigPresenter ipConfigPresenter, EthernetSegmentPresenter ethernetSegmentPresenter, MACPresenter macPresenter, SOMEIPBindingWrapper someIPBindingWrapper)
        {
            mVNEP = vNEP;

            // Assigning through the property also copies the IP settings into mVNEP and attaches
            // the deleted handler; no IPConfigChanged handler can be attached yet, so nothing is
            // raised here.
            IPConfig = ipConfigPresenter;

            // Same as above for the segment: the property writes it into mVNEP and attaches the
            // deleted handler.
            EthernetSegment = ethernetSegmentPresenter;

            // The MAC setter copies the address into mVNEP, or null when macPresenter is null.
            MAC = macPresenter;

            // Assigned after the subscriptions are made, so neither deleted handler can use it
            // until construction finishes.
            mSomeIPBindingWrapper = someIPBindingWrapper;
        }

        /// <summary>
        /// Name of the NEP
        /// </summary>
        public string Name
        {
            get
            {
                return mVNEP.Name;
            }
            set
            {
                // Assigning the current name does nothing and never consults the wrapper.
                if (mVNEP.Name == value)
                {
                    return;
                }

                // A name the wrapper reports as existing is ignored without an error, so callers
                // must read Name back to see whether it took.
                if (!mSomeIPBindingWrapper.CheckNameExists(value))
                {
                    mVNEP.Name = value;
                }
            }
        }

        /// <summary>
        /// IPAddress of the NEP
        /// </summary>
        public string IPAddress
        {
            get
            {
                return mVNEP.IPAddress;
            }
            set
            {
                // Any input that fails the checks below leaves the address unchanged, with no
                // exception or event.
                if (mVNEP.IPAddress != value)
                {
                    //Validate IPv4 or IPv6
                    string validatedIPAddress = string.Empty;
                    // The runtime type of mVNEP picks the validator; a VNEP that is neither type
                    // ignores every value.
                    if (mVNEP is VIPv4NEP)
                    {
                        // The normalised output of the validator is stored, not the raw input.
                        if (SomeIPUtilities.ValitadeIPv4(value, out validatedIPAddress))
                        {
                            // With IP settings linked, only a non-multicast address is accepted.
                            if (mIPConfigPresenter != null)
                            {
                                if (!SomeIPUtilities.IsMulticastIPAddress(validatedIPAddress))
                                {
                                    mVNEP.IPAddress = validatedIPAddress;
                                    return;
                                }
                            }
                            else
                            {
                                // Without IP settings, only a multicast address is accepted, and
                                // only while an Ethernet segment is linked; with neither linked,
                                // every address is rejected.
                                if (mEthernetSemgnetPresenter != null && SomeIPUtilities.IsMulticastIPAddress(validatedIPAddress))
                                {
                                    mVNEP.IPAddress = validatedIPAddress;
                                    return;
                                }
                            }
                        }
                    }
                    else if (mVNEP is VIPv6NEP)
                    {
                        // Same rules as the IPv4 branch, using the IPv6 validator.
                        if (SomeIPUtilities.ValitadeIPv6(value, out validatedIPAddress))
                        {
                            if (mIPConfigPresenter != null)
                            {
                                if (!SomeIPUtilities.IsMulticastIPAddress(validatedIPAddress))
                                {
                                    mVNEP.IPAddress = validatedIPAddress;
                                    return;
                                }
                            }
                            else
                            {
                                if (mEthernetSemgnetPresenter != null && SomeIPUtilities.IsMulticastIPAddress(validatedIPAddress))
                                {
                                    mVNEP.IPAddress = validatedIPAddress;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// MAC of the NEP
        /// </summary>
        public MACPresenter MAC
        {
            get
            {
                return mMACPresenter;
            }
            set
            {
                mMACPresenter = value;

                if (mMACPresenter != null)
                {
                    // Only the value is copied: later changes to the MAC presenter are not watched
                    // and no event is raised.
                    mVNEP.MAC = mMACPresenter.MAC.MAC;
                }
                else
                {
                    mVNEP.MAC = null;
                }
            }
        }

        /// <summary>
        /// IPConfigPresnter of the NEP.
        /// </summary>
        public IPConfigPresenter IPConfig
        {
            get
            {
                return mIPConfigPresenter;
            }
            set
            {
                // Unsubscribing from the old presenter first means its later deletion no longer
                // deletes this NEP. The new delegate instance removes the old one because
                // delegates compare equal by target and method.
                if (mIPConfigPresenter != null)
                {
                    mIPConfigPresenter.IPConfigDeleted -= new IPConfigPresenter.IPConfigDeletedHandler(mIPConfigPresenter_IPConfigDeleted);
                }
                mIPConfigPresenter = value;
                if (mIPConfigPresenter == null)
                {
                    mVNEP.IPConfig = null;
                }
                else
                {
                    // Stores the underlying settings object from the presenter's wrapper, not the
                    // presenter itself.
                    mVNEP.IPConfig = mIPConfigPresenter.IPConfig.IPConfig;
                    mIPConfigPresenter.IPConfigDeleted += new IPConfigPresenter.IPConfigDeletedHandler(mIPConfigPresenter_IPConfigDeleted);
                }

                // Fires even when the same presenter is assigned again.
                if(IPConfigChanged != null)
                {
                    IPConfigChanged(this);
                }
            }
        }

        /// <summary>
        /// EthernetSegmentPresnter of the NEP.
        /// </summary>
        public EthernetSegmentPresenter EthernetSegment
        {
            get
            {
                return mEthernetSemgnetPresenter;
            }
            set
            {
                // Mirrors the IPConfig setter: detach from the old segment presenter before taking
                // the new one.
                if (mEthernetSemgnetPresenter != null)
                {
                    mEthernetSemgnetPresenter.EthernetSegmentDeleted -= new EthernetSegmentPresenter.EthernetSegmentDeletedHandler(mEthernetSemgnetPresenter_EthernetSegmentDeleted);
                }
                mEthernetSemgnetPresenter = value;
                if (mEthernetSemgnetPresenter == null)
                {
                    mVNEP.EthernetSegment = null;
                }
                else
                {
                    // Stores the underlying segment object from the presenter's wrapper.
                    mVNEP.EthernetSegment = mEthernetSemgnetPresenter.EthernetSegment.EthernetSegment;
                    mEthernetSemgnetPresenter.EthernetSegmentDeleted += new EthernetSegmentPresenter.EthernetSegmentDeletedHandler(mEthernetSemgnetPresenter_EthernetSegmentDeleted);
                }

                // Fires even when the value is unchanged, including null.
                if(EthernetSegmentChanged != null)
                {
                    EthernetSegmentChanged(this);
                }
            }
        }

        /// <summary>
        /// Call Back of the event IPConfigDeleted of IPConfigPresenter.
        /// </summary>
        void mIPConfigPresenter_IPConfigDeleted(IPConfigPresenter ipConfigPresenter)
        {
            // Only the current IP settings presenter reaches this handler, as the IPConfig
            // setter moves the subscription.
            if(ipConfigPresenter == mIPConfigPresenter)
            {
                mVNEP.IPConfig = null;
            }
            // Called whether or not the comparison above matched, unlike the segment handler,
            // which deletes only inside its check.
            mSomeIPBindingWrapper.DeleteNEP(this.NEP);
        }

        /// <summary>
        /// Call Back of the event EthernetSegmentDeleted of EthernetSegmentPresenter.
        /// </summary>
        void mEthernetSemgnetPresenter_EthernetSegmentDeleted(EthernetSegmentPresenter ethernetSegmentPresenter)
        {
            // As with the IP settings, only the current segment presenter reaches this handler.
            if(ethernetSegmentPresenter == mEthernetSemgnetPresenter)
            {
                mVNEP.EthernetSegment = null;
                // The segment link is cleared in mVNEP first, then the wrapper is asked to delete
                // this NEP.
                mSomeIPBindingWrapper.DeleteNEP(this.NEP);
            }
        }

        /// <summary>
        /// Gets the internal NEP object
        /// </summary>
        public VNEP NEP
        {
            get
            {
                // Returns the same VNEP instance held since construction, so changes made through
                // it show in every property here.
                return mVNEP;
            }
        }

        /// <summary>
        /// String representation of a NEP
        /// </summary>
        public override string ToString()
        {
            // Lists that display presenters show the IP address text.
            return this.IPAddress;
        }

        /// <summary>
        /// Compares one NEPPresenter with another
        /// </summary>
        public int CompareTo(object obj)
        {
            NEPPresenter nepPresenter = obj as NEPPresenter;
            if(nepPresenter != null)
            {
                return this.IPAddress.CompareTo(nepPresenter.IPAddress);
            }
            // Null or any object that is not a NEPPresenter compares as equal.
            return 0;
        }

        /// <summary>
        /// Deregisters from events of dependent objects.
        /// </summary>
        internal void DeleteNEPPresenter()
        {
            // Only the presenters linked at the moment are detached. The IPConfig and
            // EthernetSegment setters keep handlers attached to the linked presenters only.
            if (mIPConfigPresenter != null)
            {
                mIPConfigPresenter.IPConfigDeleted -= new IPConfigPresenter.IPConfigDeletedHandler(mIPConfigPresenter_IPConfigDeleted);
            }
            if (mEthernetSemgnetPresenter != null)
            {
                mEthernetSemgnetPresenter.EthernetSegmentDeleted -= new EthernetSegmentPresenter.EthernetSegmentDeletedHandler(mEthernetSemgnetPresenter_EthernetSegmentDeleted);
            }

            // Listeners are told only after the deleted-event subscriptions are gone, so no
            // handler here can run during their cleanup.
            if(NEPDeleted != null)
            {
                NEPDeleted(this);
            }
        }
    }
}
