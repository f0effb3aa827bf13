namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// This class will be used to represent the IPv4 interface in the GUI.
    /// </summary>
    internal class VIPv4Config : VIPConfig
    {
        #region Member

        /// <summary>
        /// Subnet address of the IPv4 config.
        /// </summary>
        private string mSubNetAddress;

        /// <summary>
        /// Subnet mask of the IPv4Config.
        /// </summary>
        private string mSubNetMask;

        #endregion

        #region Constructor

        /// <summary>
        /// The subnet address and mask are cached at construction time, like the base class's
        /// cached references.
        /// </summary>
        public VIPv4Config(IIPv4Config ipv4Config, ISOMEIPBinding someIPBinding)
            :base(ipv4Config, someIPBinding)
        {
            mSubNetAddress = ipv4Config.SubNetAddress;
            mSubNetMask = ipv4Config.SubNetMask;
        }

        #endregion

        #region IIPConfig

        /// <summary>
        /// Subnet address
        /// </summary>
        public override string SubNetAddress
        {
            get
            {
                return mSubNetAddress;
            }
            set
            {
                // Ordinal string comparison. The model is changed before the cache, then property
                // listeners are notified; this is the only setter here that raises
                // ModelItemPropertyChanged.
                if (mSubNetAddress != value)
                {
                    (IPConfig as IIPv4Config).ChangeSubNetAddress(value);
                    mSubNetAddress = value;
                    FireModelItemPropertyChanged();
                }
            }
        }

        #endregion IIPConfig

        /// <summary>
        /// To manage IPv4 Subnet mask
        /// </summary>
        public string SubNetMask
        {
            get
            {
                return mSubNetMask;
            }
            set
            {
                // Unlike SubNetAddress, a mask change updates the model and the cache but raises
                // no property-changed event.
                if (mSubNetMask != value)
                {
                    (IPConfig as IIPv4Config).ChangeSubNetMask(value);
                    mSubNetMask = value;
                }
            }
        }
    }
}
