/*
 * Adds a per-object handle to the context configuration, plus the entry point that writes a whole
 * object to a binary archive; the class id is left to concrete subclasses.
 */
#pragma warning disable 169

using System.Runtime.InteropServices;

using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using ZenraRo.FunctionBus.ApiImpl;

namespace ZenraRo.FunctionBus.ApiImpl {
  internal abstract class ContextObjectBase : ContextConfigBase, ISerializable, SOMEIPBindingTag, IFunctionObjectBase {
    public abstract ZenraRo.FunctionBus.Uuid UniqueClassId {
      get;
    }

    public virtual ulong Handle {
      get {
        return this.mHandle;
      }
    }

    /// <summary>
    /// Writes the class id before any data, then the data chain from the base class down; the pre
    /// and post hooks are empty here for subclasses to fill.
    /// </summary>
    public virtual void WriteToBinary(ZenraRo.FunctionBus.BinaryWriteArchive archive) {
      PreSerialization(archive);
      archive.Add(this.UniqueClassId);
      SerializeData(archive);
      PostSerialization(archive);
    }

    public virtual void PostDeserialization() {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool HasImplCache() {
      return false;
    }

    public virtual void RefillImplCache() {
    }

    protected ContextObjectBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
      : base(archive) {
      // The handle is read after the base data because SerializeData adds it after the base data.
      archive.Get(ref mHandle);
    }

    protected ContextObjectBase()
      : base() {
      // A newly built object gets a fresh handle; a loaded one keeps the stored handle instead.
      mHandle = HandleCreator.CreateObjectHandle();
    }

    private readonly ulong mHandle;

    protected override void SerializeData(ZenraRo.FunctionBus.BinaryWriteArchive archive) {
      base.SerializeData(archive);
      archive.Add(this.mHandle);
    }

    protected virtual void PreSerialization(ZenraRo.FunctionBus.BinaryWriteArchive archive) {
    }

    protected virtual void PostSerialization(ZenraRo.FunctionBus.BinaryWriteArchive archive) {
    }

  }
} // end of namespace ZenraRo.FunctionBus.ApiImpl
