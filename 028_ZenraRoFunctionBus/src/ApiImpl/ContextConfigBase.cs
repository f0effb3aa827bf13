/*
 * Holds a context configuration's three references (a data type, a communication object and a
 * functional endpoint) and writes them to and restores them from a binary archive. Each reference
 * has an editable property, a Change method that goes through that property, and an explicit
 * read-only interface property that returns the same object under the non-editing interface type.
 * SerializeData writes the base data first and then the three references in a fixed order, which
 * the archive constructor reads back in the same order.
 */
#pragma warning disable 169

using System;

using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using ZenraRo.FunctionBus.ApiImpl;

namespace ZenraRo.FunctionBus.ApiImpl {
  internal abstract class ContextConfigBase : NamedFunctionBusObject, ZenraRo.FunctionBus.Editing.IContextConfig {
    private ZenraRo.FunctionBus.Editing.IDataType mDataType;

    private ZenraRo.FunctionBus.Editing.ICommunicationObject mCO;

    private ZenraRo.FunctionBus.Editing.IFunctionalEndPoint mFEP;
    /// <summary>
    /// Explicit implementation for the read-only interface; it reads the virtual editable property,
    /// so an override of DataType also changes what this returns.
    /// </summary>
    ZenraRo.FunctionBus.IDataType ZenraRo.FunctionBus.IContextConfig.DataType {
      get {
        return this.DataType;
      }
    }
    public virtual ZenraRo.FunctionBus.Editing.IDataType DataType {
      get {
        return this.mDataType;
      }
      set {
        this.mDataType = value;
      }
    }
    /// <summary>
    /// Goes through the virtual setter rather than the field, so a subclass override of the setter
    /// also sees changes made here; ChangeCO and ChangeFEP work the same way.
    /// </summary>
    public virtual void ChangeDataType(ZenraRo.FunctionBus.Editing.IDataType aIDataType) {
      this.DataType = aIDataType;    
    }
    ZenraRo.FunctionBus.ICommunicationObject ZenraRo.FunctionBus.IContextConfig.CO {
      get {
        return this.CO;
      }
    }
    public virtual ZenraRo.FunctionBus.Editing.ICommunicationObject CO {
      get {
        return this.mCO;
      }
      set {
        this.mCO = value;
      }
    }
    public virtual void ChangeCO(ZenraRo.FunctionBus.Editing.ICommunicationObject aICommunicationObject) {
      this.CO = aICommunicationObject;    
    }
    ZenraRo.FunctionBus.IFunctionalEndPoint ZenraRo.FunctionBus.IContextConfig.FEP {
      get {
        return this.FEP;
      }
    }
    public virtual ZenraRo.FunctionBus.Editing.IFunctionalEndPoint FEP {
      get {
        return this.mFEP;
      }
      set {
        this.mFEP = value;
      }
    }
    public virtual void ChangeFEP(ZenraRo.FunctionBus.Editing.IFunctionalEndPoint aIFunctionalEndPoint) {
      this.FEP = aIFunctionalEndPoint;    
    }

    /// <summary>
    /// Reads DataType, CO and FEP in the order SerializeData adds them; the archive hands each
    /// loaded object to the matching private setter, which casts it to the editing interface.
    /// </summary>
    protected ContextConfigBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
      : base(archive) {
      //Serializable data
      archive.GetSerializableObject(SetDataType);

      archive.GetSerializableObject(SetCO);

      archive.GetSerializableObject(SetFEP);
    }

    protected ContextConfigBase()
      : base() {
    }

    protected override void SerializeData(ZenraRo.FunctionBus.BinaryWriteArchive archive) {
      base.SerializeData(archive);
      //Serializable data
      archive.AddSerializableObject(DataType);

      archive.AddSerializableObject(CO);

      archive.AddSerializableObject(FEP);
    }

    private void SetDataType(ZenraRo.FunctionBus.ISerializable loaded) {
      this.DataType = ((ZenraRo.FunctionBus.Editing.IDataType)(loaded));
    }

    private void SetCO(ZenraRo.FunctionBus.ISerializable loaded) {
      this.CO = ((ZenraRo.FunctionBus.Editing.ICommunicationObject)(loaded));
    }

    private void SetFEP(ZenraRo.FunctionBus.ISerializable loaded) {
      this.FEP = ((ZenraRo.FunctionBus.Editing.IFunctionalEndPoint)(loaded));
    }
  }
} // end of namespace ZenraRo.FunctionBus.ApiImpl
