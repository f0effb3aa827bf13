using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// SecOC Profile configuration
    /// </summary>
    internal class SecOCProfile : FunctionBusObjectBase, ZenraRo.FunctionBus.Editing.ISecOCProfile
    {
        /// <summary>
        /// Seven fields; their write order and read order must match exactly.
        /// </summary>
        private System.String mAuthAlgorithm;
        private uint mAuthInfoTxLength;
        private uint mAuthenticationRetries;
        private uint mFreshnessTimeStampTimePeriodFactor;
        private uint mFreshnessValueLength;
        private uint mFreshnessValueTxLength;
        /// <summary>
        /// Written and read as a boolean, placed last in the archive.
        /// </summary>
        private System.Boolean mUseFreshnessTimeStamp;
        #region Properties
        /// <summary>
        /// algorithm name parameter used to calculate authentication information (MAC/CMAC) from
        /// authentication data.
        /// Shall be one of:
        /// 'CMAC_AES128', 
        /// 'CMAC_SHA256', 
        /// 'HMAC_SHA256'
        /// </summary>
        public virtual System.String AuthAlgorithm
        {
            // Stored unchecked against the listed algorithm names.
            set { mAuthAlgorithm = value; }
            get
            {
                return mAuthAlgorithm;
            }
        }
        /// <summary>
        /// Sets the 'AuthAlgorithm' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeAuthAlgorithm(System.String aString)
        {
            AuthAlgorithm = aString;
        }
        /// <summary>
        /// Authenticator length truncation of the transmitted authenticator to the given length
        /// </summary>
        public virtual uint AuthInfoTxLength
        {
            // No check relates this length to the length of the chosen algorithm's output.
            set { mAuthInfoTxLength = value; }
            get
            {
                return mAuthInfoTxLength;
            }
        }
        /// <summary>
        /// Sets the 'AuthInfoTxLength' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeAuthInfoTxLength(uint aUint32)
        {
            AuthInfoTxLength = aUint32;
        }
        /// <summary>
        /// Additional verification attempts to successfully verify with increased freshness value
        /// </summary>
        public virtual uint AuthenticationRetries
        {
            set { mAuthenticationRetries = value; }
            get
            {
                return mAuthenticationRetries;
            }
        }
        /// <summary>
        /// Sets the 'AuthenticationRetries' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeAuthenticationRetries(uint aUint32)
        {
            AuthenticationRetries = aUint32;
        }
        /// <summary>
        /// freshness value specific configuration parameter used in conjunction with the time base
        /// to identify if freshness value reset is required
        /// </summary>
        public virtual uint FreshnessTimeStampTimePeriodFactor
        {
            set { mFreshnessTimeStampTimePeriodFactor = value; }
            get
            {
                return mFreshnessTimeStampTimePeriodFactor;
            }
        }
        /// <summary>
        /// Sets the 'FreshnessTimeStampTimePeriodFactor' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeFreshnessTimeStampTimePeriodFactor(uint aUint32)
        {
            FreshnessTimeStampTimePeriodFactor = aUint32;
        }
        /// <summary>
        /// length of freshness value to be used to generate the authenticator
        /// </summary>
        public virtual uint FreshnessValueLength
        {
            // No check that this is at least FreshnessValueTxLength.
            set { mFreshnessValueLength = value; }
            get
            {
                return mFreshnessValueLength;
            }
        }
        /// <summary>
        /// Sets the 'FreshnessValueLength' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeFreshnessValueLength(uint aUint32)
        {
            FreshnessValueLength = aUint32;
        }
        /// <summary>
        /// length of freshness value to be truncated and transmitted in the secured I-PDU
        /// </summary>
        public virtual uint FreshnessValueTxLength
        {
            set { mFreshnessValueTxLength = value; }
            get
            {
                return mFreshnessValueTxLength;
            }
        }
        /// <summary>
        /// Sets the 'FreshnessValueTxLength' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeFreshnessValueTxLength(uint aUint32)
        {
            FreshnessValueTxLength = aUint32;
        }
        /// <summary>
        ///  (type comment not available: Useful for statically implemented authentication/verification where the timestamp is used instead of counter synchronization.)
        /// </summary>
        public virtual System.Boolean UseFreshnessTimeStamp
        {
            // The marshalling attribute sets the boolean to one byte when it crosses to native
            // code.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { mUseFreshnessTimeStamp = value; }
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return mUseFreshnessTimeStamp;
            }
        }
        /// <summary>
        ///  (type comment not available: Useful for statically implemented authentication/verification where the timestamp is used instead of counter synchronization.)
        /// </summary>
        public virtual void ChangeUseFreshnessTimeStamp([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean aBoolean)
        {
            // Routed through the virtual setter so overrides apply.
            UseFreshnessTimeStamp = aBoolean;
        }
        #endregion
        #region Unique Class Id
        /// <summary>
        /// Creates an instance from the given archive
        /// </summary>
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            // Used as the factory the registry calls for this class id.
            return new SecOCProfile(archive);
        }
        internal static ZenraRo.FunctionBus.Uuid sClassId;
        /// <summary>
        /// The UUID making this class unique. The id's for all classes available at runtime are registered in the central ClassRegistry.
        /// </summary>
        public override ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                // Unset until RegisterForSerialization has run.
                return sClassId;
            }
        }
        #endregion
        /// <summary>
        /// Fake de-serialization constructor embedding the type name into the method
        /// </summary>
        protected SecOCProfile(ZenraRo.FunctionBus.BinaryReadArchive archive)
            : base(archive) 
        {
            /* Attributes from Model: SecOCProfile */
            System.String authAlgorithm = null;
            // Fields are read in the order AuthAlgorithm, the five integers, then
            // UseFreshnessTimeStamp, as SerializeData writes them.
            archive.Get(ref authAlgorithm);
            AuthAlgorithm = authAlgorithm;
            System.UInt32 authinfotxlength = 0;
            archive.Get(ref authinfotxlength);
            AuthInfoTxLength = authinfotxlength;
            System.UInt32 authenticationretries = 0;
            archive.Get(ref authenticationretries);
            AuthenticationRetries = authenticationretries;
            System.UInt32 freshnesstimestamptimeperiodfactor = 0;
            archive.Get(ref freshnesstimestamptimeperiodfactor);
            FreshnessTimeStampTimePeriodFactor = freshnesstimestamptimeperiodfactor;
            System.UInt32 freshnessvaluelength = 0;
            archive.Get(ref freshnessvaluelength);
            FreshnessValueLength = freshnessvaluelength;
            System.UInt32 freshnessvaluetxlength = 0;
            archive.Get(ref freshnessvaluetxlength);
            FreshnessValueTxLength = freshnessvaluetxlength;
            // Defaults to false only until the archive value replaces it.
            System.Boolean usefreshnesstimestamp = false;
            archive.Get(ref usefreshnesstimestamp);
            UseFreshnessTimeStamp = usefreshnesstimestamp;
        }
        /// <summary>
        /// Non-serialization constructor
        /// </summary>
        public SecOCProfile() :
            base()
        {
            // Only AuthAlgorithm needs setting, because it is the only reference-type field; the
            // archive path may still give null.
            mAuthAlgorithm = System.String.Empty;
        }
        /// <summary>
        /// Serializes all attributes, associations and compositions
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            // Base data first, then the fields in the constructor's read order.
            base.SerializeData(archive);
            /* Attributes from Model */
            archive.Add(AuthAlgorithm);
            archive.Add(AuthInfoTxLength);
            archive.Add(AuthenticationRetries);
            archive.Add(FreshnessTimeStampTimePeriodFactor);
            archive.Add(FreshnessValueLength);
            archive.Add(FreshnessValueTxLength);
            archive.Add(UseFreshnessTimeStamp);
        }
        #region FunctionObject - Factory Methods & Unique id
        /// <summary>
        /// Registers the unique class-id with the central registry.
        /// </summary>
        internal static void RegisterForSerialization()
        {
            // The registry key name must stay stable for existing archives to load.
            sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("SecOCProfile", CreateFromBinaryData);
        }
        #endregion
    }
}
