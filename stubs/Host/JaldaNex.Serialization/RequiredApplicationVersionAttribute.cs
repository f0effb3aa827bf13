// Stand-in for the host serialization library's required-version attribute (namespace JaldaNex.Serialization).
using System;

namespace JaldaNex.Serialization
{
    /// <summary>
    /// Marks the lowest application version that can load a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class RequiredApplicationVersionAttribute : Attribute
    {
        public RequiredApplicationVersionAttribute(short version)
        {
            Version = version;
        }

        public short Version { get; private set; }

        public RequiredApplicationVersionAttribute(CanalyzerVersion version)
            : this((short)version)
        {
        }
    }
}
