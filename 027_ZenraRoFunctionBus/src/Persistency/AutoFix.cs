using System;

namespace ZenraRo.FunctionBus.Persistency
{
    /// <summary>
    /// Implementation of autofix to fix issues in the persistency stuff
    /// </summary>
    public sealed class AutoFix : IAutoFix
    {
        /// <summary>
        /// Provide an action to fix this issue.
        /// </summary>
        public Action Action { get; set; }
        /// <summary>
        /// Desription of the automatic fix.
        /// </summary>
        public string Description { get; set; }
    }
}
