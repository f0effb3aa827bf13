// Host stand-in for part 020: a configured system variable, or one element of an array variable.
using System;
using System.Runtime.Serialization;
using JaldaNex;
using DBChangeResult = JaldaNex.IConfiguredValueObject.DBChangeResult;
using NameDisplay = JaldaNex.IConfiguredValueObject.NameDisplay;
using JaldaNex.ValueObjects;
using ZenraRo.SystemVariables;

namespace HostStart.StartValues020
{
    [Serializable]
    public class HostConfiguredSysVar : HostConfiguredObject, IConfiguredSysVar
    {
        public HostConfiguredSysVar(SymbolSelectionItem symbol)
            : base(symbol)
        {
        }

        protected HostConfiguredSysVar(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The symbol of a variable (an element with arrayIndex 0 and above) as the host's selection gives it; the
        /// element index travels in BusType.
        /// </summary>
        public static SymbolSelectionItem CreateSymbol(ISystemVariable variable, int arrayIndex)
        {
            return new SymbolSelectionItem
            {
                ItemType = SymbolItemType.SysVar,
                BusType = (BusType)arrayIndex,
                FullName = variable.FullName,
                DatabaseName = variable.FullName,
                Name = variable.Name,
            };
        }

        public ISystemVariable SysVar
        {
            get { return StartValuesApplication.Current == null ? null : StartValuesApplication.Current.SystemVariables.GetSystemVariable(Path); }
        }

        /// <summary>
        /// The element of an array variable, -1 for the whole variable.
        /// </summary>
        public int ArrayIndex
        {
            get
            {
                ISystemVariable variable = SysVar;
                return variable != null && variable.Value is Array && (int)Symbol.BusType >= 0 ? (int)Symbol.BusType : -1;
            }
        }

        private string Path
        {
            get { return !string.IsNullOrEmpty(Symbol.FullName) ? Symbol.FullName : Symbol.DatabaseName; }
        }

        public override string GetNameForDisplay(NameDisplay display)
        {
            return ArrayIndex >= 0 ? Path + "[" + ArrayIndex + "]" : Path;
        }

        protected override IValueObject Bind(StartValuesApplication application)
        {
            ISystemVariable variable = application.SystemVariables.GetSystemVariable(Path);
            if (variable == null)
            {
                return null;
            }
            Type type = variable.Value == null ? typeof(long) : variable.Value.GetType();
            if (ArrayIndex >= 0)
            {
                type = type.GetElementType();
            }
            HostValueObject valueObject = new HostValueObject(ValueObjectType.SV, type, type, application.GetInitialValue(variable), new HostSysVarElement(variable));
            if (type == typeof(int))
            {
                valueObject.DataTypeMin = int.MinValue;
                valueObject.DataTypeMax = int.MaxValue;
            }
            else if (type == typeof(long))
            {
                valueObject.DataTypeMin = long.MinValue;
                valueObject.DataTypeMax = long.MaxValue;
            }
            return valueObject;
        }

        public string Namespace
        {
            get { return SysVar != null ? SysVar.Namespace : string.Empty; }
        }

        public string SysVarName
        {
            get { return SysVar != null ? SysVar.Name : string.Empty; }
        }
    }
}
