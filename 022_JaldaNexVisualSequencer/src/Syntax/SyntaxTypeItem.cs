using System;
using System.Collections.Generic;

namespace JaldaNex.VisualSequencer.Syntax
{
    /// <summary>
    /// Contains the configuration of a syntax item (xml node).
    /// </summary>
    class SyntaxTypeItem
    {
        private List<SyntaxOptionRequirement> mOptionRequirements = new List<SyntaxOptionRequirement>();
        private Dictionary<AccessOption, AccessType> mAccess = new Dictionary<AccessOption, AccessType>();

        // xml node
        private System.Xml.XmlNode mXmlNode;
        private SyntaxType mSyntaxType;

        // status flags
        private bool mIsAllowed = true;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="component">The component whose options the caninioption requirements read.</param>
        /// <param name="xmlNode">XmlNode contains the configuration of a syntax item.</param>
        /// <param name="syntaxOptionData">SyntaxOptionData</param>
        public SyntaxTypeItem(VisualSequencerComponent component, System.Xml.XmlNode xmlNode, SyntaxOptionData syntaxOptionData)
        {
            mXmlNode = xmlNode;
            // Order matters. Every access option gets its default before Init overrides some of
            // them, and the requirements must be parsed before Refresh evaluates them.
            InitDefaultValues();
            Init(component);
            Refresh(syntaxOptionData);
        }

        private void InitDefaultValues()
        {
            // initializes the access enum.
            Array accessOptionValues = Enum.GetValues(typeof(AccessOption));
            foreach (AccessOption accessOption in accessOptionValues)
            {
                // Every AccessOption gets an entry, so the indexer lookups in IsAccessAllowed
                // never miss. An option the XML does not mention grants full ReadWrite access.
                mAccess.Add(accessOption, AccessType.ReadWrite);
            }
        }

