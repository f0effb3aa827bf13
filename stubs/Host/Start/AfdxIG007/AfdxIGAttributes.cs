// Host stand-in for part 007: the attribute values of one object of the AFDX database (network, packet or signal):
// strings and numbers by name, enum values as their index into the definition's texts.
using System;
using System.Collections.Generic;
using Vector.COMdbLib;

namespace HostStart.AfdxIG007
{
    /// <summary>
    /// Stores attribute values by name for one object against the given definitions. Set turns a
    /// string naming an enum text into its index as a double, so GetNumberValue returns it; other
    /// strings only read back through GetStringValue. Unset names count as default.
    /// </summary>
    public class AfdxIGAttributes : IAttributeValueSet, IAttributeDefinitionSet
    {
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

        private readonly Dictionary<string, AfdxIGAttributeDefinition> mDefinitions;

        public AfdxIGAttributes(Dictionary<string, AfdxIGAttributeDefinition> definitions)
        {
            mDefinitions = definitions;
        }

        /// <summary>
        /// Sets a value: a string, a number, or for an enum attribute the text of the value.
        /// </summary>
        public AfdxIGAttributes Set(string name, object value)
        {
            AfdxIGAttributeDefinition definition;
            long index = 0;
            if (value is string && mDefinitions.TryGetValue(name, out definition) &&
                definition.TextualEncodingAccess.GetTextualValueIndex((string)value, ref index) == AttributeResult.AR_OK)
            {
                value = (double)index;
            }
            mValues[name] = value;
            return this;
        }

        public AttributeResult GetStringValue(string name, ref string value)
        {
            object stored;
            if (!mValues.TryGetValue(name, out stored))
            {
                return AttributeResult.AR_NOT_FOUND;
            }
            value = Convert.ToString(stored, System.Globalization.CultureInfo.InvariantCulture);
            return AttributeResult.AR_OK;
        }

        public AttributeResult GetNumberValue(string name, ref double value)
        {
            object stored;
            if (!mValues.TryGetValue(name, out stored) || stored is string)
            {
                return AttributeResult.AR_NOT_FOUND;
            }
            value = Convert.ToDouble(stored);
            return AttributeResult.AR_OK;
        }

        public bool IsAttributeDefault(string name)
        {
            return !mValues.ContainsKey(name);
        }

        public IAttributeDefinitionSet AttributeDefinitionsOfObject
        {
            get { return this; }
        }

        public IAttributeDefinitionSet AllAttributeDefinitions
        {
            get { return this; }
        }

        public IAttributeValueSet AttributeValues
        {
            get { return this; }
        }

        public IAttributeValue GetAttributeValueByName(string name)
        {
            return null;
        }

        public IAttributeDefinition GetAttributeDefinitionByName(string name)
        {
            AfdxIGAttributeDefinition definition;
            return mDefinitions.TryGetValue(name, out definition) ? definition : null;
        }
    }
}
