namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// This class will be used to represent the IPv6 interface in the GUI.
    /// </summary>
    internal class VIPv6Config : VIPConfig
    {
        #region Member

        /// <summary>
        /// Subnet address of the IPv6 config.
        /// </summary>
        private string mSubNetAddress;

        /// <summary>
        /// Prefix value for IPv6.
        /// </summary>
        private uint mPrefix;

        #endregion

        #region Constructor

        /// <summary>
        /// The subnet address and prefix are cached from the model once, when the wrapper is
        /// created.
        /// </summary>
        public VIPv6Config(IIPv6Config ipv6Config, ISOMEIPBinding someIPBinding)
            :base(ipv6Config, someIPBinding)
        {
            mSubNetAddress = ipv6Config.SubNetAddress;
            mPrefix = ipv6Config.Prefix;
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
                // The model is updated and then the cache. No ModelItemPropertyChanged is raised
                // here, unlike the IPv4 subnet setter.
                if (mSubNetAddress != value)
                {
                    (IPConfig as IIPv6Config).ChangeSubNetAddress(value);
                    mSubNetAddress = value;
                }
            }
        }

        #endregion IIPConfig

        /// <summary>
        /// Prefix configure
        /// </summary>
        public uint Prefix
        {
            get
            {
                return mPrefix;
            }
            set
            {
                // Unsigned, so a negative prefix cannot be stored. The model is updated only when
                // the value differs, and no event is raised.
                if (mPrefix != value)
                {
                    (IPConfig as IIPv6Config).ChangePrefix(value);
                    mPrefix = value;
                }
            }
        }
    }
}
