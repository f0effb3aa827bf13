/*
 * Mirrors the context object base, but over service-discovery settings: it adds a per-object
 * handle and the whole-object write path, and leaves the class id to concrete subclasses.
 */
#pragma warning disable 169

using System.Runtime.InteropServices;

using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using ZenraRo.FunctionBus.ApiImpl;

namespace ZenraRo.FunctionBus.ApiImpl {
  internal abstract class SDObjectBase : SDConfigBase, ISerializable, SOMEIPBindingTag, IFunctionObjectBase {
    public abstract ZenraRo.FunctionBus.Uuid UniqueClassId {
      get;
    }

    public virtual ulong Handle {
      get {
        return this.mHandle;
      }
    }

    /// <summary>
    /// Writes the class id first, then the data chain from base to subclass, between empty pre and
    /// post hooks that subclasses may override.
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

    protected SDObjectBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
      : base(archive) {
      // The handle is read after the timing values because SerializeData adds it after them.
      archive.Get(ref mHandle);
    }

    protected SDObjectBase()
      : base() {
      // Only newly built objects get a fresh handle; loaded ones keep the stored value.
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
