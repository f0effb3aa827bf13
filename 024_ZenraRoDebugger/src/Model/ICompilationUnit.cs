using System.Collections.Generic;

namespace ZenraRo.Debugger
{
    /// <summary>
    /// A compilation unit of the debugged program (one node program or test module).
    /// </summary>
    public interface ICompilationUnit
    {
        string Name { get; }

        /// <summary>
        /// Whether the unit compiled without errors.
        /// </summary>
        bool CanBeCompiled { get; }

        /// <summary>
        /// The ids of the files the unit is built from.
        /// </summary>
        IEnumerable<int> FileIds { get; }

        IEnumerable<string> GetWarningMessages();
    }
}
