// Host stand-in for part 020: an environment variable of the database file; its raw value is an integer, a float, a
// string or bytes as its type in the file says.
using System;
using JaldaNex;
using JaldaNex.DataAccessLayer.NET;
using Vector.COMdbLib;

namespace HostStart.StartValues020
{
    public class HostEnvVar : IEnvVar
    {
        public HostEnvVar(DatabaseEnvVar envVar)
        {
            Definition = envVar;
        }

        public DatabaseEnvVar Definition { get; private set; }

        /// <summary>
        /// The symbol of an environment variable as the symbol selection dialog gives it.
        /// </summary>
        public static SymbolSelectionItem CreateSymbol(string databaseName, DatabaseEnvVar envVar)
        {
            return new SymbolSelectionItem
            {
                ItemType = SymbolItemType.EnvVar,
                BusType = BusType.CAN,
                NetworkName = databaseName,
                DatabaseName = databaseName,
                EnvVarName = envVar.Name,
                Name = envVar.Name,
                FullName = databaseName + "::" + envVar.Name,
            };
        }

        /// <summary>
        /// The type of the raw value: int, double, string or byte[].
        /// </summary>
        public Type RawType
        {
            get
            {
                switch (DataType)
                {
                    case EnvVarDataType.Float: return typeof(double);
                    case EnvVarDataType.String: return typeof(string);
                    case EnvVarDataType.Data: return typeof(byte[]);
                    default: return typeof(int);
                }
            }
        }

        public string Name
        {
            get { return Definition.Name; }
        }

        public EnvVarDataType DataType
        {
            get
            {
                switch (Definition.Type)
                {
                    case 1: return EnvVarDataType.Float;
                    case 2: return EnvVarDataType.String;
                    case 3: return EnvVarDataType.Data;
                    default: return EnvVarDataType.Int;
                }
            }
        }

        public double StartValue
        {
            get { return Definition.InitialValue; }
        }
    }
}
