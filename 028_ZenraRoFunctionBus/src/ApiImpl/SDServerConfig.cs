/*
 * A server-side service-discovery configuration that adds an offer cycle time to the shared timing
 * settings and registers itself for binary serialization.
 */
#pragma warning disable 169

using System;

using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using ZenraRo.FunctionBus.ApiImpl;

namespace ZenraRo.FunctionBus.ApiImpl {
  internal class SDServerConfig : SDObjectBase, ZenraRo.FunctionBus.Editing.ISDServerConfig {
    private double mOfferCycleTime;

    public virtual double OfferCycleTime {
      get {
        return this.mOfferCycleTime;
      }
      set {
        this.mOfferCycleTime = value;
      }
    }
    public virtual void ChangeOfferCycleTime(double value) {
      this.OfferCycleTime = value;    
    }

    /// <summary>
    /// Factory handed to the registry; it rebuilds an instance through the archive constructor.
    /// </summary>
    public static ISerializable CreateFromBinaryData(ZenraRo.FunctionBus.BinaryReadArchive archive) {
      return new SDServerConfig(archive);
    }

    public override ZenraRo.FunctionBus.Uuid UniqueClassId {
      get {
        return SDServerConfig.sClassId;
      }
    }
    internal static ZenraRo.FunctionBus.Uuid sClassId;

    /// <summary>
    /// The offer cycle time comes after every base value and the handle, matching SerializeData,
    /// which adds it after the base call.
    /// </summary>
    protected SDServerConfig(ZenraRo.FunctionBus.BinaryReadArchive archive)
      : base(archive) {
      //Serializable data
      double offerCycleTime = 0;

      archive.Get(ref offerCycleTime);
      OfferCycleTime = offerCycleTime;
    }

    public SDServerConfig()
      : base() {
    }

    protected override void SerializeData(ZenraRo.FunctionBus.BinaryWriteArchive archive) {
      base.SerializeData(archive);
      //Serializable data
      archive.Add(this.OfferCycleTime);
    }

    /// <summary>
    /// Stores the id the registry returns; until this runs, UniqueClassId returns the default Uuid.
    /// </summary>
    internal static void RegisterForSerialization() {
      SDServerConfig.sClassId = ClassRegistry.Instance.RegisterSerializableClass("SDServerConfig", CreateFromBinaryData);
    }

  }
} // end of namespace ZenraRo.FunctionBus.ApiImpl
