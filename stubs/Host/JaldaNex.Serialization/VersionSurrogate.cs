// Stand-in for the host's serialization of [Versionable] classes (namespace JaldaNex.Serialization), used for the
// configuration and the clipboard: adds the class's version to what the class writes and calls the class's
// deserialization constructor on loading.
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace JaldaNex.Serialization
{
    /// <summary>
    /// Surrogate selector and surrogate for the versioned ISerializable classes.
    /// </summary>
    public class VersionSurrogate : SurrogateSelector, ISerializationSurrogate
    {
        public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
        {
            if (typeof(ISerializable).IsAssignableFrom(type) && type.GetCustomAttributes(typeof(Versionable), false).Length > 0)
            {
                selector = this;
                return this;
            }
            return base.GetSurrogate(type, context, out selector);
        }

        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            ((ISerializable)obj).GetObjectData(info, context);
            Versionable version = (Versionable)obj.GetType().GetCustomAttributes(typeof(Versionable), false)[0];
            info.AddValue("SerializationVersion", SerializationVersion.MakeVersion((int)version.Major, (int)version.Minor, (int)version.Patch));
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            ConstructorInfo constructor = obj.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new Type[] { typeof(SerializationInfo), typeof(StreamingContext) }, null);
            constructor.Invoke(obj, new object[] { info, context });
            return obj;
        }
    }
}
