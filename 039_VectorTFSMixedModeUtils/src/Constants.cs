/*
 * Holds a static, writable limit on list counts, starting at Int32.MaxValue.
 */
using System;
using System.Runtime.CompilerServices;
using TFS.MixedModeUtils;

namespace Vector.TFS.MixedModeUtils
{
    public class Constants
    {
        public static int MaxListCount = Int32.MaxValue;
    }
}
