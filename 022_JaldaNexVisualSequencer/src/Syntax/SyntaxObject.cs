/*
 * Builds the syntax description of one object from an XML node: its syntax type, its named
 * operators, pairs of special values and symbols, and numeric ranges for signed, unsigned and
 * floating-point values. Init parses the node once. Refresh then works out which operators are
 * allowed for the current allowed syntax types and option data, and it can run again whenever
 * those change. Each operator refreshes its own operands in turn, so allowance passes down from
 * object to operator to operand. Every operator query reads only the allowed-operator dictionary
 * that Refresh fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace JaldaNex.VisualSequencer.Syntax
{
    class SyntaxObject
    {
        /// <summary>
        /// A shared empty result that GetAllowedOperandTypes returns when it is asked about an
        /// operator name that is not allowed.
        /// </summary>
        private readonly SyntaxType[] kEmptySyntaxTypeArray = new SyntaxType[0];

        private XmlNode mXmlNode;
        /// <summary>
        /// Keeps its default enum value when the node has no type attribute.
        /// </summary>
        private SyntaxType mSyntaxType;
        private SyntaxTypeItem mSyntaxTypeItem;

        /// <summary>
        /// Keyed by operator name, so two operators with the same name make Add throw during Init.
        /// </summary>
        private Dictionary<string, SyntaxOperator> mOperators = new Dictionary<string, SyntaxOperator>();
        /// <summary>
        /// The same special pairs, stored in both directions: this map goes from value to symbol,
        /// and the next one goes from symbol to value.
        /// </summary>
        private Dictionary<string, string> mSpecialValues = new Dictionary<string, string>();
        private Dictionary<string, string> mSpecialSymbols = new Dictionary<string, string>();

        private long mIntegerMin;
        private long mIntegerMax;
        private ulong mUIntMin;
        private ulong mUIntMax;
        private double mDoubleMin;
        private double mDoubleMax;

        public SyntaxObject(XmlNode xmlNode, IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            mXmlNode = xmlNode;

            // Init has to run first, because Refresh walks the operators that Init reads.
            Init(allowedSyntaxTypes, syntaxOptionData);
            Refresh(allowedSyntaxTypes, syntaxOptionData);
        }

        private void Init(IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            // read syntax type
            XmlNode xmlType = mXmlNode.Attributes.GetNamedItem("type");
            if (xmlType != null)
            {
                mSyntaxType = SyntaxHelpers.GetSyntaxType(xmlType.Value);
            }

            // The type item is looked up here only once. Later Refresh calls reuse it even if
            // allowedSyntaxTypes changes.
            mSyntaxTypeItem = SyntaxHelpers.GetSyntaxTypeItem(mSyntaxType, allowedSyntaxTypes);

            // read operators
            XmlNodeList xmlOperators = mXmlNode.SelectNodes("child::operator");
            foreach (XmlNode xmlOperator in xmlOperators)
            {
                SyntaxOperator operatorSyntax = new SyntaxOperator(xmlOperator, mSyntaxTypeItem, allowedSyntaxTypes, syntaxOptionData);
                mOperators.Add(operatorSyntax.Name, operatorSyntax);
            }

            // read special values
            XmlNodeList xmlSpecials = mXmlNode.SelectNodes("child::specialValue");
            foreach (XmlNode xmlSpecial in xmlSpecials)
            {
                XmlNode xmlSymbol = xmlSpecial.Attributes.GetNamedItem("symbol");
                XmlNode xmlValue = xmlSpecial.Attributes.GetNamedItem("value");

                // An entry that lacks either attribute is skipped. A repeated value or a repeated
                // symbol makes Add throw.
                if (xmlSymbol != null && xmlValue != null)
                {
                    mSpecialValues.Add(xmlValue.Value, xmlSymbol.Value);
                    mSpecialSymbols.Add(xmlSymbol.Value, xmlValue.Value);
                }
            }

            // read min max settings
            bool isInt64 = false;
            XmlNode xmlIs64bit = mXmlNode.Attributes.GetNamedItem("is64bit");
            if (xmlIs64bit != null)
            {
                // Only the exact lowercase text "true" enables 64-bit ranges. "True" leaves the
                // flag false.
                isInt64 = "true".Equals(xmlIs64bit.Value);
            }

            // The overload is chosen by the out parameter types. The double range always passes
            // false for the 64-bit flag.
            SyntaxHelpers.ReadMinMax(mXmlNode, out mIntegerMin, out mIntegerMax, isInt64);
            SyntaxHelpers.ReadMinMax(mXmlNode, out mUIntMin, out mUIntMax, isInt64);
            SyntaxHelpers.ReadMinMax(mXmlNode, out mDoubleMin, out mDoubleMax, false);
        }

        public void Refresh(IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            // The dictionary is cleared before it is refilled, so repeated refreshes cannot trip
            // Add on a name that is already present.
            mAllowedOperators.Clear();

            foreach (var operatorSyntax in mOperators.Values)
            {
                // Each operator checks its access type against this object's type item, which was
                // resolved in Init.
                operatorSyntax.Refresh(mSyntaxTypeItem, allowedSyntaxTypes, syntaxOptionData);

                if (operatorSyntax.IsAllowed == true)
                {
                    mAllowedOperators.Add(operatorSyntax.Name, operatorSyntax);
                }
            }

            // can we allow this node?
            mIsAllowed = allowedSyntaxTypes.Keys.Contains(mSyntaxType);

            // an object is disallowed, if there are operators but none of them are allowed
            if ((mOperators.Count > 0) && (mAllowedOperators.Count == 0))
            {
                mIsAllowed = false;
            }
        }

        #region public members
        /// <summary>
        /// Counts every parsed operator, whether or not it is allowed.
        /// </summary>
        public bool HasOperator { get { return (mOperators.Count > 0); } }

        public SyntaxType SyntaxType { get { return mSyntaxType; } }

        public string SyntaxTypeName { get { return SyntaxHelpers.GetSyntaxTypeName(mSyntaxType); } }

        public bool IsAllowed { get { return mIsAllowed; } }

        public bool HasAllowedOperator { get { return (mAllowedOperators.Count > 0); } }

        /// <summary>
        /// Returns a new array of the symbols, in the dictionary's enumeration order.
        /// </summary>
        public string[] GetSpecialValueSymbols()
        {
            string[] result = new string[mSpecialSymbols.Count];
            mSpecialSymbols.Keys.CopyTo(result, 0);

            return result;
        }

        public string GetSpecialValue(string specialSymbol)
        {
            // Maps a symbol to its value and returns the input unchanged when it is unknown. For
            // example, with the pair symbol "Off" and value "0", GetSpecialValue("Off") gives "0"
            // and GetSpecialValue("7") gives "7".
            return mSpecialSymbols.ContainsKey(specialSymbol) ? mSpecialSymbols[specialSymbol] : specialSymbol;
        }

        public string GetSpecialSymbol(string specialValue)
        {
            // The reverse lookup: a known value gives its symbol, and anything else comes back as
            // it is.
            return mSpecialValues.ContainsKey(specialValue) ? mSpecialValues[specialValue] : specialValue;
        }

        /// <summary>
        /// new T() is a zero of T. Casting it to dynamic makes the runtime pick the GetMin or
        /// GetMax overload that matches T, so T is expected to be long, ulong or double.
        /// </summary>
        public void GetMinMax<T>(out T min, out T max)
            where T : struct
        {
            min = GetMin((dynamic)new T());
            max = GetMax((dynamic)new T());
        }
        #endregion

        #region private members
        /// <summary>
        /// Holds the subset of mOperators that passed the last Refresh. It is filled only there.
        /// </summary>
        private Dictionary<string, SyntaxOperator> mAllowedOperators = new Dictionary<string, SyntaxOperator>();

        private bool mIsAllowed = true;

        /// <summary>
        /// The parameter exists only to select the overload, and its value is ignored.
        /// </summary>
        private long GetMin(long x) { return mIntegerMin; }
        private long GetMax(long x) { return mIntegerMax; }

        private ulong GetMin(ulong x) { return mUIntMin; }
        private ulong GetMax(ulong x) { return mUIntMax; }

        private double GetMin(double x) { return mDoubleMin; }
        private double GetMax(double x) { return mDoubleMax; }
        #endregion

        #region operator settings
        /// <summary>
        /// Operators that are not allowed count as absent in all of these queries, even when they
        /// were parsed.
        /// </summary>
        public bool IsAllowedOperator(string operatorName)
        {
            return mAllowedOperators.ContainsKey(operatorName);
        }

        public string[] GetAllowedOperators()
        {
            string[] result = new string[mAllowedOperators.Count];

            mAllowedOperators.Keys.CopyTo(result, 0);

            return result;
        }

        public bool HasAllowedOperand(string operatorName)
        {
            return (mAllowedOperators.ContainsKey(operatorName) && mAllowedOperators[operatorName].HasAllowedOperand);
        }

        public bool IsAllowedOperandType(string operatorName, SyntaxType operandType)
        {
            return (mAllowedOperators.ContainsKey(operatorName) && mAllowedOperators[operatorName].IsAllowedOperandType(operandType));
        }

        public ICollection<SyntaxType> GetAllowedOperandTypes(string operatorName)
        {
            // An unknown or disallowed operator name yields the shared empty array instead of
            // null.
            return mAllowedOperators.ContainsKey(operatorName) ? mAllowedOperators[operatorName].GetAllowedOperandTypes() : kEmptySyntaxTypeArray;
        }

        /// <summary>
        /// With the default Unknown operand type, the answer is true if any allowed operand of the
        /// operator uses a value table.
        /// </summary>
        public bool UseOperandValueTable(string operatorName, SyntaxType operandType = VisualSequencer.Syntax.SyntaxType.Unknown)
        {
            return (mAllowedOperators.ContainsKey(operatorName) && mAllowedOperators[operatorName].UseOperandValueTable(operandType));
        }

        public AccessType GetAccessType(string operatorName)
        {
            // Falls back to Read for names that are not allowed.
            return mAllowedOperators.ContainsKey(operatorName) ? mAllowedOperators[operatorName].AccessType : AccessType.Read;
        }

        public void GetOperandMinMax<T>(string operatorName, SyntaxType operandType, out T min, out T max)
            where T : struct
        {
            if (mAllowedOperators.ContainsKey(operatorName))
            {
                mAllowedOperators[operatorName].GetOperandMinMax(operandType, out min, out max);
            }
            else
            {
                // Falls back to the helper's default range, with the 64-bit flag off.
                SyntaxHelpers.GetDefaultMinMax(out min, out max, false);
            }
        }
        #endregion
    }
}
