// Stand-in for the host's system variables (namespace ZenraRo.SystemVariables): a variable that keeps its value in memory.
using System;

namespace ZenraRo.SystemVariables
{
    /// <summary>
    /// A system variable that stores its value and raises ValueChanged when it is written.
    /// </summary>
    public class SystemVariable : ISystemVariable
    {
        private object mValue;

        public SystemVariable(string nameSpace, string name, object value, string comment)
        {
            Namespace = nameSpace;
            Name = name;
            mValue = value;
            Comment = comment ?? string.Empty;
        }

        public string Namespace { get; private set; }
        public string Name { get; private set; }
        public string FullName { get { return Namespace + "::" + Name; } }
        public string Comment { get; private set; }

        public object Value
        {
            get { return mValue; }
            set
            {
                mValue = value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// No own icon.
        /// </summary>
        public int CustomIconIndex
        {
            get { return -1; }
        }

        /// <summary>
        /// The variables of the stand-in are scalars: they have no members.
        /// </summary>
        public IElement FindMember(string memberPath, ISystemVariablesManager manager)
        {
            return null;
        }

        /// <summary>
        /// The data type of the value the variable holds.
        /// </summary>
        public SVDataType DataType
        {
            get
            {
                if (mValue is double || mValue is float)
                {
                    return SVDataType.SVDataTypeDouble;
                }
                if (mValue is string)
                {
                    return SVDataType.SVDataTypeString;
                }
                if (mValue is byte[])
                {
                    return SVDataType.SVDataTypeData;
                }
                if (mValue is int[] || mValue is long[])
                {
                    return SVDataType.SVDataTypeIntegerArray;
                }
                if (mValue is double[])
                {
                    return SVDataType.SVDataTypeDoubleArray;
                }
                return SVDataType.SVDataTypeInteger;
            }
        }

        /// <summary>
        /// Variables are writable unless a caller says otherwise.
        /// </summary>
        public bool ReadOnly { get; set; }
        public AnlyzLocalType AnlyzLocal { get; set; }

        public bool HasSeparateTransmissionsInSimulationStep { get; set; }

        /// <summary>
        /// Integer variables hold signed values.
        /// </summary>
        public bool IsSigned
        {
            get { return DataType == SVDataType.SVDataTypeInteger || DataType == SVDataType.LONGLONG; }
        }
    }
}
