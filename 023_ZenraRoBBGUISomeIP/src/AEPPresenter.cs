using System.Linq;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Properties;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// HMI-presenter for AEP.
    /// </summary>
    internal class AEPPresenter
    {
        private VAEP mVAEP;
        private NEPPresenter mNEPPresenter;
        private SOMEIPBindingWrapper mSomeIPBindingWrapper;

        /// <summary>
        /// Constructor of AEPPresenter: wraps the AEP-model item and creates the NEP presenter.
        /// </summary>
        /// <param name="vAEP">The AEP model item.</param>
        /// <param name="nepPresenter">The NEP presenter.</param>
        /// <param name="someIPBindingWrapper">The SomeIPBinding item.</param>
        public AEPPresenter(VAEP vAEP, NEPPresenter nepPresenter, SOMEIPBindingWrapper someIPBindingWrapper)
        {
            this.mVAEP = vAEP;
            // Assigning through the property also writes the network endpoint into the model,
            // hooks its NEPDeleted event and raises NEPChanged, though no subscriber can exist yet.
            this.NEP = nepPresenter;
            this.mSomeIPBindingWrapper = someIPBindingWrapper;
        }

        /// <summary>
        /// Event for signaling that a NEP has been changed.
        /// </summary>
        public event NEPChangedHandler NEPChanged;

        /// <summary>
        /// Delegate for NEPChanged.
        /// </summary>
        /// <param name="aepPresenter">The calling AEPpresenter-item.</param>
        public delegate void NEPChangedHandler(AEPPresenter aepPresenter);
        
        /// <summary>
        /// Gets and sets AEP name to/from model.
        /// </summary>
        public string Name
        {
            get
            {
                return mVAEP.Name;
            }

            set
            {
                if (mVAEP.Name == value)
                {
                    return;
                }

                // A name already in use in the binding is silently rejected, leaving the old name
                // in place.
                bool valueFound = mSomeIPBindingWrapper.CheckNameExists(value);
                if (!valueFound)
                {
                    mVAEP.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the Port.
        /// </summary>
        public uint Port
        {
            get
            {
                // An unnamed endpoint reports port 0 whatever the model holds.
                if (string.IsNullOrWhiteSpace(mVAEP.Name))
                {
                    return 0;
                }
                else
                {
                    return mVAEP.Port;
                }
            }

            set
            {
                // Ports failing ValidatePortRanges are ignored without feedback.
                if ((mVAEP.Port != value) && (SomeIPUtilities.ValidatePortRanges(value)))
                {
                    mVAEP.Port = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the Protocol.
        /// </summary>
        public ProtocolItemPresenter Protocol
        {
            get
            {
                // Any protocol text other than the UDP resource maps to TCP.
                if (mVAEP.Protocol == Resources.StrProtocolUDP)
                {
                    return AEPPropertyView.UDPProtocol;
                }

                return AEPPropertyView.TCPProtocol;
            }

            set
            {
                mVAEP.Protocol = value.Protocol;
            }
        }
        
        /// <summary>
        /// Gets and sets the NEP.
        /// </summary>
        public NEPPresenter NEP
        {
            get
            {
                return mNEPPresenter;
            }

            set
            {
                if (mNEPPresenter != null)
                {
                    mNEPPresenter.NEPDeleted -= new NEPPresenter.NEPDeletedHandler(mNEPPresenter_NEPDeleted);
                }

                mNEPPresenter = value;
                if (mNEPPresenter == null)
                {
                    mVAEP.NEP = null;
                }
                else
                {
                    // The model is given the underlying network endpoint of the presenter's
                    // wrapped item, keeping model and presenter in step.
                    mVAEP.NEP = mNEPPresenter.NEP.NEP;
                    mNEPPresenter.NEPDeleted += new NEPPresenter.NEPDeletedHandler(mNEPPresenter_NEPDeleted);
                }

                if (NEPChanged != null)
                {
                    NEPChanged(this);
                }
            }
        }

        /// <summary>
        /// NEP deleted.
        /// </summary>
        /// <param name="nepPresenter">NEP-presenter.</param>
        private void mNEPPresenter_NEPDeleted(NEPPresenter nepPresenter)
        {
            // Only the network endpoint presenter this endpoint references reaches this handler,
            // as the NEP setter moves the subscription.
            if (mNEPPresenter == nepPresenter)
            {
                mVAEP.NEP = null;
            }

            mSomeIPBindingWrapper.DeleteAEP(AEP);
        }

        /// <summary>
        /// Gets the AEP.
        /// </summary>
        public VAEP AEP
        {
            get
            {
                return mVAEP;
            }
        }

        /// <summary>
        /// Override ToString.
        /// </summary>
        /// <returns>The string.</returns>
        public override string ToString()
        {
            return (NEP == null ? " " : NEP.IPAddress + " ") + this.Protocol + " " + this.Port;
        }

        /// <summary>
        /// Unregisters from event from NEP-presenter.
        /// </summary>
        internal void DeleteAEPPresenter()
        {
            // Must be called before discarding this presenter, or the network endpoint presenter
            // keeps it alive and keeps deleting its endpoint.
            this.mNEPPresenter.NEPDeleted -= new NEPPresenter.NEPDeletedHandler(mNEPPresenter_NEPDeleted);
        }
    }
}
