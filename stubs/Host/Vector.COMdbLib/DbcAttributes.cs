// Stand-in for the database library's attribute access (namespace Vector.COMdbLib): the attribute values one object
// of a CAN database file has, falling back to the defaults of the file's definitions.
using System.Collections.Generic;
using System.Globalization;

namespace Vector.COMdbLib
{
    public class DbcAttributes : IAttributeValueSet, IAttributeDefinitionSet
    {
        private readonly Dictionary<string, DbcAttributeDefinition> mDefinitions;
        private readonly COMdbLibObjectType mObjectType;

        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public DbcAttributes(Dictionary<string, DbcAttributeDefinition> definitions, COMdbLibObjectType objectType)
        {
            mDefinitions = definitions;
            mObjectType = objectType;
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

        public IAttributeDefinition GetAttributeDefinitionByName(string name)
        {
            DbcAttributeDefinition definition;
            return mDefinitions.TryGetValue(name, out definition) ? definition : null;
        }

        public bool IsAttributeDefault(string name)
        {
            return !Values.ContainsKey(name);
        }

        public IAttributeValue GetAttributeValueByName(string name)
        {
            double value = 0.0;
            return GetNumberValue(name, ref value) == AttributeResult.ValueFound ? new DbcAttributeValue(value) : null;
        }

        public AttributeResult GetStringValue(string name, ref string value)
        {
            string text = Lookup(name);
            if (text == null)
            {
                return AttributeResult.ValueNotFound;
            }
            value = text;
            return AttributeResult.ValueFound;
        }

        public AttributeResult GetNumberValue(string name, ref double value)
        {
            double number;
            string text = Lookup(name);
            if (text == null || !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return AttributeResult.ValueNotFound;
            }
            value = number;
            return AttributeResult.ValueFound;
        }

        private string Lookup(string name)
        {
            string text;
            if (Values.TryGetValue(name, out text))
            {
                return text;
            }
            DbcAttributeDefinition definition;
            if (mDefinitions.TryGetValue(name, out definition) && definition.ObjectType == mObjectType)
            {
                return definition.Default;
            }
            return null;
        }
    }
}