        private void Init(VisualSequencerComponent component)
        {
            // first get and parse the type.
            System.Xml.XmlNode xmlTypeAttribute = mXmlNode.Attributes.GetNamedItem("type");
            // Without a type attribute nothing is parsed. The item keeps the default SyntaxType,
            // has no requirements (so it is always allowed) and has ReadWrite access in every
            // mode.
            if (xmlTypeAttribute != null)
            {
                mSyntaxType = SyntaxHelpers.GetSyntaxType(xmlTypeAttribute.Value);

                // get option requirements.
                System.Xml.XmlNodeList xmlOptionRequirements = mXmlNode.SelectNodes("child::optionrequirement");

                foreach (System.Xml.XmlNode xmlOptRequirementNode in xmlOptionRequirements)
                {
                    // Child names are matched case-insensitively. Unrecognised children are
                    // skipped silently, and each recognised one adds a separate requirement, so
                    // duplicates all have to hold.
                    foreach (System.Xml.XmlNode xmlNode in xmlOptRequirementNode.ChildNodes)
                    {
                        // the applicationtype option.
                        if (xmlNode.Name.Equals("apptype", StringComparison.OrdinalIgnoreCase))
                        {
                            ApplicationType appType = SyntaxOptionRequirement.GetApplicationType(xmlNode.InnerText);
                            mOptionRequirements.Add(new SyntaxOptionRequirement(appType));
                        }
                        // the bustype option.
                        else if (xmlNode.Name.Equals("bustype", StringComparison.OrdinalIgnoreCase))
                        {
                            BusType busType = SyntaxOptionRequirement.GetBusType(xmlNode.InnerText);
                            mOptionRequirements.Add(new SyntaxOptionRequirement(busType));
                        }
                        // the cfgoption option.
                        else if (xmlNode.Name.Equals("cfgtype", StringComparison.OrdinalIgnoreCase))
                        {
                            var cfgType = SyntaxOptionRequirement.GetCfgOption(xmlNode.InnerText);
                            mOptionRequirements.Add(new SyntaxOptionRequirement(cfgType));
                        }
                        // the executionmode option.
                        else if (xmlNode.Name.Equals("execmode", StringComparison.OrdinalIgnoreCase))
                        {
                            ExecModeReq execMode = SyntaxOptionRequirement.GetExecModeReq(xmlNode.InnerText);
                            mOptionRequirements.Add(new SyntaxOptionRequirement(execMode));
                        }
                        // the caninioption option.
                        else if (xmlNode.Name.Equals("caninioption", StringComparison.OrdinalIgnoreCase))
                        {
                            var caninioption = SyntaxOptionRequirement.GetVisualSequencerOption(component, xmlNode.InnerText);
                            mOptionRequirements.Add(new SyntaxOptionRequirement(caninioption));
                        }
                    }
                }

                // get access.
                System.Xml.XmlNodeList xmlOptionAccess = mXmlNode.SelectNodes("child::access");
                foreach (System.Xml.XmlNode xmlAccess in xmlOptionAccess)
                {
                    System.Xml.XmlNodeList xmlAccesChilds = xmlAccess.ChildNodes;
                    foreach (System.Xml.XmlNode xmlAccesChild in xmlAccesChilds)
                    {
                        AccessOption accessOption;
                        AccessType accessType;
                        // An entry is applied only if both its element name and its text match
                        // enum names. Anything else is ignored and leaves the default in place.
                        if (TryGetAccessOption(xmlAccesChild.Name, out accessOption) && TryGetAccessType(xmlAccesChild.InnerText, out accessType))
                        {
                            // The indexer overwrites the default. If the same option appears more
                            // than once, the last entry in document order wins.
                            mAccess[accessOption] = accessType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshs current dependencies.
        /// </summary>
        /// <param name="syntaxOptionData">The SyntaxOptionData.</param>
        public void Refresh(SyntaxOptionData syntaxOptionData)
        {
            // The flag is reset so that each Refresh reflects only the given option data. With no
            // requirements the item stays allowed.
            mIsAllowed = true;
            // all defined option must be TRUE that this element can be used.
            foreach (var optionRequirement in mOptionRequirements)
            {
                // Requirements are ANDed, and all of them are evaluated. A single failing
                // requirement makes the element unusable.
                mIsAllowed &= optionRequirement.IsAllowed(syntaxOptionData);
            }
        }

        /// <summary>
        /// Verifies whether a required access for an exec mode is allowed.
        /// </summary>
        /// <param name="requiredAccess">The required access for an exec mode.</param>
        /// <param name="syntaxOptionData">The SyntaxOptionData.</param>
        /// <returns>True - if the required access is allowed, false - if no.</returns>
        public bool IsAccessAllowed(AccessType requiredAccess, SyntaxOptionData syntaxOptionData)
        {
            // the current access
            AccessType currentAccess = AccessType.ReadWrite;
            // set the current access depending on execution mode.
            if (syntaxOptionData.ExecMode == JaldaNex.VisualSequencerServices.ISequenceStub.ExecMode.Standard)
            {
                // Any other execution mode keeps ReadWrite, so access is not restricted there.
                currentAccess = mAccess[AccessOption.Standard];
            }
            else if (syntaxOptionData.ExecMode == JaldaNex.VisualSequencerServices.ISequenceStub.ExecMode.Onboard)
            {
                currentAccess = mAccess[AccessOption.OnBoard];
            }

            // The required access is checked against the configured one. For example, if the mode
            // is configured as Read, a Read request returns true, while Write and ReadWrite
            // requests return false.
            switch (requiredAccess)
            {
                case AccessType.ReadWrite:
                    return currentAccess == AccessType.ReadWrite;
                case AccessType.Write:
                    return (currentAccess == AccessType.ReadWrite || currentAccess == AccessType.Write);
                case AccessType.Read:
                    return (currentAccess == AccessType.ReadWrite || currentAccess == AccessType.Read);
                case AccessType.None:
                    // Requiring no access always succeeds, whatever is configured.
                    return true;
                default:
                    // Enum values not listed above are never granted.
                    return false;
            }
        }

        /// <summary>
        /// The syntax type of this element.
        /// </summary>
        public SyntaxType SyntaxType
        {
            get { return mSyntaxType; }
        }

        /// <summary>
        /// Gets if it is allowed to use this element concerning the option requirements.
        /// </summary>
        public bool IsAllowed
        {
            get { return mIsAllowed; }
        }

        /// <summary>
        /// Tries to convert the specified name into a corresponding AccessOption value.
        /// </summary>
        /// <param name="name">The name which should be converted.</param>
        /// <param name="accessOption">The corresponding AccessOption.</param>
        /// <returns>True - if the name was sucessfully converted into a corresponding AccessOption value.</returns>
        private bool TryGetAccessOption(string name, out AccessOption accessOption)
        {
            // This value is only a placeholder for the out parameter. Callers must use it only
            // when the method returns true.
            accessOption = AccessOption.Standard;
            Array accessOptionValues = Enum.GetValues(typeof(AccessOption));

            foreach (AccessOption option in accessOptionValues)
            {
                // The element name must equal an enum member name, ignoring case. The first
                // matching member is returned.
                if (option.ToString().Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    accessOption = option;
                    return true;
                }
            }

            // nothing found...
            return false;
        }

        /// <summary>
        /// Tries to convert the specified name into a corresponding AccessType value.
        /// </summary>
        /// <param name="name">The name which should be converted.</param>
        /// <param name="accessType">The corresponding AccessType.</param>
        /// <returns>True - if the name was sucessfully converted into a corresponding AccessType value.</returns>
        private bool TryGetAccessType(string name, out AccessType accessType)
        {
            // This is a placeholder as well. It is meaningful only when the method returns true.
            accessType = AccessType.ReadWrite;
            Array accessTypeValues = Enum.GetValues(typeof(AccessType));
            foreach (AccessType type in accessTypeValues)
            {
                // The text is compared with the member names, ignoring case. Surrounding
                // whitespace in the XML text prevents a match.
                if (type.ToString().Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    accessType = type;
                    return true;
                }
            }

            // nothing found...
            return false;
        }
    }
}
