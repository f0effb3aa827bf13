// Host stand-in for part 015: the value object of a system variable (its value's type, range and start value).
using System;
using JaldaNex.ValueObjects;
using ZenraRo.SystemVariables;

namespace HostStart.Mapping015
{
    public class SysVarValueObject015 : IValueObject
    {
        private readonly ISystemVariable mVariable;

        public SysVarValueObject015(ISystemVariable variable)
        {
            mVariable = variable;
        }

        public Type ValueType
        {
            get { return mVariable.Value == null ? typeof(double) : mVariable.Value.GetType(); }
        }

        public Type RawValueType
        {
            get { return ValueType; }
        }

        public ValueObjectType ObjectType
        {
            get { return mVariable.Value is Array ? ValueObjectType.cVOTArray : ValueObjectType.SV; }
        }

        public double RangeMin { get { return double.MinValue; } }

        public double RangeMax { get { return double.MaxValue; } }

        public IValueTable ValueTable { get { return null; } }

        public double HeuristicalFactor { get { return 1; } }

        public double HeuristicalOffset { get { return 0; } }

        public string Unit { get { return string.Empty; } }

        public double DataTypeMin { get { return double.MinValue; } }

        public double DataTypeMax { get { return double.MaxValue; } }

        public bool GetInitialValue(ref double value)
        {
            if (mVariable.Value is IConvertible && !(mVariable.Value is string))
            {
                value = Convert.ToDouble(mVariable.Value);
                return true;
            }
            return false;
        }

        public bool GetInitialValue(out object value)
        {
            value = mVariable.Value;
            return value != null;
        }

        public object GetUnderlyingObject()
        {
            return mVariable;
        }

        public void Dispose()
        {
        }
    }
}
