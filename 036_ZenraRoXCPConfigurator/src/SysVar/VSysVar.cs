/*
 * Builds the system variable that stands for one A2L signal of a device and keeps its current
 * value. The constructor asks the data-type factory for the value table, size, range and data
 * type, using the old or new routine depending on the device's compatibility flag. It then creates
 * the host definition and, for zero-size double or long types, seeds the value with zero. The
 * value is held in a nested slot that converts incoming objects to the variable's numeric type.
 * Reading and writing the value as text both go through the data type object, which receives this
 * variable and the value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Vector.McModule;
using ZenraRo.SystemVariables;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.SysVar.SVDataTypes;

namespace ZenraRo.XCPConfigurator.SysVar
{
    /// <summary>
    /// The system variable that shows an A2L signal of a device (namespace XCP::device, named like the signal),
    /// with its data type, value table and current value.
    /// </summary>
    internal class VSysVar
    {
        /// <summary>
        /// The value slot of the variable.
        /// </summary>
        private class VValueElement : IValueElement
        {
            /// <summary>
            /// Back reference so SetValue reads the owner's data type and signedness at call time,
            /// not at construction.
            /// </summary>
            private VSysVar mSysVar;

            public VValueElement(VSysVar sysVar)
            {
                mSysVar = sysVar;
            }

            public object Value { get; private set; }

            /// <summary>
            /// Stores the value in the variable's type: int or uint for a long, long for a long long, double.
            /// </summary>
            public void SetValue(object value)
            {
                // If no data type is set yet, the type counts as invalid and the value falls
                // through to being stored as given.
                SVDataType type = mSysVar.mDataType != null ? mSysVar.mDataType.DataType : SVDataType.SVdtInvalid;
                if (type == SVDataType.SVdtLong && value is IConvertible)
                {
                    // For a signed long, a long 5 is stored as int 5, and unsigned as uint 5;
                    // Convert throws OverflowException when the value does not fit, such as -1
                    // into uint.
                    Value = mSysVar.IsSigned ? (object)Convert.ToInt32(value) : Convert.ToUInt32(value);
                }
                else if (type == SVDataType.SVdtLongLong && value is IConvertible)
                {
                    Value = mSysVar.IsSigned ? (object)Convert.ToInt64(value) : Convert.ToUInt64(value);
                }
                else if (type == SVDataType.SVdtDouble && value is IConvertible)
                {
                    Value = Convert.ToDouble(value);
                }
                else
                {
                    // Values of other types, and any value that is not IConvertible, are kept
                    // unchanged.
                    Value = value;
                }
            }
        }

        private VDevice mDevice;
        private VDatabaseSignal mSignal;
        private ISVDataType mDataType;
        private VSVValueTable mValueTable;
        private VValueElement mValue;
        private SVDefinitionParameter mDefinition;

        public VSysVar(VDevice device, VDatabaseSignal signal)
        {
            mDevice = device;
            mSignal = signal;
            // The slot is created before mDataType is determined; this works because SetValue only
            // reads the data type when it is called.
            mValue = new VValueElement(this);

            VSVValueTable entries;
            uint size;
            double min;
            double max;
            // The compatibility flag chooses which factory routine fills the out parameters and
            // mDataType.
            if (UseOldDatatypes)
            {
                SVDataTypesFactory.DeterminePrimitiveSignalParamsForOldDatatypes(this, out entries, out size, out min, out max, out mDataType);
            }
            else
            {
                SVDataTypesFactory.DeterminePrimitiveSignalParamsForNewDatatypes(this, out entries, out size, out min, out max, out mDataType);
            }
            // An empty table is kept as null, so SysVarValueTable returns null for signals without
            // text entries.
            mValueTable = entries.Count > 0 ? entries : null;
            // The range comes from the factory, and the last argument is the negation of the
            // signal's WriteMode flag.
            mDefinition = mDataType.CreateSVDefinitionParameter(this, min, max, !signal.WriteMode);
            // The value is seeded only for size zero: 0.0 for double, and 0 for long, which
            // becomes int or uint in SetValue. In every other case Value stays null, and
            // GetSysVarValue returns empty text.
            if (size == 0 && (mDataType.DataType == SVDataType.SVdtDouble))
            {
                mValue.SetValue(0.0);
            }
            else if (size == 0 && (mDataType.DataType == SVDataType.SVdtLong))
            {
                mValue.SetValue(0);
            }
        }

        public VDatabaseSignal Signal
        {
            get { return mSignal; }
        }

        public string SVName
        {
            get { return mSignal.Name; }
        }

        public string SVNameSpace
        {
            // A device named D and a signal named S give namespace XCP::D and handle XCP::D::S.
            get { return "XCP::" + mDevice.Name; }
        }

        /// <summary>
        /// The full name: namespace::name.
        /// </summary>
        public string SVHandle
        {
            get { return SVNameSpace + "::" + SVName; }
        }

        public ISVDataType SysVarDataType
        {
            get { return mDataType; }
        }

        /// <summary>
        /// The definition handed to the host.
        /// </summary>
        public SVDefinitionParameter Definition
        {
            get { return mDefinition; }
        }

        public VSVValueTable SysVarValueTable
        {
            get { return mValueTable; }
        }

        public bool IsSigned
        {
            get
            {
                // Only the four S value types count as signed; every other value type counts as
                // unsigned here.
                EnumValueType type = mSignal.McSignal.ValueType;
                return type == EnumValueType.ValTypeSByte || type == EnumValueType.ValTypeSWord ||
                       type == EnumValueType.ValTypeSLong || type == EnumValueType.ValTypeSLongLong;
            }
        }

        public bool IsStruct
        {
            get { return false; }
        }

        public string DataMemberHandle
        {
            get { return SVHandle; }
        }

        public ReadOnlyCollection<string> AxisMemberHandles
        {
            // A new empty collection is built on each call.
            get { return new ReadOnlyCollection<string>(new List<string>()); }
        }

        public int DoubleDecimalPlaces
        {
            get { return 6; }
        }

        public int MultisampleCount
        {
            get { return 1; }
        }

        public bool IsCSMMultisamplingUsed
        {
            get { return false; }
        }

        /// <summary>
        /// The DAQ event cycle of the multisamples in ns.
        /// </summary>
        public ulong MultisampleDaqEventCycleInNS
        {
            get { return 0; }
        }

        public bool UseOldDatatypes
        {
            // Read from the device data on each access; the constructor uses it once to pick the
            // factory routine.
            get { return mDevice.Data.CompatibilityDatatypes; }
        }

        /// <summary>
        /// The value table of the signal's conversion, if it has one.
        /// </summary>
        public bool GetValueTableEntries(out VSVValueTable entries)
        {
            entries = new VSVValueTable();
            // The entries are copied into a new table; a null table yields an empty one and false.
            IDictionary<long, string> table = mSignal.McSignal.GetValueTable();
            if (table != null)
            {
                foreach (KeyValuePair<long, string> entry in table)
                {
                    entries[entry.Key] = entry.Value;
                }
            }
            return entries.Count > 0;
        }

        /// <summary>
        /// The current value as text; empty while no value was set.
        /// </summary>
        public string GetSysVarValue(bool isHexadecimal)
        {
            if (mValue.Value == null)
            {
                return string.Empty;
            }
            // Formatting, including the hexadecimal form, is left to the data type, which gets the
            // raw stored object.
            return mDataType.GetSysVarValue(this, isHexadecimal, mValue.Value);
        }

        /// <summary>
        /// Writes a value given as text, as the data type allows.
        /// </summary>
        public void SetSysVarValue(string value, bool isHexadecimal)
        {
            // The data type receives the value slot itself, so it decides how the text is parsed
            // and what is stored.
            mDataType.SetSysVarValue(this, mValue, value, isHexadecimal);
        }
    }
}
