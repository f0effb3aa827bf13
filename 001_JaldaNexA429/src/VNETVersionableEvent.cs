using System;
using System.Runtime.Serialization;
using JaldaNex.A429;
using JaldaNex.Serialization;

namespace JaldaNex.A429
{
    /// <summary>
    /// Base class for all versionable VNET serializable events.
    /// This class should be used for all versionable events to serialize.
    /// Future versions should add new version attributes to the serialize constructor.
    /// Version attributes must be added as nullable attributes, othervise older customers will not be able to load the ATF files.
    /// </summary>
    public abstract class VNETVersionableEvent : ISerializable
    {
        /// <summary>
        /// Version of the running code, taken from the concrete type's Versionable attribute.
        /// </summary>
        protected Version mCurrentVersion = new Version(0, 0, 0);
        protected Version mStoredVersion = new Version(0, 0, 0);
        protected SerializationVersion mOldVersion = SerializationVersion.MakeVersion(0, 0, 0);

        /// <summary>
        /// Constructor
        /// </summary>
        public VNETVersionableEvent()
        {
        }

        /// <summary>
        /// Deserialize constructor
        /// </summary>
        /// <param name="info"> serialization info for reading. </param>
        /// <param name="context"> streaming context. </param>
        protected VNETVersionableEvent( SerializationInfo info, StreamingContext context )
        {
            // GetType() returns the concrete derived type, so the version comes from the subclass
            // attribute, not from this base class.
            VersionHelper.CheckForVersionableComponent(GetType (), out mCurrentVersion);
            try 
            {
               // Newer streams store "SerializationVersion" as a Version; if that read throws, the
               // value is retried as the older SerializationVersion type.
               mStoredVersion = (Version)info.GetValue("SerializationVersion", typeof(Version));
            }
            catch( System.Exception )
            {
                try
                {
                    mOldVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
                }
                catch
                {
                    // Streams with no readable version entry at all are treated as version 1.0.0.
                    mOldVersion = new SerializationVersion(1, 0, 0); //Initial version
                }
            }

        }

        /// <summary>
        /// Serialize object
        /// </summary>
        /// <param name="info">serialization info for writing. </param>
        /// <param name="context"> streaming context. </param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new NullReferenceException("Serialization info is null !");
            }
            VersionHelper.CheckForVersionableComponent(GetType(), out mCurrentVersion);
            // Every derived object writes its version under "SerializationVersion" before its own
            // fields, and the deserialize constructor reads it under the same name.
            info.AddValue("SerializationVersion", mCurrentVersion);
        }

    }
}
