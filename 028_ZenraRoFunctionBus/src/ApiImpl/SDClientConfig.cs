/*
 * A concrete client service-discovery configuration that adds nothing to the inherited settings
 * and only registers itself for binary serialization.
 */
#pragma warning disable 169


using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using ZenraRo.FunctionBus.ApiImpl;

namespace ZenraRo.FunctionBus.ApiImpl {
  internal class SDClientConfig : SDObjectBase, ZenraRo.FunctionBus.Editing.ISDClientConfig {

    public static ISerializable CreateFromBinaryData(ZenraRo.FunctionBus.BinaryReadArchive archive) {
      return new SDClientConfig(archive);
    }

    public override ZenraRo.FunctionBus.Uuid UniqueClassId {
      get {
        return SDClientConfig.sClassId;
      }
    }
    /// <summary>
    /// Set only by RegisterForSerialization; before that call, UniqueClassId returns the default
    /// Uuid.
    /// </summary>
    internal static ZenraRo.FunctionBus.Uuid sClassId;

    protected SDClientConfig(ZenraRo.FunctionBus.BinaryReadArchive archive)
      : base(archive) {
    }

    public SDClientConfig()
      : base() {
    }

    protected override void SerializeData(ZenraRo.FunctionBus.BinaryWriteArchive archive) {
      base.SerializeData(archive);
    }

    internal static void RegisterForSerialization() {
      // Registers the factory under the class name and keeps the id the registry returns, which
      // WriteToBinary later writes ahead of the data.
      SDClientConfig.sClassId = ClassRegistry.Instance.RegisterSerializableClass("SDClientConfig", CreateFromBinaryData);
    }

  }
} // end of namespace ZenraRo.FunctionBus.ApiImpl
