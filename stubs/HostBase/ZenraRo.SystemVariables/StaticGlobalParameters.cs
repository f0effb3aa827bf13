// Stand-in for the host's global parameters of the system variables library (namespace ZenraRo.SystemVariables).
using System.Collections.Generic;
using System.Drawing;

namespace ZenraRo.SystemVariables
{
    /// <summary>
    /// Global settings of the system variables library.
    /// </summary>
    public static class StaticGlobalParameters
    {
        private static readonly List<Icon> sCustomIcons = new List<Icon>();

        /// <summary>
        /// The user-defined icons of system variables (none in the stand-in).
        /// </summary>
        public static IList<Icon> GetCustomIcons()
        {
            return sCustomIcons;
        }
    }
}
