// Stand-in for the host's system variables manager (namespace ZenraRo.SystemVariables).
using System;

namespace ZenraRo.SystemVariables
{
    /// <summary>
    /// Looks variables up by full name and tells when the definitions change.
    /// </summary>
    public interface ISystemVariablesManager : ISystemVariables
    {
        event EventHandler SVDefinitionsChanged;
        ISystemVariable GetSystemVariable(string path);

        /// <summary>
        /// The set of defined variables.
        /// </summary>
        ISystemVariables GetSystemVariables();
    }
}
