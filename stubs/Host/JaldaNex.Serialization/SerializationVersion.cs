// Stand-in for the host serialization library's stored version (namespace JaldaNex.Serialization).
using System;

namespace JaldaNex.Serialization
{
    /// <summary>
    /// A major.minor.patch version as written into serialized data.
    /// </summary>
    [Serializable]
    public class SerializationVersion
    {
        public SerializationVersion(int major, int minor, int patch)
        {
            Major = major;
            Minor = minor;
            Patch = patch;
        }

        public int Major { get; private set; }

        public int Minor { get; private set; }

        public int Patch { get; private set; }

        public static SerializationVersion MakeVersion(int major, int minor, int patch)
        {
            return new SerializationVersion(major, minor, patch);
        }

        /// <summary>
        /// True when this version is the given one or newer.
        /// </summary>
        public bool IsGreaterOrEqualTo(int major, int minor, int patch)
        {
            if (Major != major)
            {
                return Major > major;
            }
            if (Minor != minor)
            {
                return Minor > minor;
            }
            return Patch >= patch;
        }

        /// <summary>
        /// True when this version is the given one or newer.
        /// </summary>
        public bool IsGreaterOrEqualTo(SerializationVersion version)
        {
            return IsGreaterOrEqualTo(version.Major, version.Minor, version.Patch);
        }

        public static bool operator >=(SerializationVersion left, SerializationVersion right)
        {
            return left.IsGreaterOrEqualTo(right);
        }

        public static bool operator <=(SerializationVersion left, SerializationVersion right)
        {
            return right.IsGreaterOrEqualTo(left);
        }

        public static bool operator >(SerializationVersion left, SerializationVersion right)
        {
            return !right.IsGreaterOrEqualTo(left);
        }

        public static bool operator <(SerializationVersion left, SerializationVersion right)
        {
            return !left.IsGreaterOrEqualTo(right);
        }

        /// <summary>
        /// The version as a versionable attribute gives it.
        /// </summary>
        public SerializationVersion(uint major, uint minor, uint patch)
            : this((int)major, (int)minor, (int)patch)
        {
        }

        /// <summary>
        /// Version 0.0.0, for a class without a versionable attribute.
        /// </summary>
        public SerializationVersion()
            : this(0, 0, 0)
        {
        }
    }
}
