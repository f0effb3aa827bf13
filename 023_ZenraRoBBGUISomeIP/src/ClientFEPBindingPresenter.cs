/*
 * Presents one service FEP's client binding for editing: it exposes the FEP's name, its
 * communication object's name, a glued or unglued image index and the chosen AEP proxy. The model
 * side is an optional VClientFEPConfig that holds the proxy. When no config exists yet, the first
 * non-null proxy assigned makes the SOMEIPBindingWrapper create and add one, and the
 * ClientFEPConfigCreated event hands it on. Clearing the proxy leaves the config in place with a
 * null proxy.
 */
using System;
using ZenraRo.FunctionBus.Editing;
using FEPState = ZenraRo.FunctionBus.FEPState;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Properties;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// ClientFEP Binding Presenter class
    /// </summary>
    internal class ClientFEPBindingPresenter
    {
        /// <summary>
        /// ServiceFEP object
        /// </summary>
        private IServiceFEP mFEP;

        /// <summary>
        /// VClientFEPConfig object
        /// </summary>
        private VClientFEPConfig mClientFEPConfig;

        /// <summary>
        /// IAEPProxy object
        /// </summary>
        private IAEPProxy mAEPProxy;

        /// <summary>
        /// Image index to be displayed
        /// </summary>
        private int mImageIndex;

        /// <summary>
        /// SOMEIPBindingWrapper object.
        /// </summary>
        private SOMEIPBindingWrapper mSomeIPBindingWrapper;

        /// <summary>
        /// Called with the FEP and the config that the AEPProxy setter has just created and added
        /// through the wrapper.
        /// </summary>
        public delegate void ClientFEPConfigCreatedHandler(IServiceFEP serviceFEP, VClientFEPConfig clientFEPConfig);

        /// <summary>
        /// ClientFEPConfig created eventhandler.
        /// </summary>
        public event ClientFEPConfigCreatedHandler ClientFEPConfigCreated;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fep">FEP Object</param>
        /// <param name="clientFEPConfig">VClientFEPConfig Object</param>
        /// <param name="someIPBindingWrapper">SOMEIPBindingWrapper Object.</param>
        public ClientFEPBindingPresenter(IServiceFEP fep, VClientFEPConfig clientFEPConfig, SOMEIPBindingWrapper someIPBindingWrapper)
        {
            mSomeIPBindingWrapper = someIPBindingWrapper;
            mFEP = fep;
            mClientFEPConfig = clientFEPConfig;
            // The proxy starts unset and is copied from the config only when one is given, so a
            // presenter for an unbound FEP reports no proxy.
            mAEPProxy = null;

            if (mClientFEPConfig != null)
            {
                mAEPProxy = mClientFEPConfig.AEPProxy;
            }

            // fep must not be null. A Glued FEP gives index 0 and Unglued gives 1; any other state
            // leaves the field at its default, which is also 0.
            if (fep.State == FEPState.Glued)
            {
                mImageIndex = 0;
            }
            else if (fep.State == FEPState.Unglued)
            {
                mImageIndex = 1;
            }
        }

        /// <summary>
        /// Gets image index.
        /// </summary>
        public int ImageIndex { get { return mImageIndex; } }

        /// <summary>
        /// Gets FEP Name.
        /// </summary>
        public string FEPName { get { return mFEP.Name; } }

        /// <summary>
        /// Gets CommunicationObject name.
        /// </summary>
        public string COName { get { return mFEP.CommunicationObject.Name; } }

        /// <summary>
        /// Gets and Sets AEPProxy.
        /// </summary>
        public IAEPProxy AEPProxy
        {
            get
            {
                return mAEPProxy;
            }

            set
            {
                // Assigning the current value does nothing. Clearing writes null into the existing
                // config but keeps the config itself.
                if (mAEPProxy != value && value == null)
                {
                    mAEPProxy = null;

                    if (mClientFEPConfig != null)
                    {
                        mClientFEPConfig.AEPProxy = mAEPProxy;
                    }
                }
                else if (mAEPProxy != value && value != null)
                {
                    mAEPProxy = value;

                    if (mClientFEPConfig == null)
                    {
                        // With no config yet, the wrapper builds one for this FEP with the new
                        // proxy and the presenter keeps it, so later assignments take the else
                        // branch.
                        mClientFEPConfig = mSomeIPBindingWrapper.CreateAndAddClientFEPConfig(mFEP, mAEPProxy);

                        if (ClientFEPConfigCreated != null)
                        {
                            ClientFEPConfigCreated(mFEP, mClientFEPConfig);
                        }
                    }
                    else
                    {
                        mClientFEPConfig.AEPProxy = mAEPProxy;
                    }
                }
            }
        }

        /// <summary>
        /// Gets and Sets AEPProxy Name
        /// </summary>
        public string AEPProxyName
        {
            get
            {
                // With no proxy the name reads as an empty string rather than null.
                if (mAEPProxy == null)
                {
                    return string.Empty;
                }

                return mAEPProxy.Name;
            }

            set
            {

            }
        }
    }
}
