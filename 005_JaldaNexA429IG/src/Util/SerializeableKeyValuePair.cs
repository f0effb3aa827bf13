using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    /// Key-Value-Pair which can be serialized. Ideal for serializing dictionaries that cannot be serialized
    /// without creating implementing a custom serialization.
    /// </summary>
    /// <typeparam name="T">The type which will be stored within the key-value-pair.</typeparam>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class SerializeableKeyValuePair<T> : ISerializable
        where T : ISerializable
    {
        internal string Key { get; private set; }

        internal T Value { get; private set; }

        internal SerializeableKeyValuePair(string key, T value)
        {
            this.Key = key;
            this.Value = value;
        }

        #region Serialization/Deserialization

        public SerializeableKeyValuePair(SerializationInfo info, StreamingContext context)
        {
            // The SerializationVersion entry is not written by GetObjectData here; the Versionable
            // attribute is expected to supply it. Older versions leave Key and Value at their
            // defaults.
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            if (version.IsGreaterOrEqualTo(1, 0, 0)) {
                this.Value = (T)info.GetValue(PersistenceNames.Value, typeof(T));
                this.Key = info.GetString(PersistenceNames.Key);                
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceNames.Key, this.Key);
            info.AddValue(PersistenceNames.Value, this.Value);
        }

        /// <summary>
        /// Serialization names for loading and storing the key-value-pair.
        /// </summary>
        static class PersistenceNames
        {
            internal static readonly string Value = "Value";
            internal static readonly string Key = "Key";
        }
        #endregion
    }
}
