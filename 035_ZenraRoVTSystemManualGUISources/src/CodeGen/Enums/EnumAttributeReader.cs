using System;

namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen.Enums
{
    /// <summary>
    /// This class contains helper methods for reading attribute values from enumerations.
    /// </summary>
    internal static class EnumAttributeReader
    {
        /// <summary>
        /// Get the attribute value of an enumeration field
        /// </summary>
        /// <typeparam name="T">Type of the attribute</typeparam>
        /// <param name="enum">Enumeration field</param>
        /// <returns>Attibute value as string</returns>
        public static string GetAttributeValue<T>(IConvertible @enum)
        {
            // Callers get an empty string, never null, when the enum is null, unknown or carries
            // no attribute.
            string result = string.Empty;

            // Fetch the attribute of the enumeration
            if (@enum != null)
            {
                // The field is looked up by the enum's invariant name. A value with no single
                // named member, such as a cast number or combined flags, yields no field and so an
                // empty result.
                System.Reflection.FieldInfo info = @enum.GetType().GetField(@enum.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (info != null)
                {
                    // Inherited attributes are ignored; only attributes declared directly on the
                    // field count.
                    T[] attributes = info.GetCustomAttributes(typeof(T), false) as T[];
                    if (attributes != null && attributes.Length > 0)
                    {
                        // Only the first matching attribute is read. A T that does not carry a
                        // string value also gives an empty result.
                        IVTSEnumAttribute<string> stringBasedAttribute = attributes[0] as IVTSEnumAttribute<string>;
                        if (stringBasedAttribute != null)
                        {
                            result = stringBasedAttribute.Value;
                        }
                    }
                }
            }

            return result;
        }
        
    }

    /// <summary>
    /// Generic attribute class for string based enumeration attributes.
    /// </summary>
    public sealed class CaplName : Attribute, IVTSEnumAttribute<string>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">String value</param>
        public CaplName(string value) { mValue = value; }

        private readonly string mValue;

        /// <summary>
        /// Getter
        /// </summary>
        public string Value { get { return mValue; } }
    }

    /// <summary>
    /// Generic attribute class for string based enumeration attributes.
    /// </summary>
    public sealed class DotNetName : Attribute, IVTSEnumAttribute<string>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">String value</param>
        public DotNetName(string value) { mValue = value; }

        private readonly string mValue;

        /// <summary>
        /// Getter
        /// </summary>
        public string Value { get { return mValue; } }
    }
}
