namespace JaldaNex.IP.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JaldaNex.IP.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AdapterConfigMethodDHCP.
        /// </summary>
        internal static string AdapterConfigMethodDHCP {
            get {
                return ResourceManager.GetString("AdapterConfigMethodDHCP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AdapterConfigMethodDHCPPreassigned.
        /// </summary>
        internal static string AdapterConfigMethodDHCPPreassigned {
            get {
                return ResourceManager.GetString("AdapterConfigMethodDHCPPreassigned", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AdapterConfigMethodManual.
        /// </summary>
        internal static string AdapterConfigMethodManual {
            get {
                return ResourceManager.GetString("AdapterConfigMethodManual", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AdapterConfigMethodRFC3927.
        /// </summary>
        internal static string AdapterConfigMethodRFC3927 {
            get {
                return ResourceManager.GetString("AdapterConfigMethodRFC3927", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AddressAlreadyInUse.
        /// </summary>
        internal static string AddressAlreadyInUse {
            get {
                return ResourceManager.GetString("AddressAlreadyInUse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AddressConfiguredByDatabase.
        /// </summary>
        internal static string AddressConfiguredByDatabase {
            get {
                return ResourceManager.GetString("AddressConfiguredByDatabase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AddressExpectIPv4.
        /// </summary>
        internal static string AddressExpectIPv4 {
            get {
                return ResourceManager.GetString("AddressExpectIPv4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AddressExpectIPv6.
        /// </summary>
        internal static string AddressExpectIPv6 {
            get {
                return ResourceManager.GetString("AddressExpectIPv6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AddressExpectMacId.
        /// </summary>
        internal static string AddressExpectMacId {
            get {
                return ResourceManager.GetString("AddressExpectMacId", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AddressExpectNetmask.
        /// </summary>
        internal static string AddressExpectNetmask {
            get {
                return ResourceManager.GetString("AddressExpectNetmask", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AddressExpectPrefix.
        /// </summary>
        internal static string AddressExpectPrefix {
            get {
                return ResourceManager.GetString("AddressExpectPrefix", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AtLeastOneVlanConfiguredByDatabase.
        /// </summary>
        internal static string AtLeastOneVlanConfiguredByDatabase {
            get {
                return ResourceManager.GetString("AtLeastOneVlanConfiguredByDatabase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;Host&gt;InternalStackDescription.
        /// </summary>
        internal static string CANalyzerInternalStackDescription {
            get {
                return ResourceManager.GetString("CANalyzerInternalStackDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;Host&gt;Stack.
        /// </summary>
        internal static string CANoeStack {
            get {
                return ResourceManager.GetString("CANoeStack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IPSettingsConfiguredByDatabase.
        /// </summary>
        internal static string IPSettingsConfiguredByDatabase {
            get {
                return ResourceManager.GetString("IPSettingsConfiguredByDatabase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Info&lt;Host&gt;Stack.
        /// </summary>
        internal static string InfoCANoeStack {
            get {
                return ResourceManager.GetString("InfoCANoeStack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to InfoDefaultGateway.
        /// </summary>
        internal static string InfoDefaultGateway {
            get {
                return ResourceManager.GetString("InfoDefaultGateway", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to InfoNodeStack.
        /// </summary>
        internal static string InfoNodeStack {
            get {
                return ResourceManager.GetString("InfoNodeStack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to InfoOsStack.
        /// </summary>
        internal static string InfoOsStack {
            get {
                return ResourceManager.GetString("InfoOsStack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to InvalidDialogInput.
        /// </summary>
        internal static string InvalidDialogInput {
            get {
                return ResourceManager.GetString("InvalidDialogInput", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MtuExpectNumber.
        /// </summary>
        internal static string MtuExpectNumber {
            get {
                return ResourceManager.GetString("MtuExpectNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MulticastAddressNoAllowed.
        /// </summary>
        internal static string MulticastAddressNoAllowed {
            get {
                return ResourceManager.GetString("MulticastAddressNoAllowed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NodeStackInstance.
        /// </summary>
        internal static string NodeStackInstance {
            get {
                return ResourceManager.GetString("NodeStackInstance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NodeStackInstanceConfigured.
        /// </summary>
        internal static string NodeStackInstanceConfigured {
            get {
                return ResourceManager.GetString("NodeStackInstanceConfigured", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SubnetAlreadyInUse.
        /// </summary>
        internal static string SubnetAlreadyInUse {
            get {
                return ResourceManager.GetString("SubnetAlreadyInUse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UseHardwareMacAddressLabel.
        /// </summary>
        internal static string UseHardwareMacAddressLabel {
            get {
                return ResourceManager.GetString("UseHardwareMacAddressLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VlanAlreadyAssigned.
        /// </summary>
        internal static string VlanAlreadyAssigned {
            get {
                return ResourceManager.GetString("VlanAlreadyAssigned", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VlanConfiguredByDatabase.
        /// </summary>
        internal static string VlanConfiguredByDatabase {
            get {
                return ResourceManager.GetString("VlanConfiguredByDatabase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VlanIdError.
        /// </summary>
        internal static string VlanIdError {
            get {
                return ResourceManager.GetString("VlanIdError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VlanPrioError.
        /// </summary>
        internal static string VlanPrioError {
            get {
                return ResourceManager.GetString("VlanPrioError", resourceCulture);
            }
        }
    }
}
