// Stand-in for the host's system variables (namespace ZenraRo.SystemVariables): the set of defined variables.
using System.Collections.Generic;

namespace ZenraRo.SystemVariables
{
    /// <summary>
    /// The system variables that are defined, in definition order.
    /// </summary>
    public interface ISystemVariables
    {
        IList<ISystemVariable> Variables { get; }
    }
}
