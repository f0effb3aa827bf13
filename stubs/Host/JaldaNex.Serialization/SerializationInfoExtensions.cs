// Stand-in for the host serialization library's version reading (namespace JaldaNex.Serialization): the stored
// "SerializationVersion" entry of an object, or the version its type declares with Versionable when none is stored.
using System;
using System.Runtime.Serialization;

namespace JaldaNex.Serialization
{
    public static class SerializationInfoExtensions
    {
        public static SerializationVersion ReadSerializationVersion(this SerializationInfo info, Type type)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == "SerializationVersion" && entry.Value is SerializationVersion)
                {
                    return (SerializationVersion)entry.Value;
                }
            }
            Versionable versionable = (Versionable)Attribute.GetCustomAttribute(type, typeof(Versionable));
            return versionable != null ? new SerializationVersion(versionable.Major, versionable.Minor, versionable.Patch) : new SerializationVersion();
        }
    }
}
