// Stand-in for the host serialization library's version attribute (namespace JaldaNex.Serialization).
using System;

namespace JaldaNex.Serialization
{
    /// <summary>
    /// Marks the serialization version of a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class Versionable : Attribute
    {
        public Versionable(uint major, uint minor, uint revision)
        {
            Major = major;
            Minor = minor;
            Patch = revision;
        }

        public uint Major { get; private set; }

        public uint Minor { get; private set; }

        public uint Patch { get; private set; }

        /// <summary>
        /// The version as { major, minor, patch }.
        /// </summary>
        public Versionable(ushort[] version)
            : this(version[0], version[1], version[2])
        {
        }
    }
}
