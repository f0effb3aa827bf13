/*
 * Turns an enumeration value into display text by reading, through reflection, the resource
 * property named in its MapToStringAttribute.
 */
using System;
using System.Reflection;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// Gives the text of an enumeration value: the resource its <see cref="MapToStringAttribute"/>
    /// names, else the value's name.
    /// </summary>
    internal static class EnumStringMapper
    {
        public static string GetMappedString(object enumValue, object category)
        {
            if (enumValue == null)
            {
                return string.Empty;
            }

            // Looks the field up by the value's name. A value whose ToString is not a single
            // member name, such as an undefined number, has no field and falls through to
            // ToString.
            FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
            var attribute = field != null ? (MapToStringAttribute)Attribute.GetCustomAttribute(field, typeof(MapToStringAttribute)) : null;
            if (attribute != null)
            {
                // The resource property may be public or non-public but must be static. If it is
                // missing, the value's name is returned instead.
                PropertyInfo property = attribute.ResourceType.GetProperty(attribute.ResourceName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (property != null)
                {
                    return (string)property.GetValue(null, null);
                }
            }

            return enumValue.ToString();
        }
    }
}
