/*
 * Presents a VAEPProxy model item to the UI by turning its reliable, unreliable and multicast
 * endpoint references into names, and names back into references found in the binding wrapper's
 * AEPList. It keeps the displayed network endpoint name in mNEPName. The constructor and the
 * reliable and unreliable setters update that name, and the AEPProxy_NEP getter may replace it
 * with a marker. The proxy name is never written here: its setter only raises AEPProxyNameChanged
 * so a subscriber can apply the rename. SetAEPProxyReference swaps the wrapped model item and
 * leaves the stored name as it is.
 */
using System;
using System.Linq;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Properties;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// HMI-presenter for AEPProxy.
    /// </summary>
    internal class AEPProxyPresenter
    {
        /// <summary>
        /// The wrapped model item, which SetAEPProxyReference can replace after construction.
        /// </summary>
        private VAEPProxy mVAEPProxy;
        /// <summary>
        /// Stored network endpoint name shown for the proxy; it is the empty string when the chosen
        /// endpoint has no network endpoint.
        /// </summary>
        private string mNEPName;
        private SOMEIPBindingWrapper mSomeIPBindingWrapper;

        /// <summary>
        /// Constructor of AEPProxyPresenter: wraps the AEPProxy-model item and determines the NEP name.
        /// </summary>
        /// <param name="vAEPProxy">The AEPProxy model item.</param>
        /// <param name="someIPBindingWrapper">The SomeIPBinding item.</param>
        public AEPProxyPresenter(VAEPProxy vAEPProxy, SOMEIPBindingWrapper someIPBindingWrapper)
        {
            this.mVAEPProxy = vAEPProxy;
            this.mSomeIPBindingWrapper = someIPBindingWrapper;
            mNEPName = string.Empty;
            // The reliable endpoint takes priority. The unreliable endpoint's network endpoint is
            // used only when the reliable endpoint or its network endpoint is null.
            if ((mVAEPProxy.ReliableAEP != null) && (mVAEPProxy.ReliableAEP.NEP != null))
            {
                this.mNEPName = mVAEPProxy.ReliableAEP.NEP.Name;
            }
            else
            {                
                if ((mVAEPProxy.UnreliableAEP != null) && (mVAEPProxy.UnreliableAEP.NEP != null))
                {
                    this.mNEPName = mVAEPProxy.UnreliableAEP.NEP.Name;
                }
            }
        }

        /// <summary>
        /// Event for signaling that the AEPProxyName has been changed.
        /// </summary>
        public event AEPProxyNameChangedHandler AEPProxyNameChanged;

        /// <summary>
        /// Delegate for AEPProxyNameChanged.
        /// </summary>
        /// <param name="aepProxyPresenter">The calling AEPPpresenter-item.</param>
        /// <param name="newAEPProxyName">The new AEPProxy-name.</param>
        public delegate void AEPProxyNameChangedHandler(AEPProxyPresenter aepProxyPresenter, string newAEPProxyName);

        /// <summary>
        /// Gets the AEPProxyName from model and signals a requested change.
        /// </summary>
        public string AEPProxyName 
        {
            get
            {
                return mVAEPProxy.Name;
            }

            set
            {
                // No model write happens here; the value only goes to subscribers. With no
                // subscriber, or with an unchanged name, the assignment does nothing, and the
                // getter keeps returning the model name.
                if ((mVAEPProxy.Name != value) && (AEPProxyNameChanged != null))
                {
                    AEPProxyNameChanged(this, value);
                }
            }
        }

        /// <summary>
        /// Gets the AEPProxy-NEP.
        /// </summary>
        public string AEPProxy_NEP
        {
            get
            {
                // The marker is set only when both endpoints exist, both have network endpoints,
                // and those differ by reference. For example, reliable on A and unreliable on B
                // gives the marker. If either network endpoint is null, the stored name is
                // returned as it is.
                if((mVAEPProxy.ReliableAEP != null) && (mVAEPProxy.UnreliableAEP != null) 
                    && (mVAEPProxy.ReliableAEP.NEP != null) && (mVAEPProxy.UnreliableAEP.NEP != null) 
                    && (mVAEPProxy.ReliableAEP.NEP != mVAEPProxy.UnreliableAEP.NEP))
                {
                    // The marker is stored, not just returned, so it remains after the two
                    // endpoints agree again, until a reliable or unreliable setter stores a new
                    // name.
                    mNEPName = "inconsistent NEP";
                }

                return mNEPName;
            }
        }

        /// <summary>
        /// Gets and sets the ReliableAEPName.
        /// </summary>
        public string ReliableAEPName
        {
            get
            {
                if (mVAEPProxy.ReliableAEP != null)
                {
                    return mVAEPProxy.ReliableAEP.Name;
                }

                return string.Empty;
            }

            set
            {
                // A blank value clears the reliable reference, and the stored name falls back to
                // the unreliable endpoint's network endpoint. A blank value with no reliable
                // endpoint goes to the lookup instead and matches only an endpoint whose name
                // equals it exactly.
                if ((mVAEPProxy.ReliableAEP != null) && string.IsNullOrWhiteSpace(value))
                {
                    mVAEPProxy.ReliableAEP = null;
                    // UnreliableAEPName returns the empty string when no unreliable endpoint is
                    // set, so the && short-circuits before UnreliableAEP is dereferenced.
                    if ((this.UnreliableAEPName != string.Empty) && (mVAEPProxy.UnreliableAEP.NEP != null))
                    {
                        this.mNEPName = mVAEPProxy.UnreliableAEP.NEP.Name;
                    }
                    else
                    {
                        this.mNEPName = string.Empty;    
                    }
                }
                else
                {
                    // The lookup takes the first VAEP in AEPList whose name matches exactly and
                    // skips items of other types. If nothing matches, the reference and the stored
                    // name stay unchanged.
                    if ((mVAEPProxy.ReliableAEP == null) || (mVAEPProxy.ReliableAEP.Name != value))
                    {
                        foreach (ModelItemBase modelItem in mSomeIPBindingWrapper.AEPList)
                        {
                            VAEP vAEP = modelItem as VAEP;
                            if ((vAEP != null) && (vAEP.Name == value))
                            {
                                // The model keeps the endpoint's AEP, not the VAEP item. The
                                // stored name now follows this endpoint's network endpoint,
                                // replacing a name taken from the unreliable side.
                                this.mVAEPProxy.ReliableAEP = vAEP.AEP;
                                if (mVAEPProxy.ReliableAEP.NEP != null)
                                {
                                    this.mNEPName = mVAEPProxy.ReliableAEP.NEP.Name;
                                }
                                else
                                {
                                    this.mNEPName = string.Empty;
                                }

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the UnreliableAEPName
        /// </summary>
        public string UnreliableAEPName
        {
            get
            {
                if (mVAEPProxy.UnreliableAEP != null)
                {
                    return mVAEPProxy.UnreliableAEP.Name;
                }

                return string.Empty;
            }

            set
            {
                // Same steps as the reliable setter with the roles swapped, so the stored name
                // falls back to the reliable endpoint's network endpoint.
                if ((mVAEPProxy.UnreliableAEP != null) && string.IsNullOrWhiteSpace(value))
                {
                    mVAEPProxy.UnreliableAEP = null;
                    // ReliableAEPName returns the empty string when ReliableAEP is null, so
                    // ReliableAEP is dereferenced only when it exists.
                    if ((this.ReliableAEPName != string.Empty) && (mVAEPProxy.ReliableAEP.NEP != null))
                    {
                        this.mNEPName = mVAEPProxy.ReliableAEP.NEP.Name;
                    }
                    else
                    {
                        this.mNEPName = string.Empty;
                    }
                }
                else
                {
                    if ((mVAEPProxy.UnreliableAEP == null) || (mVAEPProxy.UnreliableAEP.Name != value))
                    {
                        foreach (ModelItemBase modelItem in mSomeIPBindingWrapper.AEPList)
                        {
                            VAEP vAEP = modelItem as VAEP;
                            if ((vAEP != null) && (vAEP.Name == value))
                            {
                                this.mVAEPProxy.UnreliableAEP = vAEP.AEP;
                                if (mVAEPProxy.UnreliableAEP.NEP != null)
                                {
                                    this.mNEPName = mVAEPProxy.UnreliableAEP.NEP.Name;
                                }
                                else
                                {
                                    this.mNEPName = string.Empty;
                                }

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the MulticastAEPName.
        /// </summary>
        public string MulticastAEPName
        {
            get
            {
                if (mVAEPProxy.MulticastAEP != null)
                {
                    return mVAEPProxy.MulticastAEP.Name;
                }

                return string.Empty;
            }

            set
            {
                // The multicast reference is cleared by the none-item resource string rather than
                // by a blank value, and no network endpoint name is kept for it.
                if ((mVAEPProxy.MulticastAEP != null) && (value == Resources.StrNoneItem))
                {
                    mVAEPProxy.MulticastAEP = null;
                }
                else
                {
                    if ((mVAEPProxy.MulticastAEP == null) || ((mVAEPProxy.MulticastAEP != null) && (mVAEPProxy.MulticastAEP.Name != value)))
                    {
                        // Same first-exact-match lookup as the other setters; an unknown name,
                        // including a blank one, leaves the multicast reference unchanged.
                        foreach (ModelItemBase modelItem in mSomeIPBindingWrapper.AEPList)
                        {
                            VAEP vAEP = modelItem as VAEP;
                            if ((vAEP != null) && (vAEP.Name == value))
                            {
                                this.mVAEPProxy.MulticastAEP = vAEP.AEP;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the AEPProxy.
        /// </summary>
        public VAEPProxy AEPProxy
        {
            get
            {
                return mVAEPProxy;
            }
        }

        /// <summary>
        /// Sets the AEP-reference.
        /// </summary>
        /// <param name="newVAEPProxy">The new reference.</param>
        internal void SetAEPProxyReference(VAEPProxy newVAEPProxy)
        {
            // Only the model reference changes. mNEPName keeps the previous item's value until a
            // setter or the AEPProxy_NEP getter updates it.
            mVAEPProxy = newVAEPProxy;
        }

    }
}
