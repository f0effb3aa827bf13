// Host stand-in for part 035: the rack's system variables ("VTS::<channel>::<name>"), kept in memory.
using System;
using System.Collections.Generic;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace HostStart.VTSystem035
{
    /// <summary>
    /// The system variables of the rack: values by full name; a variable not registered reads 0 or
    /// false. Every write raises <see cref="ValueChanged"/>.
    /// </summary>
    public class VtsSysvars035 : ISysvarProvider
    {
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

        /// <summary>
        /// Raised with the variable's name after a value was written.
        /// </summary>
        public event Action<string> ValueChanged;

        /// <summary>
        /// Declares a variable with its initial value (its type follows the value).
        /// </summary>
        public void Register(string name, object value)
        {
            mValues[name] = value;
        }

        public bool Contains(string name)
        {
            return mValues.ContainsKey(name);
        }

        public object GetValue(string name)
        {
            object value;
            return mValues.TryGetValue(name, out value) ? value : null;
        }

        public int GetSVDataType(string sysvarName)
        {
            object value = GetValue(sysvarName);
            if (value is bool) return 2;
            if (value is double || value is float) return 1;
            if (value is double[]) return 3;
            if (value is bool[]) return 4;
            if (value is int || value is long || value is uint || value is ulong) return 0;
            return -1;
        }

        public double GetSVMaxValue(string sysvarName)
        {
            return double.MaxValue;
        }

        public double GetSVMinValue(string sysvarName)
        {
            return double.MinValue;
        }

        public bool GetSVValueBool(string sysvarName)
        {
            object value = GetValue(sysvarName);
            return value != null && !(value is Array) && Convert.ToBoolean(value);
        }

        public bool[] GetSVValueBoolArray(string sysvarName)
        {
            return GetValue(sysvarName) as bool[] ?? new bool[0];
        }

        public double GetSVValueDouble(string sysvarName)
        {
            object value = GetValue(sysvarName);
            return value == null || value is Array ? 0.0 : Convert.ToDouble(value);
        }

        public double[] GetSVValueDoubleArray(string sysvarName)
        {
            return GetValue(sysvarName) as double[] ?? new double[0];
        }

        public long GetSVValueInteger(string sysvarName)
        {
            object value = GetValue(sysvarName);
            return value == null || value is Array ? 0 : Convert.ToInt64(value);
        }

        public long[] GetSVValueIntegerArray(string sysvarName)
        {
            return GetValue(sysvarName) as long[] ?? new long[0];
        }

        public void SetSVValueBool(string sysvarName, bool value) { Set(sysvarName, value); }
        public void SetSVValueBoolArray(string sysvarName, bool[] value) { Set(sysvarName, value); }
        public void SetSVValueDouble(string sysvarName, double value) { Set(sysvarName, value); }
        public void SetSVValueDoubleArray(string sysvarName, double[] value) { Set(sysvarName, value); }
        public void SetSVValueInteger(string sysvarName, long value) { Set(sysvarName, value); }
        public void SetSVValueIntegerArray(string sysvarName, long[] value) { Set(sysvarName, value); }

        private void Set(string name, object value)
        {
            mValues[name] = value;
            ValueChanged?.Invoke(name);
        }
    }
}
