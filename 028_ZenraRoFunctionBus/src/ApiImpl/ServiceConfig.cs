/*
 * Holds a service's configuration: the service reference, its id, its major and minor versions,
 * whether methods and events are reliable, five lists (method, event, field, PDU and event-group
 * configs) and two event-group subscriptions. Each list stays null until its editable property is
 * first read. The read-only interface properties return a shared EmptyList instead, so reading
 * through that interface never allocates. The Add and Remove methods check for null and for
 * duplicates or absence before changing a list. SerializeData writes the reference, the scalars,
 * the five lists with their sizes and the two subscriptions, and the archive constructor reads
 * them back in that order.
 */
#pragma warning disable 169

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using ZenraRo.FunctionBus.ApiImpl;

namespace ZenraRo.FunctionBus.ApiImpl {
  internal class ServiceConfig : FunctionBusObjectBase, ZenraRo.FunctionBus.Editing.IServiceConfig {
    private ZenraRo.FunctionBus.Editing.IService mService;

    /// <summary>
    /// These are stored as given by the setters; nothing here limits their range.
    /// </summary>
    private uint mServiceId;
    private uint mMajorVersion;
    private uint mMinorVersion;
    private bool mReliableMethods;
    private bool mReliableEvents;

    /// <summary>
    /// The five list fields are null until their editable property creates them or deserialization
    /// fills them; code here checks for null before using them.
    /// </summary>
    private MethodConfigList mMethodConfigs;

    private EventConfigList mEventConfigs;

    private FieldConfigList mFieldConfigs;

    private PDUConfigList mPDUConfigs;

    private EventGroupConfigList mEventGroupConfigs;

    private ZenraRo.FunctionBus.Editing.IClientServerEventGroupSubscription mClientServerEventGroupSubscription;

