// Stand-in for the host's helpers on value objects and their types (namespace JaldaNex.ValueObjects).
using System;

namespace JaldaNex.ValueObjects
{
    public static class ValueObjectExtensions
    {
        /// <summary>
        /// True for the numeric types a value object holds (double, int, long, uint, ulong).
        /// </summary>
        public static bool IsNumberType(this Type type)
        {
            return type != null && (type == typeof(double) || type == typeof(int) || type == typeof(long) || type == typeof(uint) || type == typeof(ulong));
        }

        /// <summary>
        /// The data type of the variable element behind a configured value object, None for other objects.
        /// </summary>
        public static SVDataType GetSvDataType(this IConfiguredValueObject configuredValueObject)
        {
            IValueObject valueObject = configuredValueObject == null ? null : configuredValueObject.GetValueObject();
            IElement element = valueObject == null ? null : valueObject.GetUnderlyingObject() as IElement;
            return element == null ? SVDataType.None : element.DataType;
        }
    }
}
