// Host stand-in for part 020: a configured environment variable of the database file.
using System;
using System.Linq;
using System.Runtime.Serialization;
using JaldaNex;
using NameDisplay = JaldaNex.IConfiguredValueObject.NameDisplay;
using JaldaNex.ValueObjects;
using Vector.COMdbLib;

namespace HostStart.StartValues020
{
    [Serializable]
    public class HostConfiguredEnvVar : HostConfiguredObject, IConfiguredEnvVar
    {
        public HostConfiguredEnvVar(SymbolSelectionItem symbol)
            : base(symbol)
        {
            // A symbol that carries only its full name (the symbol access's entries) takes the database of the variable of that name.
            StartValuesApplication application = StartValuesApplication.Current;
            if (application != null && application.DatabaseFile != null && Symbol.DatabaseName == Symbol.FullName && application.DatabaseFile.EnvVars.Any(e => e.Name == Symbol.EnvVarName))
            {
                Symbol.DatabaseName = application.DatabaseFile.Name;
                Symbol.FullName = Symbol.DatabaseName + "::" + Symbol.EnvVarName;
            }
        }

        protected HostConfiguredEnvVar(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public IEnvVar EnvVar
        {
            get { return StartValuesApplication.Current == null ? null : Find(StartValuesApplication.Current); }
        }

        /// <summary>
        /// The qualified name: database::variable.
        /// </summary>
        public string QualifiedName
        {
            get { return Symbol.DatabaseName + "::" + Symbol.EnvVarName; }
        }

        public override string GetNameForDisplay(NameDisplay display)
        {
            return QualifiedName;
        }

        protected override IValueObject Bind(StartValuesApplication application)
        {
            HostEnvVar envVar = Find(application);
            if (envVar == null)
            {
                return null;
            }
            Type rawType = envVar.RawType;
            object initial = rawType == typeof(int) || rawType == typeof(double) ? Convert.ChangeType(envVar.StartValue, rawType) : null;
            HostValueObject valueObject = new HostValueObject(ValueObjectType.EnvVar, rawType, rawType, initial, envVar);
            valueObject.Unit = envVar.Definition.Unit;
            if (rawType == typeof(int))
            {
                valueObject.DataTypeMin = int.MinValue;
                valueObject.DataTypeMax = int.MaxValue;
            }
            return valueObject;
        }

        private HostEnvVar Find(StartValuesApplication application)
        {
            if (application.DatabaseFile == null || (!string.IsNullOrEmpty(Symbol.DatabaseName) && Symbol.DatabaseName != application.DatabaseFile.Name))
            {
                return null;
            }
            JaldaNex.DataAccessLayer.NET.DatabaseEnvVar envVar = application.DatabaseFile.EnvVars.FirstOrDefault(e => e.Name == Symbol.EnvVarName);
            return envVar == null ? null : new HostEnvVar(envVar);
        }
    }
}
