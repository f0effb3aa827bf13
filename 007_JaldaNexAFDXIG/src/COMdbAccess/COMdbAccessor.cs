using System;
using System.Linq;
using Vector.COMdbLib;

namespace JaldaNex.AFDX.IG.COMdbAccess
{
    /// <summary>
    /// Wrapper class for accessing the data in the COMdb object model. 
    /// </summary>
    public static class COMdbAccessor
    {
        /// <summary>
        /// Extracts the string value stored for a <see cref="IMappedSignal">IMappedSignal</see> in the COMdb object model.
        /// This function throws an exception for unknown attribute name.
        /// </summary>
        /// <param name="signal">The object in which attributes are stored.</param>
        /// <param name="attributeName">Name of the attribute to look for.</param>
        /// <returns>Value of type <see cref="System.String"/>.</returns>
        public static string AttributeStrValueLookup(IMappedSignal signal, string attributeName)
        { 
            // Every failure throws ArgumentNullException with the attribute name, including a
            // failed lookup on non-null arguments. Callers cannot tell a null argument from a
            // missing attribute by the exception type.
            if(signal != null && attributeName != null)
            {   string bValue = string.Empty;

                if(signal.Signal.Attributes.GetStringValue(attributeName, ref bValue) != AttributeResult.AR_OK)
                {
                    throw new ArgumentNullException(attributeName);
                }

                return bValue;
            }

            throw new ArgumentNullException(attributeName);
        }

        /// <summary>
        /// Extracts the string value stored for a <see cref="IFrame">IFrame</see> in the COMdb object model.
        /// This function throws an exception for unknown attribute name.
        /// </summary>
        /// <param name="packet">The object in which attributes are stored.</param>
        /// <param name="attributeName">Name of the attribute to look for.</param>
        /// <returns>Value of type <see cref="System.String"/>.</returns>
        public static string AttributeStrValueLookup(IFrame packet, string attributeName)
        {
            if(packet != null && attributeName != null)
            {   string bValue = string.Empty;

                if(packet.Attributes.GetStringValue(attributeName, ref bValue) != AttributeResult.AR_OK)
                {
                    throw new ArgumentNullException(attributeName);
                }

                return bValue;
            }

            throw new ArgumentNullException(attributeName);
        }

        /// <summary>
        /// Extracts the numeric value stored for a <see cref="IMappedSignal">IMappedSignal</see> in the COMdb object model.
        /// This function throws an exception for unknown attribute name.
        /// </summary>
        /// <param name="signal">The object in which attributes are stored.</param>
        /// <param name="attributeName">Name of the attribute to look for.</param>
        /// <returns>Value of type <see cref="System.Double"/>.</returns>
        public static double AttributeValueLookup(IMappedSignal signal, string attributeName)
        {
            if(signal != null && attributeName != null)
            {   double value = 0.0;

                // The attribute is read as a double. Enum attributes come back as their index, and
                // callers cast that to long.
                if(signal.Signal.Attributes.GetNumberValue(attributeName, ref value) != AttributeResult.AR_OK)
                {
                    throw new ArgumentNullException(attributeName);
                }

                return value;
            }

            throw new ArgumentNullException(attributeName);
        }

        /// <summary>
        /// Extracts the numeric value stored for a <see cref="IFrame">IFrame</see> in the COMdb object model.
        /// This function throws an exception for unknown attribute name.
        /// </summary>
        /// <param name="packet">The object in which attributes are stored.</param>
        /// <param name="attributeName">Name of the attribute to look for.</param>
        /// <returns>Value of type <see cref="System.Double"/>.</returns>
        public static double AttributeValueLookup(IFrame packet, string attributeName)
        {
            if(packet != null && attributeName != null)
            {   double value = 0.0;

                if(packet.Attributes.GetNumberValue(attributeName, ref value) != AttributeResult.AR_OK)
                {
                    throw new ArgumentNullException(attributeName);
                }

                return value;
            }

            throw new ArgumentNullException(attributeName);
        }

