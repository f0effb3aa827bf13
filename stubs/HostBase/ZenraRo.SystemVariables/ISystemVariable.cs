// Stand-in for the host's system variables (namespace ZenraRo.SystemVariables): one variable with its value.
using System;

namespace ZenraRo.SystemVariables
{
    /// <summary>
    /// A system variable in a namespace; its value can be read and written.
    /// </summary>
    public interface ISystemVariable : IElement
    {
        string Namespace { get; }
        string Name { get; }
        string FullName { get; }
        string Comment { get; }
        object Value { get; set; }
        event EventHandler ValueChanged;

        /// <summary>
        /// The member (".x" or "[i]" path) of a struct or array variable, null when there is none.
        /// </summary>
        IElement FindMember(string memberPath, ISystemVariablesManager manager);

        /// <summary>
        /// True when the variable may not be written by the user.
        /// </summary>
        bool ReadOnly { get; }
        AnlyzLocalType AnlyzLocal { get; }

        bool HasSeparateTransmissionsInSimulationStep { get; }
    }
}
