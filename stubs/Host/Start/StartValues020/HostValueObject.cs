// Host stand-in for part 020: the value object of a configured signal or system variable: its value types, scaling,
// ranges, initial value and the object behind it.
using System;
using JaldaNex.ValueObjects;

namespace HostStart.StartValues020
{
    public class HostValueObject : IValueObject
    {
        private readonly object mInitialValue;
        private readonly object mUnderlyingObject;

        public HostValueObject(ValueObjectType objectType, Type valueType, Type rawValueType, object initialValue, object underlyingObject)
        {
            ObjectType = objectType;
            ValueType = valueType;
            RawValueType = rawValueType;
            mInitialValue = initialValue;
            mUnderlyingObject = underlyingObject;
            HeuristicalFactor = 1.0;
            RangeMin = double.MinValue;
            RangeMax = double.MaxValue;
            DataTypeMin = double.MinValue;
            DataTypeMax = double.MaxValue;
            Unit = string.Empty;
        }

        public ValueObjectType ObjectType { get; private set; }

        public Type ValueType { get; private set; }

        public Type RawValueType { get; private set; }

        public double RangeMin { get; set; }

        public double RangeMax { get; set; }

        public double DataTypeMin { get; set; }

        public double DataTypeMax { get; set; }

        public double HeuristicalFactor { get; set; }

        public double HeuristicalOffset { get; set; }

        public string Unit { get; set; }

        public IValueTable ValueTable { get { return null; } }

        public object GetUnderlyingObject()
        {
            return mUnderlyingObject;
        }

        public bool GetInitialValue(out object value)
        {
            value = mInitialValue;
            return value != null;
        }

        public bool GetInitialValue(ref double value)
        {
            if (mInitialValue == null || mInitialValue is Array || mInitialValue is string)
            {
                return false;
            }
            value = Convert.ToDouble(mInitialValue, System.Globalization.CultureInfo.InvariantCulture);
            return true;
        }

        public void Dispose()
        {
        }
    }
}
