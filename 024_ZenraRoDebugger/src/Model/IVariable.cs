using System;
using System.Collections.Generic;

namespace ZenraRo.Debugger
{
    /// <summary>
    /// A variable of the debugged program.
    /// </summary>
    public interface IVariable
    {
        string Id { get; }
        string Name { get; }
        string LongName { get; }
        string Value { get; }
        string DataType { get; }
        string Function { get; }
        string CompilationUnit { get; }
        bool IsInScope { get; }
        bool IsParameter { get; }
        FilePosition Position { get; }
        bool HasSubVariables { get; }
        IList<IVariable> SubVariables { get; }

        /// <summary>
        /// True when the variable or one of its sub variables matches the request.
        /// </summary>
        bool Contains(SearchRequest oSearchRequest);

        event Action Destroying;
        event Action SubVariablesDestroyed;
    }
}
