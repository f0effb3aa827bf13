using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// Class id of a serializable class, derived from the name it is registered under.
    /// </summary>
    public sealed class Uuid : IEquatable<Uuid>
    {
        private readonly Guid mValue;

        public Uuid(Guid value)
        {
            mValue = value;
        }

        public Guid Value { get { return mValue; } }

        public bool Equals(Uuid other) { return other != null && mValue == other.mValue; }
        public override bool Equals(object obj) { return Equals(obj as Uuid); }
        public override int GetHashCode() { return mValue.GetHashCode(); }
        public override string ToString() { return mValue.ToString(); }
    }

    /// <summary>
    /// An object that writes itself to a binary archive; its class is rebuilt from the archive by the
    /// factory registered for its class id.
    /// </summary>
    public interface ISerializable
    {
        Uuid UniqueClassId { get; }
        void WriteToBinary(BinaryWriteArchive archive);
        void PostDeserialization();
    }

    /// <summary>
    /// Marker of the list implementations.
    /// </summary>
    public interface ListImplTagForCounting
    {
    }

    /// <summary>
    /// Marker of the objects that carry a persistent object handle.
    /// </summary>
    public interface IHandledObject
    {
    }

    /// <summary>
    /// Maps class ids to the factories that rebuild objects from a binary archive.
    /// </summary>
    public sealed class ClassRegistry
    {
        private static readonly ClassRegistry sInstance = new ClassRegistry();
        private readonly Dictionary<Uuid, Func<BinaryReadArchive, ISerializable>> mFactories = new Dictionary<Uuid, Func<BinaryReadArchive, ISerializable>>();

        private ClassRegistry()
        {
            ApiImpl.FBModelObjectImpl.RegisterForSerialization(this);
        }

        public static ClassRegistry Instance { get { return sInstance; } }

        /// <summary>
        /// Registers a class under its name; the id is the same in every process for the same name.
        /// </summary>
        public Uuid RegisterSerializableClass(string className, Func<BinaryReadArchive, ISerializable> factory)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(className));
            }
            Uuid id = new Uuid(new Guid(hash));
            lock (mFactories)
            {
                mFactories[id] = factory;
            }
            return id;
        }

        internal ISerializable CreateObject(Uuid classId, BinaryReadArchive archive)
        {
            Func<BinaryReadArchive, ISerializable> factory;
            lock (mFactories)
            {
                if (!mFactories.TryGetValue(classId, out factory))
                {
                    throw new InvalidDataException("No class registered for class id " + classId);
                }
            }
            return factory(archive);
        }
    }

    /// <summary>
    /// Writes values and serializable objects to bytes in memory. An object met a second time is
    /// written as a reference to its first occurrence.
    /// </summary>
    public class BinaryWriteArchive
    {
        internal const byte cNullObject = 0;
        internal const byte cNewObject = 1;
        internal const byte cObjectReference = 2;

        private readonly MemoryStream mStream = new MemoryStream();
        private readonly BinaryWriter mWriter;
        private readonly Dictionary<object, int> mWrittenObjects = new Dictionary<object, int>(ReferenceComparer.Instance);

        public BinaryWriteArchive()
        {
            mWriter = new BinaryWriter(mStream, Encoding.UTF8);
        }

        /// <summary>
        /// The bytes written so far.
        /// </summary>
        public byte[] ToArray()
        {
            mWriter.Flush();
            return mStream.ToArray();
        }

        public void Add(bool value) { mWriter.Write(value); }
        public void Add(byte value) { mWriter.Write(value); }
        public void Add(short value) { mWriter.Write(value); }
        public void Add(ushort value) { mWriter.Write(value); }
        public void Add(int value) { mWriter.Write(value); }
        public void Add(uint value) { mWriter.Write(value); }
        public void Add(long value) { mWriter.Write(value); }
        public void Add(ulong value) { mWriter.Write(value); }
        public void Add(float value) { mWriter.Write(value); }
        public void Add(double value) { mWriter.Write(value); }
        public void Add(Uuid value) { mWriter.Write((value == null ? Guid.Empty : value.Value).ToByteArray()); }

        public void Add(string value)
        {
            mWriter.Write(value != null);
            if (value != null)
            {
                mWriter.Write(value);
            }
        }

        public void Add<T>(T value) where T : struct, Enum
        {
            AddEnum(value);
        }

        public void AddEnum<T>(T value) where T : struct, Enum
        {
            mWriter.Write(Convert.ToInt64(value));
        }

        /// <summary>
        /// Writes the element count and then each element as a serializable object.
        /// </summary>
        public void Add<T>(List<T> elements)
        {
            mWriter.Write(elements == null ? 0 : elements.Count);
            if (elements != null)
            {
                foreach (T element in elements)
                {
                    AddSerializableObject(element);
                }
            }
        }

        /// <summary>
        /// Writes a list object; a missing list is written as no object.
        /// </summary>
        public void AddSerializableList(uint size, object list)
        {
            AddSerializableObject(list);
        }

        /// <summary>
        /// Writes null, a reference to an object already written, or the object with its class id.
        /// </summary>
        public void AddSerializableObject(object value)
        {
            if (value == null)
            {
                mWriter.Write(cNullObject);
                return;
            }
            ISerializable serializable = value as ISerializable;
            if (serializable == null)
            {
                throw new InvalidOperationException(value.GetType().FullName + " is not serializable");
            }
            int index;
            if (mWrittenObjects.TryGetValue(value, out index))
            {
                mWriter.Write(cObjectReference);
                mWriter.Write(index);
                return;
            }
            mWrittenObjects.Add(value, mWrittenObjects.Count);
            mWriter.Write(cNewObject);
            serializable.WriteToBinary(this);
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }
    }

    /// <summary>
    /// Reads back what a <see cref="BinaryWriteArchive"/> wrote, in the same order.
    /// </summary>
    public class BinaryReadArchive
    {
        private readonly BinaryReader mReader;
        private readonly List<ISerializable> mObjects = new List<ISerializable>();
        private readonly Dictionary<int, List<Action<ISerializable>>> mPendingReferences = new Dictionary<int, List<Action<ISerializable>>>();
        private int mDepth;
        private int mPostDeserialized;

        public BinaryReadArchive(byte[] data)
        {
            mReader = new BinaryReader(new MemoryStream(data), Encoding.UTF8);
        }

        public void Get(ref bool value) { value = mReader.ReadBoolean(); }
        public void Get(ref byte value) { value = mReader.ReadByte(); }
        public void Get(ref short value) { value = mReader.ReadInt16(); }
        public void Get(ref ushort value) { value = mReader.ReadUInt16(); }
        public void Get(ref int value) { value = mReader.ReadInt32(); }
        public void Get(ref uint value) { value = mReader.ReadUInt32(); }
        public void Get(ref long value) { value = mReader.ReadInt64(); }
        public void Get(ref ulong value) { value = mReader.ReadUInt64(); }
        public void Get(ref float value) { value = mReader.ReadSingle(); }
        public void Get(ref double value) { value = mReader.ReadDouble(); }
        public void Get(ref Uuid value) { value = new Uuid(new Guid(mReader.ReadBytes(16))); }

        public void Get(ref string value)
        {
            value = mReader.ReadBoolean() ? mReader.ReadString() : null;
        }

        public void Get<T>(ref T value) where T : struct, Enum
        {
            value = (T)Enum.ToObject(typeof(T), mReader.ReadInt64());
        }

        /// <summary>
        /// Reads a list written by <see cref="BinaryWriteArchive.Add{T}(List{T})"/>; elements that refer
        /// to objects still being read are filled in when those objects are complete.
        /// </summary>
        public void Get<T>(ref List<T> elements)
        {
            int count = mReader.ReadInt32();
            List<T> list = new List<T>(count);
            for (int i = 0; i < count; i++)
            {
                int index = i;
                list.Add(default(T));
                GetSerializableObject(loaded => list[index] = (T)loaded);
            }
            elements = list;
        }

        /// <summary>
        /// Reads one object and hands it to <paramref name="setter"/>: at once, or, for a reference to an
        /// object whose reading has not finished, as soon as that object is complete.
        /// </summary>
        public void GetSerializableObject(Action<ISerializable> setter)
        {
            byte tag = mReader.ReadByte();
            if (tag == BinaryWriteArchive.cNullObject)
            {
                setter(null);
                return;
            }
            int index;
            if (tag == BinaryWriteArchive.cObjectReference)
            {
                index = mReader.ReadInt32();
                List<Action<ISerializable>> pending;
                if (mPendingReferences.TryGetValue(index, out pending))
                {
                    pending.Add(setter);
                }
                else
                {
                    setter(mObjects[index]);
                }
                return;
            }
            index = mObjects.Count;
            mObjects.Add(null);
            mPendingReferences[index] = new List<Action<ISerializable>>();
            Uuid classId = null;
            Get(ref classId);
            mDepth++;
            ISerializable loaded = ClassRegistry.Instance.CreateObject(classId, this);
            mDepth--;
            mObjects[index] = loaded;
            setter(loaded);
            foreach (Action<ISerializable> pending in mPendingReferences[index])
            {
                pending(loaded);
            }
            mPendingReferences.Remove(index);
            if (mDepth == 0)
            {
                for (; mPostDeserialized < mObjects.Count; mPostDeserialized++)
                {
                    if (mObjects[mPostDeserialized] != null)
                    {
                        mObjects[mPostDeserialized].PostDeserialization();
                    }
                }
            }
        }
    }
}

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Base of the objects that write their data to a binary archive.
    /// </summary>
    public abstract class SerializableBase
    {
        protected SerializableBase()
        {
        }

        protected SerializableBase(BinaryReadArchive archive)
        {
        }

        /// <summary>
        /// Writes the data of the object; derived classes write theirs after the base data.
        /// </summary>
        protected virtual void SerializeData(BinaryWriteArchive archive)
        {
        }
    }

    /// <summary>
    /// Hands out the persistent object handles.
    /// </summary>
    public static class HandleCreator
    {
        private static long sLastHandle;

        public static ulong CreateObjectHandle()
        {
            return (ulong)Interlocked.Increment(ref sLastHandle);
        }
    }
}
