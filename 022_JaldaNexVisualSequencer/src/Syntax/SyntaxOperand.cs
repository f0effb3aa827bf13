/*
 * Describes one operand of an operator, read from its XML node: its syntax type, whether it needs
 * write access, whether it uses a value table, and three numeric ranges. Init parses the
 * attributes once. Refresh recomputes IsAllowed from the allowed syntax types and the access
 * rights under the current options, and the owning operator calls it again on every refresh of its
 * own. GetMinMax picks one of the stored ranges according to the requested numeric type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace JaldaNex.VisualSequencer.Syntax
{
    class SyntaxOperand
    {
        private XmlNode mXmlNode;
        private SyntaxType mSyntaxType;
        private SyntaxTypeItem mSyntaxTypeItem;

        /// <summary>
        /// True only when the access attribute equals "write" ignoring case. Any other value,
        /// "readwrite" included, leaves it false.
        /// </summary>
        private bool mRequiresWriteAccess;
        /// <summary>
        /// Stays false when the attribute is missing or is not a valid boolean, because a failed
        /// TryParse sets its out value to false.
        /// </summary>
        private bool mUseValueTable;

        private long mIntegerMin;
        private long mIntegerMax;
        private ulong mUIntMin;
        private ulong mUIntMax;
        private double mDoubleMin;
        private double mDoubleMax;

        public SyntaxOperand(XmlNode xmlNode, IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            mXmlNode = xmlNode;

            Init(allowedSyntaxTypes);
            Refresh(allowedSyntaxTypes, syntaxOptionData);
        }

        private void Init(IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes)
        {
            // read syntax type
            XmlNode xmlType = mXmlNode.Attributes.GetNamedItem("type");
            if (xmlType != null)
            {
                mSyntaxType = SyntaxHelpers.GetSyntaxType(xmlType.Value);
            }

            mSyntaxTypeItem = SyntaxHelpers.GetSyntaxTypeItem(mSyntaxType, allowedSyntaxTypes);

            // read access attribute
            XmlNode xmlAccess = mXmlNode.Attributes.GetNamedItem("access");
            if (xmlAccess != null)
            {
                mRequiresWriteAccess = xmlAccess.Value.Equals("write", StringComparison.OrdinalIgnoreCase);
            }

            // read value table usage
            XmlNode xmlValueTable = mXmlNode.Attributes.GetNamedItem("useValueTable");
            if (xmlValueTable != null)
            {
                bool.TryParse(xmlValueTable.Value, out mUseValueTable);
            }

            // read min max settings
            bool is64bit = false;
            XmlNode xmlIs64bit = mXmlNode.Attributes.GetNamedItem("is64bit");
            if (xmlIs64bit != null)
            {
                // This comparison is case-sensitive, unlike the "access" and "useValueTable"
                // attributes.
                is64bit = "true".Equals(xmlIs64bit.Value);
            }

            // The integer and unsigned ranges honour the 64-bit flag, while the double range
            // always uses false.
            SyntaxHelpers.ReadMinMax(mXmlNode, out mIntegerMin, out mIntegerMax, is64bit);
            SyntaxHelpers.ReadMinMax(mXmlNode, out mUIntMin, out mUIntMax, is64bit);
            SyntaxHelpers.ReadMinMax(mXmlNode, out mDoubleMin, out mDoubleMax, false);
        }

        public void Refresh(IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            // Starts from whether the type is allowed at all. The &= steps that follow can only
            // turn a true result into false, never the other way round.
            mIsAllowed = allowedSyntaxTypes.Keys.Contains<SyntaxType>(mSyntaxType);
            // The operand is checked for read access, and also for write access if its access attribute requires it.
            mIsAllowed &= mSyntaxTypeItem.IsAccessAllowed(AccessType.Read, syntaxOptionData);
            if (mRequiresWriteAccess)
            {
                mIsAllowed &= mSyntaxTypeItem.IsAccessAllowed(AccessType.Write, syntaxOptionData);
            }
        }

        #region public members
        public SyntaxType SyntaxType { get { return mSyntaxType; } }

        public bool UseValueTable { get { return mUseValueTable; } }

        public bool IsAllowed { get { return mIsAllowed; } }

        public bool RequiresWriteAccess()
        {
            return mRequiresWriteAccess;
        }

        public void GetMinMax<T>(out T min, out T max)
            where T : struct
        {
            // The zero of T, cast to dynamic, selects the matching private overload at run time,
            // so T is expected to be long, ulong or double.
            min = GetMin((dynamic)new T());
            max = GetMax((dynamic)new T());
        }

        #endregion

        #region private members
        /// <summary>
        /// Starts true but is overwritten by the Refresh call in the constructor.
        /// </summary>
        private bool mIsAllowed = true;

        /// <summary>
        /// The parameter only selects the overload, and its value is ignored.
        /// </summary>
        private long GetMin(long x) { return mIntegerMin; }
        private long GetMax(long x) { return mIntegerMax; }

        private ulong GetMin(ulong x) { return mUIntMin; }
        private ulong GetMax(ulong x) { return mUIntMax; }

        private double GetMin(double x) { return mDoubleMin; }
        private double GetMax(double x) { return mDoubleMax; }
        #endregion
    }
}
