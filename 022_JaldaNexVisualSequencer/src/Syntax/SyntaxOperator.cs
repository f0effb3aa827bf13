/*
 * Describes one named operator of a syntax object: its access type and its operands, keyed by
 * syntax type. If the XML node carries an idref, the referenced element of the same document is
 * parsed in its place. Refresh refreshes every operand, collects the allowed ones, and allows the
 * operator only if the owning object's type item permits its access type. The owning object calls
 * Refresh again on each refresh of its own, passing its type item. Queries about operand types,
 * value tables and ranges look only at operands that are currently allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace JaldaNex.VisualSequencer.Syntax
{
    class SyntaxOperator
    {
        private XmlNode mXmlNode;
        
        /// <summary>
        /// Keyed by syntax type, so two operands of the same type make Add throw during Init.
        /// </summary>
        private Dictionary<SyntaxType, SyntaxOperand> mOperands = new Dictionary<SyntaxType, SyntaxOperand>();

        /// <summary>
        /// Stays empty when the name attribute is missing, and the owning object keys its operators
        /// by this name.
        /// </summary>
        private string mName = string.Empty;
        /// <summary>
        /// Read is kept when the access attribute is missing or has an unrecognized value such as
        /// "read".
        /// </summary>
        private AccessType mAccessType = AccessType.Read;

        public SyntaxOperator(XmlNode xmlNode, SyntaxTypeItem objectSyntaxTypeItem, IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            mXmlNode = xmlNode;

            // resolve xml idref
            if (xmlNode.Attributes != null)
            {
                XmlNode xmlNodeIdref = xmlNode.Attributes.GetNamedItem("idref");
                if ((xmlNodeIdref != null) && (xmlNode.OwnerDocument != null))
                {
                    // The referenced element replaces the node, so the name, access type and
                    // operands come from it and not from the referencing element.
                    // XmlDocument.GetElementById only matches attributes that are declared as IDs.
                    mXmlNode = xmlNode.OwnerDocument.GetElementById(xmlNodeIdref.Value);
                }
            }

            Init(allowedSyntaxTypes, syntaxOptionData);
            // This first Refresh runs against the object's type item. SyntaxObject.Refresh calls
            // it again, which the Clear at the start of Refresh allows.
            Refresh(objectSyntaxTypeItem, allowedSyntaxTypes, syntaxOptionData);
        }

        private void Init(IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            // read operator name
            XmlNode xmlName = mXmlNode.Attributes.GetNamedItem("name");
            if (xmlName != null)
            {
                mName = xmlName.Value;
            }
            
            // read access type
            XmlNode xmlAccessType = mXmlNode.Attributes.GetNamedItem("access");
            if (xmlAccessType != null)
            {
                if (xmlAccessType.Value.Equals("none", StringComparison.OrdinalIgnoreCase) == true)
                {
                    mAccessType = AccessType.None;
                }
                else if (xmlAccessType.Value.Equals("write", StringComparison.OrdinalIgnoreCase) == true)
                {
                    mAccessType = AccessType.Write;
                }
                else if (xmlAccessType.Value.Equals("readwrite", StringComparison.OrdinalIgnoreCase) == true)
                {
                    mAccessType = AccessType.ReadWrite;
                }
            }

            // read operands
            XmlNodeList xmlOperands = mXmlNode.SelectNodes("child::operand");
            foreach (XmlNode xmlOperand in xmlOperands)
            {
                SyntaxOperand operandSyntax = new SyntaxOperand(xmlOperand, allowedSyntaxTypes, syntaxOptionData);
                mOperands.Add(operandSyntax.SyntaxType, operandSyntax);
            }
        }

        public void Refresh(SyntaxTypeItem objectSyntaxTypeItem, IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            // Cleared first so that repeated refreshes do not hit Add with a type key that is
            // already present.
            mAllowedOperands.Clear();

            foreach (var operandSyntax in mOperands.Values)
            {
                // Every operand is refreshed, even if this operator ends up disallowed.
                operandSyntax.Refresh(allowedSyntaxTypes, syntaxOptionData);

                if (operandSyntax.IsAllowed == true)
                {
                    mAllowedOperands.Add(operandSyntax.SyntaxType, operandSyntax);
                }
            }

            // can we allow this node?
            mIsAllowed = objectSyntaxTypeItem.IsAccessAllowed(mAccessType, syntaxOptionData);

            // an operator is disallowed, if there are operands but none of them are allowed
            if ((mOperands.Count > 0) && (mAllowedOperands.Count == 0))
            {
                mIsAllowed = false;
            }
        }

        #region public members
        public string Name { get { return mName; } }

        /// <summary>
        /// Counts all parsed operands, whether or not they are allowed.
        /// </summary>
        public bool HasOperand { get { return (mOperands.Count > 0); } }

        public AccessType AccessType { get { return mAccessType; } }

        public bool IsAllowed { get { return mIsAllowed; } }

        public bool HasAllowedOperand { get { return (mAllowedOperands.Count > 0); } }

        public bool IsAllowedOperandType(SyntaxType operandType)
        {
            return mAllowedOperands.ContainsKey(operandType);
        }

        public ICollection<SyntaxType> GetAllowedOperandTypes()
        {
            // Returns the dictionary's live key collection, not a copy, so callers see the changes
            // made by later Refresh calls.
            return mAllowedOperands.Keys;
        }

        /// <summary>
        /// Unknown means "any allowed operand". For example, if the allowed operand A uses a value
        /// table and B does not, Unknown gives true and B gives false.
        /// </summary>
        public bool UseOperandValueTable(SyntaxType operandType = SyntaxType.Unknown)
        {
            if (operandType == SyntaxType.Unknown)
            {
                return mAllowedOperands.Values.Any(o => o.UseValueTable);
            }

            return (mAllowedOperands.ContainsKey(operandType) && mAllowedOperands[operandType].UseValueTable);
        }

        public void GetOperandMinMax<T>(SyntaxType operandType, out T min, out T max)
            where T : struct
        {
            if (mAllowedOperands.ContainsKey(operandType))
            {
                mAllowedOperands[operandType].GetMinMax(out min, out max);
            }
            else
            {
                // A type that is not allowed gets the helper's default range, with the 64-bit flag
                // off.
                SyntaxHelpers.GetDefaultMinMax(out min, out max, false);
            }
        }
        #endregion

        #region private members
        /// <summary>
        /// The subset of mOperands that passed the last Refresh.
        /// </summary>
        private Dictionary<SyntaxType, SyntaxOperand> mAllowedOperands = new Dictionary<SyntaxType, SyntaxOperand>();

        private bool mIsAllowed = true;
        #endregion
    }
}
