// Host stand-in: saves and loads blocks with the configuration; versioned classes get their version written
// under "SerializationVersion" and the stream carries the application's version as context.
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using JaldaNex.Serialization;

namespace HostStart
{
    /// <summary>
    /// Writes and reads configuration blocks.
    /// </summary>
    public static class ConfigurationSerializer
    {
        /// <summary>
        /// The version of the application that writes the configuration.
        /// </summary>
        public static readonly SerializationVersion ApplicationVersion = SerializationVersion.MakeVersion(11, 0, 0);

        private static BinaryFormatter CreateFormatter()
        {
            return new BinaryFormatter(new VersionSurrogate(),
                new StreamingContext(StreamingContextStates.Persistence, ApplicationVersion));
        }

        public static void Save(object block, Stream stream)
        {
            CreateFormatter().Serialize(stream, block);
        }

        public static object Load(Stream stream)
        {
            // Loading calls each class's deserialization constructor without the surrogate: Mono's formatter loses
            // objects that refer back to a surrogate-loaded one (a block and its configuration).
            return new BinaryFormatter(null, CreateFormatter().Context).Deserialize(stream);
        }
    }
}
