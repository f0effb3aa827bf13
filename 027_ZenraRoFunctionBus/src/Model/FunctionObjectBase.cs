using System;
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// A model object that may keep a cache built from the model (implementation data).
    /// </summary>
    public interface IFunctionObjectBase
    {
        bool HasImplCache();
        void RefillImplCache();
    }

    /// <summary>
    /// Root of the model object implementations: they keep no implementation cache. In a binary
    /// archive a model object is written as a reference by its handle and read back as the live object.
    /// </summary>
    public abstract partial class FBModelObjectImpl : IFunctionObjectBase, ISerializable
    {
        private static readonly Dictionary<ulong, WeakReference> sObjectsByHandle = new Dictionary<ulong, WeakReference>();
        private static Uuid sClassId;
        private readonly ulong mHandle;

        protected FBModelObjectImpl()
        {
            Id = IdGenerator.GetNextId();
            mHandle = HandleCreator.CreateObjectHandle();
            lock (sObjectsByHandle)
            {
                sObjectsByHandle[mHandle] = new WeakReference(this);
            }
        }

        public virtual ulong Handle { get { return mHandle; } }

        public virtual Uuid UniqueClassId { get { return sClassId; } }

        public virtual bool HasImplCache() { return false; }
        public virtual void RefillImplCache() { }

        public virtual void WriteToBinary(BinaryWriteArchive archive)
        {
            archive.Add(UniqueClassId);
            archive.Add(mHandle);
        }

        public virtual void PostDeserialization() { }

        internal static void RegisterForSerialization(ClassRegistry registry)
        {
            sClassId = registry.RegisterSerializableClass("FunctionBus::ModelObjectReference", CreateFromBinaryData);
        }

        /// <summary>
        /// Finds the model object a reference names; null when it no longer exists.
        /// </summary>
        private static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            ulong handle = 0;
            archive.Get(ref handle);
            WeakReference reference;
            lock (sObjectsByHandle)
            {
                if (!sObjectsByHandle.TryGetValue(handle, out reference))
                {
                    return null;
                }
            }
            return (ISerializable)reference.Target;
        }
    }
}