    private ZenraRo.FunctionBus.Editing.IServerEventGroupSubscription mServerEventGroupSubscription;
    /// <summary>
    /// A read-only view of the same service object, typed as the non-editing interface.
    /// </summary>
    ZenraRo.FunctionBus.IService ZenraRo.FunctionBus.IServiceConfig.Service {
      get {
        return this.Service;
      }
    }
    public virtual ZenraRo.FunctionBus.Editing.IService Service {
      get {
        return this.mService;
      }
      set {
        this.mService = value;
      }
    }
    public virtual void ChangeService(ZenraRo.FunctionBus.Editing.IService aIService) {
      this.Service = aIService;    
    }
    public virtual uint ServiceId {
      get {
        return this.mServiceId;
      }
      set {
        this.mServiceId = value;
      }
    }
    public virtual void ChangeServiceId(uint value) {
      this.ServiceId = value;    
    }
    public virtual uint MajorVersion {
      get {
        return this.mMajorVersion;
      }
      set {
        this.mMajorVersion = value;
      }
    }
    public virtual void ChangeMajorVersion(uint value) {
      this.MajorVersion = value;    
    }
    public virtual uint MinorVersion {
      get {
        return this.mMinorVersion;
      }
      set {
        this.mMinorVersion = value;
      }
    }
    public virtual void ChangeMinorVersion(uint value) {
      this.MinorVersion = value;    
    }
    /// <summary>
    /// MarshalAs U1 marshals the bool as a single byte across interop boundaries, for both the
    /// getter and the setter.
    /// </summary>
    public virtual bool ReliableMethods {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return this.mReliableMethods;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        this.mReliableMethods = value;
      }
    }
    /// <summary>
    /// The parameter uses the same one-byte bool marshalling as the property.
    /// </summary>
    public virtual void ChangeReliableMethods([MarshalAs(UnmanagedType.U1)]bool value) {
      this.ReliableMethods = value;    
    }
    public virtual bool ReliableEvents {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        return this.mReliableEvents;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        this.mReliableEvents = value;
      }
    }
    public virtual void ChangeReliableEvents([MarshalAs(UnmanagedType.U1)]bool value) {
      this.ReliableEvents = value;    
    }
    /// <summary>
    /// Returns the shared empty list when no list has been created yet, so reading through this
    /// interface leaves mMethodConfigs null.
    /// </summary>
    ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IMethodConfig> ZenraRo.FunctionBus.IServiceConfig.MethodConfigs {
      get {
        return this.mMethodConfigs ?? MethodConfigList.EmptyList;
      }
    }
    /// <summary>
    /// Creates the list on first access and stores it, so later calls and SerializeData see the
    /// same instance.
    /// </summary>
    public virtual ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IMethodConfig> MethodConfigs {
      get {
        return this.mMethodConfigs ?? (this.mMethodConfigs = new MethodConfigList());
      }
    }
    /// <summary>
    /// Throws ArgumentNullException on null, and InvalidOperationException if Contains already
    /// finds the item. Reading MethodConfigs for that check creates the list if it was null. The
    /// add itself goes through the editable base interface's AddElement.
    /// </summary>
    public virtual void AddMethodConfig(ZenraRo.FunctionBus.Editing.IMethodConfig aMethodConfig) {
      if (aMethodConfig == null) {
        throw new ArgumentNullException("aMethodConfig");
      }
      if (this.MethodConfigs.Contains(aMethodConfig)) {
        throw new InvalidOperationException("Can\'t add the same object twice");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IMethodConfig>)(this.MethodConfigs)).AddElement(aMethodConfig);
    }
    /// <summary>
    /// Throws on null, or InvalidOperationException when the item is not in the list. On a service
    /// with no list yet, the Contains check first creates an empty list and then throws.
    /// </summary>
    public virtual void RemoveMethodConfig(ZenraRo.FunctionBus.Editing.IMethodConfig aMethodConfig) {
      if (aMethodConfig == null) {
        throw new ArgumentNullException("aMethodConfig");
      }
      if (!this.MethodConfigs.Contains(aMethodConfig)) {
        throw new InvalidOperationException("To be removed element not found in list");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IMethodConfig>)(this.MethodConfigs)).RemoveElement(aMethodConfig);
    }
    /// <summary>
    /// Uses the same null fallback as MethodConfigs: the shared EventConfigList.EmptyList, with no
    /// allocation.
    /// </summary>
    ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IEventConfig> ZenraRo.FunctionBus.IServiceConfig.EventConfigs {
      get {
        return this.mEventConfigs ?? EventConfigList.EmptyList;
      }
    }
    /// <summary>
    /// Creates the event list on first access and keeps it.
    /// </summary>
    public virtual ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEventConfig> EventConfigs {
      get {
        return this.mEventConfigs ?? (this.mEventConfigs = new EventConfigList());
      }
    }
    /// <summary>
    /// Makes the same checks as AddMethodConfig: null and duplicate items are rejected before
    /// AddElement.
    /// </summary>
    public virtual void AddEventConfig(ZenraRo.FunctionBus.Editing.IEventConfig aEventConfig) {
      if (aEventConfig == null) {
        throw new ArgumentNullException("aEventConfig");
      }
      if (this.EventConfigs.Contains(aEventConfig)) {
        throw new InvalidOperationException("Can\'t add the same object twice");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IEventConfig>)(this.EventConfigs)).AddElement(aEventConfig);
    }
    /// <summary>
    /// Makes the same checks as RemoveMethodConfig, for events.
    /// </summary>
    public virtual void RemoveEventConfig(ZenraRo.FunctionBus.Editing.IEventConfig aEventConfig) {
      if (aEventConfig == null) {
        throw new ArgumentNullException("aEventConfig");
      }
      if (!this.EventConfigs.Contains(aEventConfig)) {
        throw new InvalidOperationException("To be removed element not found in list");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IEventConfig>)(this.EventConfigs)).RemoveElement(aEventConfig);
    }
    /// <summary>
    /// Returns the shared empty list when no field list exists.
    /// </summary>
    ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IFieldConfig> ZenraRo.FunctionBus.IServiceConfig.FieldConfigs {
      get {
        return this.mFieldConfigs ?? FieldConfigList.EmptyList;
      }
    }
    public virtual ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IFieldConfig> FieldConfigs {
      get {
        return this.mFieldConfigs ?? (this.mFieldConfigs = new FieldConfigList());
      }
    }
    /// <summary>
    /// Rejects null and duplicates, then appends through AddElement.
    /// </summary>
    public virtual void AddFieldConfig(ZenraRo.FunctionBus.Editing.IFieldConfig aFieldConfig) {
      if (aFieldConfig == null) {
        throw new ArgumentNullException("aFieldConfig");
      }
      if (this.FieldConfigs.Contains(aFieldConfig)) {
        throw new InvalidOperationException("Can\'t add the same object twice");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IFieldConfig>)(this.FieldConfigs)).AddElement(aFieldConfig);
    }
    /// <summary>
    /// Rejects null and items the list does not contain.
    /// </summary>
    public virtual void RemoveFieldConfig(ZenraRo.FunctionBus.Editing.IFieldConfig aFieldConfig) {
      if (aFieldConfig == null) {
        throw new ArgumentNullException("aFieldConfig");
      }
      if (!this.FieldConfigs.Contains(aFieldConfig)) {
        throw new InvalidOperationException("To be removed element not found in list");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IFieldConfig>)(this.FieldConfigs)).RemoveElement(aFieldConfig);
    }
    /// <summary>
    /// Returns the shared empty list when no PDU list exists.
    /// </summary>
    ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IPDUConfig> ZenraRo.FunctionBus.IServiceConfig.PDUConfigs {
      get {
        return this.mPDUConfigs ?? PDUConfigList.EmptyList;
      }
    }
    public virtual ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IPDUConfig> PDUConfigs {
      get {
        return this.mPDUConfigs ?? (this.mPDUConfigs = new PDUConfigList());
      }
    }
    /// <summary>
    /// Makes the same null and duplicate checks, for PDU configs.
    /// </summary>
    public virtual void AddPDUConfig(ZenraRo.FunctionBus.Editing.IPDUConfig aPDUConfig) {
      if (aPDUConfig == null) {
        throw new ArgumentNullException("aPDUConfig");
      }
      if (this.PDUConfigs.Contains(aPDUConfig)) {
        throw new InvalidOperationException("Can\'t add the same object twice");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IPDUConfig>)(this.PDUConfigs)).AddElement(aPDUConfig);
    }
    public virtual void RemovePDUConfig(ZenraRo.FunctionBus.Editing.IPDUConfig aPDUConfig) {
      if (aPDUConfig == null) {
        throw new ArgumentNullException("aPDUConfig");
      }
      if (!this.PDUConfigs.Contains(aPDUConfig)) {
        throw new InvalidOperationException("To be removed element not found in list");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IPDUConfig>)(this.PDUConfigs)).RemoveElement(aPDUConfig);
    }
    /// <summary>
    /// Event groups use the object-list interfaces rather than the plain list ones; the fallback is
    /// still a shared empty list.
    /// </summary>
    ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IEventGroupConfig> ZenraRo.FunctionBus.IServiceConfig.EventGroupConfigs {
      get {
        return this.mEventGroupConfigs ?? EventGroupConfigList.EmptyList;
      }
    }
    /// <summary>
    /// Creates an EventGroupConfigList on first access; its editable object-list type is cast to
    /// the editable list base for adding and removing below.
    /// </summary>
    public virtual ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IEventGroupConfig> EventGroupConfigs {
      get {
        return this.mEventGroupConfigs ?? (this.mEventGroupConfigs = new EventGroupConfigList());
      }
    }
    /// <summary>
    /// Rejects null and duplicates, then adds through the IEditableListBase cast of the object
    /// list.
    /// </summary>
    public virtual void AddEventGroupConfig(ZenraRo.FunctionBus.Editing.IEventGroupConfig aEventGroupConfig) {
      if (aEventGroupConfig == null) {
        throw new ArgumentNullException("aEventGroupConfig");
      }
      if (this.EventGroupConfigs.Contains(aEventGroupConfig)) {
        throw new InvalidOperationException("Can\'t add the same object twice");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IEventGroupConfig>)(this.EventGroupConfigs)).AddElement(aEventGroupConfig);
    }
    /// <summary>
    /// Rejects null and absent items before RemoveElement.
    /// </summary>
    public virtual void RemoveEventGroupConfig(ZenraRo.FunctionBus.Editing.IEventGroupConfig aEventGroupConfig) {
      if (aEventGroupConfig == null) {
        throw new ArgumentNullException("aEventGroupConfig");
      }
      if (!this.EventGroupConfigs.Contains(aEventGroupConfig)) {
        throw new InvalidOperationException("To be removed element not found in list");
      }
      ((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.IEventGroupConfig>)(this.EventGroupConfigs)).RemoveElement(aEventGroupConfig);
    }
    /// <summary>
    /// Both subscription interface properties expose the same stored object, typed as the
    /// non-editing interface.
    /// </summary>
    ZenraRo.FunctionBus.IClientServerEventGroupSubscription ZenraRo.FunctionBus.IServiceConfig.ClientServerEventGroupSubscription {
      get {
        return this.ClientServerEventGroupSubscription;
      }
    }
    public virtual ZenraRo.FunctionBus.Editing.IClientServerEventGroupSubscription ClientServerEventGroupSubscription {
      get {
        return this.mClientServerEventGroupSubscription;
      }
      set {
        this.mClientServerEventGroupSubscription = value;
      }
    }
    /// <summary>
    /// Goes through the virtual setter, as the other Change methods do.
    /// </summary>
    public virtual void ChangeClientServerEventGroupSubscription(ZenraRo.FunctionBus.Editing.IClientServerEventGroupSubscription aIClientServerEventGroupSubscription) {
      this.ClientServerEventGroupSubscription = aIClientServerEventGroupSubscription;   
    }
    ZenraRo.FunctionBus.IServerEventGroupSubscription ZenraRo.FunctionBus.IServiceConfig.ServerEventGroupSubscription {
      get {
        return this.ServerEventGroupSubscription;
      }
    }
    public virtual ZenraRo.FunctionBus.Editing.IServerEventGroupSubscription ServerEventGroupSubscription {
      get {
        return this.mServerEventGroupSubscription;
      }
      set {
        this.mServerEventGroupSubscription = value;
      }
    }
    public virtual void ChangeServerEventGroupSubscription(ZenraRo.FunctionBus.Editing.IServerEventGroupSubscription aIServerEventGroupSubscription) {
      this.ServerEventGroupSubscription = aIServerEventGroupSubscription;    
    }

    /// <summary>
    /// Factory registered with the class registry; it rebuilds a ServiceConfig through the archive
    /// constructor.
    /// </summary>
    public static ISerializable CreateFromBinaryData(ZenraRo.FunctionBus.BinaryReadArchive archive) {
      return new ServiceConfig(archive);
    }

    public override ZenraRo.FunctionBus.Uuid UniqueClassId {
      get {
        return ServiceConfig.sClassId;
      }
    }
    /// <summary>
    /// Set by RegisterForSerialization; UniqueClassId returns the default Uuid until then.
    /// </summary>
    internal static ZenraRo.FunctionBus.Uuid sClassId;

    /// <summary>
    /// The lists start as null, and then each list setter receives whatever the archive loads for
    /// it. The read order must match SerializeData: service, id, versions, reliability flags, five
    /// lists, two subscriptions.
    /// </summary>
    protected ServiceConfig(ZenraRo.FunctionBus.BinaryReadArchive archive)
      : base(archive) {
      mMethodConfigs = null;

      mEventConfigs = null;

      mFieldConfigs = null;

      mPDUConfigs = null;

      mEventGroupConfigs = null;

      //Serializable data
      archive.GetSerializableObject(SetService);

      // The locals start at false or zero because the archive fills them through ref.
      bool reliableEvents = false, reliableMethods = false;
      uint minorVersion = 0, majorVersion = 0, serviceId = 0;

      archive.Get(ref serviceId);
      this.ServiceId = serviceId;

      archive.Get(ref majorVersion);
      this.MajorVersion = majorVersion;

      archive.Get(ref minorVersion);
      this.MinorVersion = minorVersion;

      archive.Get(ref reliableMethods);
      this.ReliableMethods = reliableMethods;

      archive.Get(ref reliableEvents);
      this.ReliableEvents = reliableEvents;

      // The list setters write the fields directly, since the list properties have no setters.
      archive.GetSerializableObject(SetmMethodConfigs);

      archive.GetSerializableObject(SetmEventConfigs);

      archive.GetSerializableObject(SetmFieldConfigs);

      archive.GetSerializableObject(SetmPDUConfigs);

      archive.GetSerializableObject(SetmEventGroupConfigs);

      archive.GetSerializableObject(SetClientServerEventGroupSubscription);

      archive.GetSerializableObject(SetServerEventGroupSubscription);
    }

    /// <summary>
    /// A new service config has no lists until one is first requested through an editable property.
    /// </summary>
    public ServiceConfig()
      : base() {
      mMethodConfigs = null;

      mEventConfigs = null;

      mFieldConfigs = null;

      mPDUConfigs = null;

      mEventGroupConfigs = null;
    }

    /// <summary>
    /// This write order is the contract with the archive constructor; a change to one must be made
    /// in the other.
    /// </summary>
    protected override void SerializeData(ZenraRo.FunctionBus.BinaryWriteArchive archive) {
      base.SerializeData(archive);
      //Serializable data
      archive.AddSerializableObject(Service);

      archive.Add(this.ServiceId);

      archive.Add(this.MajorVersion);

      archive.Add(this.MinorVersion);

      archive.Add(this.ReliableMethods);

      archive.Add(this.ReliableEvents);

      // A list that was never created is written with size 0 and a null list. A created list
      // writes its Size, for example 3 after three AddMethodConfig calls.
      archive.AddSerializableList(mMethodConfigs == null ? 0 : mMethodConfigs.Size, mMethodConfigs);

      archive.AddSerializableList(mEventConfigs == null ? 0 : mEventConfigs.Size, mEventConfigs);

      archive.AddSerializableList(mFieldConfigs == null ? 0 : mFieldConfigs.Size, mFieldConfigs);

      archive.AddSerializableList(mPDUConfigs == null ? 0 : mPDUConfigs.Size, mPDUConfigs);

      archive.AddSerializableList(mEventGroupConfigs == null ? 0 : mEventGroupConfigs.Size, mEventGroupConfigs);

      // The subscriptions come last and are read last by the archive constructor.
      archive.AddSerializableObject(this.ClientServerEventGroupSubscription);

      archive.AddSerializableObject(this.ServerEventGroupSubscription);
    }

    /// <summary>
    /// Casts to the editing interface; a loaded object of another type would throw
    /// InvalidCastException.
    /// </summary>
    private void SetService(ZenraRo.FunctionBus.ISerializable loaded) {
      this.Service = ((ZenraRo.FunctionBus.Editing.IService)(loaded));
    }

    /// <summary>
    /// Casts the loaded object to the concrete list class rather than an interface, so the archive
    /// must hold a MethodConfigList here; the other list setters do the same with their own
    /// classes.
    /// </summary>
    private void SetmMethodConfigs(ZenraRo.FunctionBus.ISerializable loaded) {
      this.mMethodConfigs = ((MethodConfigList)(loaded));
    }

    private void SetmEventConfigs(ZenraRo.FunctionBus.ISerializable loaded) {
      this.mEventConfigs = ((EventConfigList)(loaded));
    }

    private void SetmFieldConfigs(ZenraRo.FunctionBus.ISerializable loaded) {
      this.mFieldConfigs = ((FieldConfigList)(loaded));
    }

    private void SetmPDUConfigs(ZenraRo.FunctionBus.ISerializable loaded) {
      this.mPDUConfigs = ((PDUConfigList)(loaded));
    }

    private void SetmEventGroupConfigs(ZenraRo.FunctionBus.ISerializable loaded) {
      this.mEventGroupConfigs = ((EventGroupConfigList)(loaded));
    }

    private void SetClientServerEventGroupSubscription(ZenraRo.FunctionBus.ISerializable loaded) {
      this.ClientServerEventGroupSubscription = ((ZenraRo.FunctionBus.Editing.IClientServerEventGroupSubscription)(loaded));
    }

    private void SetServerEventGroupSubscription(ZenraRo.FunctionBus.ISerializable loaded) {
      this.ServerEventGroupSubscription = ((ZenraRo.FunctionBus.Editing.IServerEventGroupSubscription)(loaded));
    }

    /// <summary>
    /// Registers under the name ServiceConfig and keeps the id that UniqueClassId returns.
    /// </summary>
    internal static void RegisterForSerialization() {
      ServiceConfig.sClassId = ClassRegistry.Instance.RegisterSerializableClass("ServiceConfig", CreateFromBinaryData);
    }

  }
} // end of namespace ZenraRo.FunctionBus.ApiImpl
