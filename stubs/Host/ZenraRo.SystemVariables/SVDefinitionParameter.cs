// Stand-in for the host's system variables (namespace ZenraRo.SystemVariables): the parameters a client hands over
// to define a variable (handle, kind, read-only, owner and, by data type, the minimum, initial and maximum value).
namespace ZenraRo.SystemVariables
{
    public class SVDefinitionParameter
    {
        public SVDefinitionParameter(object handle, AnlyzLocalType type, bool readOnly, object clientHandle, params object[] values)
        {
            Handle = handle;
            Type = type;
            ReadOnly = readOnly;
            ClientHandle = clientHandle;
            Values = values;
        }

        public object Handle { get; private set; }

        public AnlyzLocalType Type { get; private set; }

        public bool ReadOnly { get; private set; }

        public object ClientHandle { get; private set; }

        /// <summary>
        /// The remaining arguments as given: minimum, initial and maximum value, or a struct definition, by type.
        /// </summary>
        public object[] Values { get; private set; }
    }
}
