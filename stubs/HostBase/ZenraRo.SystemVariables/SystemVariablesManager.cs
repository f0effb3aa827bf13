// Stand-in for the host's system variables manager (namespace ZenraRo.SystemVariables): keeps the variables in memory and
// reads definition files: <systemvariables><namespace name="A"><namespace name="B"><variable name="V" type="int"
// startValue="1" comment=""/></namespace></namespace></systemvariables>; type "string", "float", "intarray" or "floatarray"
// (start value "5;6;7"), any other an integer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace ZenraRo.SystemVariables
{
    /// <summary>
    /// The system variables of the host stand-in.
    /// </summary>
    public class SystemVariablesManager : ISystemVariablesManager
    {
        private readonly List<ISystemVariable> mVariables = new List<ISystemVariable>();

        public IList<ISystemVariable> Variables { get { return mVariables; } }

        public event EventHandler SVDefinitionsChanged;

        public ISystemVariable GetSystemVariable(string path)
        {
            return mVariables.FirstOrDefault(v => v.FullName == path);
        }

        /// <summary>
        /// Defines a variable; namespaces are joined with "::".
        /// </summary>
        public ISystemVariable Define(string nameSpace, string name, object value, string comment)
        {
            var variable = new SystemVariable(nameSpace, name, value, comment);
            mVariables.Add(variable);
            SVDefinitionsChanged?.Invoke(this, EventArgs.Empty);
            return variable;
        }

        /// <summary>
        /// Defines the variables of a definition file.
        /// </summary>
        public void Load(string path)
        {
            foreach (XElement variable in XDocument.Load(path).Descendants("variable"))
            {
                string nameSpace = string.Join("::", variable.Ancestors("namespace").Reverse().Select(n => (string)n.Attribute("name")));
                string text = (string)variable.Attribute("startValue") ?? "0";
                object value;
                switch ((string)variable.Attribute("type"))
                {
                    case "string": value = text; break;
                    case "float": value = double.Parse(text, CultureInfo.InvariantCulture); break;
                    case "intarray": value = text.Split(';').Select(t => int.Parse(t, CultureInfo.InvariantCulture)).ToArray(); break;
                    case "floatarray": value = text.Split(';').Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray(); break;
                    default: value = long.Parse(text, CultureInfo.InvariantCulture); break;
                }
                Define(nameSpace, (string)variable.Attribute("name"), value, (string)variable.Attribute("comment"));
            }
        }

        /// <summary>
        /// Removes every variable.
        /// </summary>
        public void Clear()
        {
            mVariables.Clear();
            SVDefinitionsChanged?.Invoke(this, EventArgs.Empty);
        }

        public ISystemVariables GetSystemVariables()
        {
            return this;
        }
    }
}