        /// <summary>
        /// Checks whether the textual encodings of a <see cref="IMappedSignal">IMappedSignal</see> contain the given value.
        /// </summary>
        /// <param name="databaseSig">The signal whose encodings are searched.</param>
        /// <param name="sigValue">The value to look for.</param>
        /// <returns><see langword="true"/> if an encoding has the value, otherwise <see langword="false"/>.</returns>
        public static bool EnumHasValue(IMappedSignal databaseSig, string sigValue)
        {
            // A signal without textual encodings is never an enum match, and the value string is
            // not parsed at all.
            if (databaseSig.Signal.TextualEncodingAccess.TextualEncodings.Count > 0)
            {
                // The comment part is stripped before parsing. In hex mode the text must not carry
                // a "0x" prefix, because AllowHexSpecifier accepts only hex digits, so "1A" parses
                // to 26. Text that does not parse, or that overflows int, throws here rather than
                // returning false.
                long enumDatabaseValue = int.Parse(AfdxSignalValue.RemoveValueComment(sigValue), AFDXIGBlock.IsHex
                                                                                                    ? System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite
                                                                                                    : System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite);
                foreach (ITextualEncoding encoding in databaseSig.Signal.TextualEncodingAccess.TextualEncodings.GetTextualEncodingsSortedByIndex(true))
                {
                    // Only the UpperBound of each encoding is compared. The value must equal it
                    // exactly, so a value inside a range below the bound does not match.
                    if (enumDatabaseValue == encoding.UpperBound)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the enum attribute of a signal has the given display value.
        /// This function throws an exception for unknown attribute name.
        /// </summary>
        /// <param name="signal">The object in which attributes are stored.</param>
        /// <param name="attributeName">Name of the attribute to look for.</param>
        /// <param name="enumDisplayValue">The display value to compare with.</param>
        /// <returns><see langword="true"/> if the attribute has the value, otherwise <see langword="false"/>.</returns>
        public static bool EnumAttributeEquals(IMappedSignal signal, string attributeName, string enumDisplayValue)
        {
            // An attribute with no definition yields false. An attribute that is defined but has
            // no value on this signal throws in AttributeValueLookup instead.
            IAttributeDefinition attrDef = signal.Signal.Attributes.AttributeDefinitionsOfObject.GetAttributeDefinitionByName(attributeName);

            if (attrDef != null)
            {   long valIndex = 0;

                // The return status is ignored. If the display value is unknown, valIndex stays 0
                // and matches an attribute whose index is 0.
                attrDef.TextualEncodingAccess.GetTextualValueIndex(enumDisplayValue, ref valIndex);
                
                double sigValue = COMdbAccessor.AttributeValueLookup(signal,attributeName);

                return (valIndex == (long)sigValue);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the enum attribute of a packet has the given display value.
        /// This function throws an exception for unknown attribute name.
        /// </summary>
        /// <param name="packet">The object in which attributes are stored.</param>
        /// <param name="attributeName">Name of the attribute to look for.</param>
        /// <param name="enumDisplayValue">The display value to compare with.</param>
        /// <returns><see langword="true"/> if the attribute has the value, otherwise <see langword="false"/>.</returns>
        public static bool EnumAttributeEquals(IFrame packet, string attributeName, string enumDisplayValue)
        {
            IAttributeDefinition attrDef = packet.Attributes.AttributeDefinitionsOfObject.GetAttributeDefinitionByName(attributeName);

            if (attrDef != null)
            {
				long valIndex = 0;
                attrDef.TextualEncodingAccess.GetTextualValueIndex(enumDisplayValue, ref valIndex);
                double sigValue = COMdbAccessor.AttributeValueLookup(packet,attributeName);

                return (valIndex == (long)sigValue);
            }

            return false;
        }

        /// <summary>
        /// Gets the type info of an <see cref="IMappedSignal">IMappedSignal</see>
        /// </summary>
        /// <param name="signal">The <see cref="IMappedSignal">IMappedSignal</see> to query for type info.</param>
        /// <returns>An <see cref="eAfdxSigtype">eAfdxSigtype</see> enumeration value describing the type.</returns>
        public static eAfdxSigtype GetAfdxSignalType(IMappedSignal signal)
        {
            // The type attribute value is read before the definition check. A signal that lacks
            // the attribute therefore throws rather than returning AFDX_SIG_UNDEFINED.
            if (signal != null)
            {
                IAttributeDefinition attribDef = signal.Signal.Attributes.AttributeDefinitionsOfObject.GetAttributeDefinitionByName(AFDXDBConst.AttrSignalType);
                long attribTypeValue = (long)COMdbAccessor.AttributeValueLookup(signal, AFDXDBConst.AttrSignalType);

                long attrTypeIdx = 0;

                // Each candidate name is resolved to its index in turn, and attrTypeIdx is reused.
                // If a name is not found, the previous index may remain and be compared again.
                if(attribDef != null)
                {
                    attribDef.TextualEncodingAccess.GetTextualValueIndex(AFDXDBConst.EnumValSigTypeInteger, ref attrTypeIdx);
                    if (attribTypeValue == attrTypeIdx)
                    {
                        // Width decides the integer kind. A 64-bit signal maps to ULONG, and any
                        // other bit count maps to WORD.
                        return signal.Signal.Bitcount != 64 ? eAfdxSigtype.AFDX_SIG_WORD  :  eAfdxSigtype.AFDX_SIG_ULONG;
                    }

                    attribDef.TextualEncodingAccess.GetTextualValueIndex(AFDXDBConst.EnumValSigTypeBoolean, ref attrTypeIdx);
                    if (attribTypeValue == attrTypeIdx)
                    {
                        return eAfdxSigtype.AFDX_SIG_BOOLEAN;
                    }
                    
                    attribDef.TextualEncodingAccess.GetTextualValueIndex(AFDXDBConst.EnumValSigTypeStatus, ref attrTypeIdx);
                    if (attribTypeValue == attrTypeIdx)
                    {
                        return eAfdxSigtype.AFDX_SIG_STATUS;
                    }
                    
                    attribDef.TextualEncodingAccess.GetTextualValueIndex(AFDXDBConst.EnumValSigTypeString, ref attrTypeIdx);
                    if (attribTypeValue == attrTypeIdx)
                    {
                        return eAfdxSigtype.AFDX_SIG_STRING;
                    }

                    attribDef.TextualEncodingAccess.GetTextualValueIndex(AFDXDBConst.EnumValSigTypeEnumerate, ref attrTypeIdx);
                    if (attribTypeValue == attrTypeIdx)
                    {
                        return eAfdxSigtype.AFDX_SIG_BIT_ENUM;
                    }

                    attribDef.TextualEncodingAccess.GetTextualValueIndex(AFDXDBConst.EnumValSigTypeFloat, ref attrTypeIdx);
                    if (attribTypeValue == attrTypeIdx)
                    {
                        // A 64-bit float maps to DOUBLE, and any other bit count maps to FLOAT.
                        return signal.Signal.Bitcount != 64 ? eAfdxSigtype.AFDX_SIG_FLOAT  :  eAfdxSigtype.AFDX_SIG_DOUBLE;
                    }

                    attribDef.TextualEncodingAccess.GetTextualValueIndex(AFDXDBConst.EnumValSigTypeOpaque, ref attrTypeIdx);
                    if (attribTypeValue == attrTypeIdx)
                    {
                        return eAfdxSigtype.AFDX_SIG_OPAQUE;
                    }
                }
            }

            return eAfdxSigtype.AFDX_SIG_UNDEFINED;
        }

        /// <summary>
        /// Helper method converting an ip address string to an unsigned integer as needed in all other methods for ipv4 notation.
        /// </summary>
        /// <param name="strIPv4">The string representation of the ip.</param>
        /// <param name="ip">Receives the converted ip.</param>
        /// <returns><see langword="true"/> if the ip could successfully converted, otherwise <see langword="false"/>.</returns>
        public static bool StrToIP(string strIPv4, ref System.UInt32 ip)
        {
            // An empty string returns false and leaves ip unchanged. A non-empty string that is
            // not a valid address throws from IPAddress.Parse.
            if (strIPv4.Length > 0)
            {
                System.Net.IPAddress address = System.Net.IPAddress.Parse(strIPv4);
                byte[] byteIpAdress = address.GetAddressBytes();
                System.Array.Reverse(byteIpAdress);

                uint ipAddress = System.BitConverter.ToUInt32(byteIpAdress, 0);
                ip = ipAddress;

                return true;
            }

            return false;
        }
    }
}
