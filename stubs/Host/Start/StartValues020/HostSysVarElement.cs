// Host stand-in for part 020: a system variable as the element behind its value object (both the host's element
// interfaces: data type, value, icon).
using System;
using ZenraRo.SystemVariables;

namespace HostStart.StartValues020
{
    public class HostSysVarElement : JaldaNex.ValueObjects.IElement, IElement
    {
        public HostSysVarElement(ISystemVariable variable)
        {
            Variable = variable;
        }

        public ISystemVariable Variable { get; private set; }

        public object Value
        {
            get { return Variable.Value; }
            set { Variable.Value = value; }
        }

        public int CustomIconIndex
        {
            get { return Variable.CustomIconIndex; }
        }

        SVDataType IElement.DataType
        {
            get { return Variable.DataType; }
        }

        public JaldaNex.ValueObjects.SVDataType DataType
        {
            get
            {
                switch (Variable.DataType)
                {
                    case SVDataType.SVDataTypeDouble: return JaldaNex.ValueObjects.SVDataType.Float;
                    case SVDataType.SVDataTypeString: return JaldaNex.ValueObjects.SVDataType.String;
                    case SVDataType.SVDataTypeData: return JaldaNex.ValueObjects.SVDataType.Data;
                    case SVDataType.SVDataTypeIntegerArray: return JaldaNex.ValueObjects.SVDataType.IntegerArray;
                    case SVDataType.SVDataTypeDoubleArray: return JaldaNex.ValueObjects.SVDataType.DoubleArray;
                    default: return JaldaNex.ValueObjects.SVDataType.Integer;
                }
            }
        }

        bool IElement.IsSigned
        {
            get { return Variable.IsSigned; }
        }
    }
}
