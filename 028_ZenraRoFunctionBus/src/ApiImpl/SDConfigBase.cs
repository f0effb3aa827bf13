/*
 * Stores service-discovery timing settings (a TTL, minimum and maximum response and initial
 * delays, a base delay for initial repetitions and a maximum repetition count) and serializes them
 * after the base object's data. Every setting has a virtual property over a private field and a
 * Change method that calls the setter. Values are stored as given, and nothing here relates a Min
 * to its Max. The archive constructor reads the seven values in exactly the order SerializeData
 * writes them.
 */
#pragma warning disable 169

using System;

using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using ZenraRo.FunctionBus.ApiImpl;

namespace ZenraRo.FunctionBus.ApiImpl {
  internal abstract class SDConfigBase : NamedFunctionBusObject, ZenraRo.FunctionBus.Editing.ISDConfig {
    private uint mTTL;

    private double mResponseDelayMin;

    private double mResponseDelayMax;

    private double mInitialDelayMin;

    private double mInitialDelayMax;

    private double mInitialRepetitionsBaseDelay;

    private uint mInitialRepetitionsMax;

    public virtual uint TTL {
      get {
        return this.mTTL;
      }
      set {
        this.mTTL = value;
      }
    }
    /// <summary>
    /// Calls the virtual setter, so a subclass that overrides TTL also handles changes made through
    /// this method; the other Change methods follow the same pattern.
    /// </summary>
    public virtual void ChangeTTL(uint value) {
      this.TTL = value;    
    }
    public virtual double ResponseDelayMin {
      get {
        return this.mResponseDelayMin;
      }
      set {
        this.mResponseDelayMin = value;
      }
    }
    public virtual void ChangeResponseDelayMin(double value) {
      this.ResponseDelayMin = value;    
    }
    public virtual double ResponseDelayMax {
      get {
        return this.mResponseDelayMax;
      }
      set {
        this.mResponseDelayMax = value;
      }
    }
    public virtual void ChangeResponseDelayMax(double value) {
      this.ResponseDelayMax = value;    
    }
    public virtual double InitialDelayMin {
      get {
        return this.mInitialDelayMin;
      }
      set {
        this.mInitialDelayMin = value;
      }
    }
    public virtual void ChangeInitialDelayMin(double value) {
      this.InitialDelayMin = value;    
    }
    public virtual double InitialDelayMax {
      get {
        return this.mInitialDelayMax;
      }
      set {
        this.mInitialDelayMax = value;
      }
    }
    public virtual void ChangeInitialDelayMax(double value) {
      this.InitialDelayMax = value;    
    }
    public virtual double InitialRepetitionsBaseDelay {
      get {
        return this.mInitialRepetitionsBaseDelay;
      }
      set {
        this.mInitialRepetitionsBaseDelay = value;
      }
    }
    public virtual void ChangeInitialRepetitionsBaseDelay(double value) {
      this.InitialRepetitionsBaseDelay = value;    
    }
    public virtual uint InitialRepetitionsMax {
      get {
        return this.mInitialRepetitionsMax;
      }
      set {
        this.mInitialRepetitionsMax = value;
      }
    }
    public virtual void ChangeInitialRepetitionsMax(uint value) {
      this.InitialRepetitionsMax = value;    
    }

    /// <summary>
    /// Order matters: TTL, ResponseDelayMin, ResponseDelayMax, InitialDelayMin, InitialDelayMax,
    /// InitialRepetitionsBaseDelay and InitialRepetitionsMax must match SerializeData, or each
    /// value lands in the wrong property.
    /// </summary>
    protected SDConfigBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
      : base(archive) {
      //Serializable data
      uint initialRepetitionsMax = 0;
      // The locals start at zero because the archive fills them through ref parameters; each one
      // is then assigned through its property.
      double initialRepetitionsBaseDelay = 0, initialDelayMax = 0, initialDelayMin = 0, responseDelayMax = 0, responseDelayMin = 0;
      uint ttl = 0;

      archive.Get(ref ttl);
      TTL = ttl;

      archive.Get(ref responseDelayMin);
      ResponseDelayMin = responseDelayMin;

      archive.Get(ref responseDelayMax);
      ResponseDelayMax = responseDelayMax;

      archive.Get(ref initialDelayMin);
      InitialDelayMin = initialDelayMin;

      archive.Get(ref initialDelayMax);
      InitialDelayMax =initialDelayMax;

      archive.Get(ref initialRepetitionsBaseDelay);
      InitialRepetitionsBaseDelay = initialRepetitionsBaseDelay;

      archive.Get(ref initialRepetitionsMax);
      InitialRepetitionsMax = initialRepetitionsMax;
    }

    protected SDConfigBase()
      : base() {
    }

    /// <summary>
    /// Base data comes first, so the base archive constructor consumes it before this class reads
    /// its seven values.
    /// </summary>
    protected override void SerializeData(ZenraRo.FunctionBus.BinaryWriteArchive archive) {
      base.SerializeData(archive);
      //Serializable data
      archive.Add(this.TTL);

      archive.Add(this.ResponseDelayMin);

      archive.Add(this.ResponseDelayMax);

      archive.Add(this.InitialDelayMin);

      archive.Add(this.InitialDelayMax);

      archive.Add(this.InitialRepetitionsBaseDelay);

      archive.Add(this.InitialRepetitionsMax);
    }

  }
} // end of namespace ZenraRo.FunctionBus.ApiImpl
