using System;
using System.Runtime.InteropServices;

namespace ZenraRo.BBGUI.SomeIP.Utilities
{
    /// <summary>
    /// nativmethods of unmanaged code
    /// </summary>
    static class NativeMethods
    {
        /// <summary>
        /// <para>
        /// compare names/nr-values like xxx_013 and xxx_02
        /// the taken value for "/013" and "/02" are now 13 and 2 not 013 and 02
        /// </para>
        /// </summary>
        /// <param name="psz1"> first string </param> 
        /// <param name="psz2"> second string </param> 
        /// <returns> <para> less than 0 for first less as second </para>
        /// <para> 0 for first equeals second </para>
        /// <para> more than 0 for first more as second </para> </returns>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        internal static extern int StrCmpLogicalW(String psz1, String psz2);
    }
}
