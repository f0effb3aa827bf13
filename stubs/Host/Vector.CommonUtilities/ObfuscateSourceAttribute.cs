// Stand-in for the maker's common utilities (namespace Vector.CommonUtilities): a marker for the maker's obfuscator.
using System;

namespace Vector.CommonUtilities
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class ObfuscateSourceAttribute : Attribute
    {
        public bool IncludeMethods { get; set; }
    }
}
