/*
 * Presents one service FEP and its optional server configuration as a list row: FEP and
 * communication-object names, an image index from the connection state, the AEP proxy name and the
 * instance ID as text. The configuration may be null at construction. In that case the AEPProxy
 * setter creates it through the binding wrapper the first time a non-null proxy is assigned, then
 * raises ServerFEPConfigCreated. Clearing the proxy only detaches it from an existing
 * configuration and never removes the configuration. Instance ID edits are dropped while no
 * configuration exists.
 */
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.FunctionBus.Editing;
using FEPState = ZenraRo.FunctionBus.FEPState;

namespace ZenraRo.BBGUI.SomeIP
{
    internal class ServerFEPBindingPresenter
    {
        #region Events

        /// <summary>
        /// Raised only from the AEPProxy setter, right after the wrapper has created and added a
        /// new configuration for the FEP.
        /// </summary>
        public delegate void ServerFEPConfigCreatedHandler(IServiceFEP serviceFEP, VServerFEPConfig serverFEPConfig);
        public event ServerFEPConfigCreatedHandler ServerFEPConfigCreated;

        #endregion

        #region member

        IServiceFEP mFEP = null;
        VServerFEPConfig mServerFEPConfig = null;
        IAEPProxy mAEPProxy = null;
        int mImageIndex = 0;
        SOMEIPBindingWrapper mSomeIPBindingWrapper = null;

        #endregion

        #region Construction

        public ServerFEPBindingPresenter(IServiceFEP fep, VServerFEPConfig serverFEPConfig, SOMEIPBindingWrapper someIPBindingWrapper)
        {
            mSomeIPBindingWrapper = someIPBindingWrapper;
            mFEP = fep;
            mServerFEPConfig = serverFEPConfig;

            // The proxy is cached from the configuration so that AEPProxyName and AEPProxy still
            // work when no configuration exists yet.
            mAEPProxy = null;
            if (mServerFEPConfig != null)
            {
                mAEPProxy = mServerFEPConfig.AEPProxy;
            }

            // CONNECTED maps to image 0 and UNCONNECTED to 1; any other state keeps the default 0.
            if (fep.State == FEPState.CONNECTED)
            {
                mImageIndex = 0;
            }
            else if (fep.State == FEPState.UNCONNECTED)
            {
                mImageIndex = 1;
            }
        }

        #endregion

        #region Accessor

        public int ImageIndex
        {
            get { return mImageIndex; }
        }

        public string FEPName
        {
            get
            {
                return mFEP.Name;
            }
        }

        public string COName
        {
            get
            {
                return mFEP.CommunicationObject.Name;
            }
        }

        public string AEPProxyName
        {
            get
            {
                if (mAEPProxy == null)
                {
                    return string.Empty;
                }

                return mAEPProxy.Name;
            }

            // Assignments through this property are discarded; the proxy changes only through
            // AEPProxy.
            set
            {
            }
        }

        public string ServerFEPConfig_InstanceID
        {
            get
            {
                if (mServerFEPConfig != null)
                {
                    return mServerFEPConfig.InstanceId.ToString();
                }

                return string.Empty;
            }
            set
            {
                uint valueNumber = 0;
                // Text such as "-1", "abc" or "4294967296" fails to parse as uint and is dropped
                // without any change.
                if (uint.TryParse(value, out valueNumber))
                {
                    //change value of mServerFEPConfig if it exists and the value has changed
                    if (mServerFEPConfig != null)
                    {
                        if (mServerFEPConfig.InstanceId != valueNumber)
                        {
                            mServerFEPConfig.InstanceId = valueNumber;
                        }
                    }
                }
            }
        }

        public IAEPProxy AEPProxy
        {
            get
            {
                return mAEPProxy;
            }
            set
            {
                // Assigning the current proxy again matches neither branch and does nothing, so a
                // second configuration is never created for the same proxy.
                if ((mAEPProxy != value) && (value == null))
                {
                    // no AEP Proxy connected

                    mAEPProxy = null;

                    if (mServerFEPConfig != null)
                    {
                        mServerFEPConfig.AEPProxy = mAEPProxy;
                    }
                }
                else if ((mAEPProxy != value) && (value != null))
                {
                    mAEPProxy = value;

                    if (mServerFEPConfig == null)
                    {
                        // The new configuration receives the proxy when it is created, so it is
                        // not assigned again here.
                        mServerFEPConfig = mSomeIPBindingWrapper.CreateAndAddServerFEPConfig(mFEP, mAEPProxy);  // add VServerFEPConfig object

                        if (ServerFEPConfigCreated != null)
                        {
                            ServerFEPConfigCreated(mFEP, mServerFEPConfig);
                        }
                    }
                    else
                    {
                        mServerFEPConfig.AEPProxy = mAEPProxy;
                    }
                }
            }
        }

        #endregion
    }
}
