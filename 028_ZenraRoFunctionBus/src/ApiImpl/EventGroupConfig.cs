using System.Collections.Generic;
using System.Linq;

using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
internal class EventGroupConfig : FunctionBusObjectBase , Editing.IEventGroupConfig
{
  private uint mEventGroupId;
  private EventGroupMemberList mEventGroupMembers;
  private EventGroupFieldMemberList mEventGroupFieldMembers;
  private EventGroupPDUMemberList mEventGroupPDUMembers;
  private uint mMulticastThreshold;
  private Editing.IServerEventGroupSubscription mServerEventGroupSubscription;

  internal static Uuid sClassId;

  /// <summary>
  /// Event group identifier.
  /// </summary>
  public virtual uint EventGroupId
  {
    get { return mEventGroupId; }
    set { mEventGroupId = value; }
  }

  /// <summary>
  /// Event group identifier.
  /// </summary>
  public virtual void ChangeEventGroupId(uint value)
  {
    // Goes through the virtual property so that an override of the setter also applies here.
    this.EventGroupId = value;
  }

  IList<IEventGroupMember> IEventGroupConfig.EventGroupMembers
  {
    // Reading through the interface never creates the list; when it is null the shared EmptyList
    // is returned instead, so callers must not expect changes to it to stick.
    get { return mEventGroupMembers ?? EventGroupMemberList.EmptyList; }
  }

  /// <summary>
  /// List of editable <see cref="Editing.IEventGroupMember"/> objects.
  /// </summary>
  public virtual Editing.IEditableList<Editing.IEventGroupMember> EventGroupMembers
  {
    get
    {
        // The editable accessor creates the list on first use, so merely reading this property
        // makes the list non-null and changes what SerializeData sees from null to an empty list.
        if (this.mEventGroupMembers == null)
        {
            this.mEventGroupMembers = new EventGroupMemberList();
        }
        return this.mEventGroupMembers;
    }
  }

  /// <summary>
  /// Add an editable <see cref="Editing.IEventGroupMember"/> object to the EventGroupMembers list.
  /// </summary>
  public virtual void AddEventGroupMember(Editing.IEventGroupMember aEventGroupMember)
  {
    if(aEventGroupMember == null){throw new System.ArgumentNullException("aEventGroupMember");}
    // Membership is tested before adding, so one object can be in the list only once; a second add
    // throws instead of being ignored.
    if (this.EventGroupMembers.Contains(aEventGroupMember)) { throw new System.InvalidOperationException("Can't add the same object twice"); }
    this.EventGroupMembers.AddElement(aEventGroupMember);
  }

  /// <summary>
  /// Remove an editable <see cref="Editing.IEventGroupMember"/> object from the EventGroupMembers list.
  /// </summary>
  public virtual void RemoveEventGroupMember(Editing.IEventGroupMember aEventGroupMember)
  {
    if(aEventGroupMember == null){throw new System.ArgumentNullException("aEventGroupMember");}
    // Removing an object that is not in the list throws rather than doing nothing, so callers must
    // know the object is a member.
    if (! this.EventGroupMembers.Contains(aEventGroupMember)) { throw new System.InvalidOperationException("To be removed element not found in list"); }
    this.EventGroupMembers.RemoveElement(aEventGroupMember);
  }

  IList<IEventGroupFieldMember> IEventGroupConfig.EventGroupFieldMembers
  {
    get { return mEventGroupFieldMembers ?? EventGroupFieldMemberList.EmptyList; }
  }

  /// <summary>
  /// List of editable <see cref="Editing.IEventGroupFieldMember"/> objects.
  /// </summary>
  public virtual Editing.IEditableList<Editing.IEventGroupFieldMember> EventGroupFieldMembers
  {
    get
    {
        if (this.mEventGroupFieldMembers == null)
        {
            this.mEventGroupFieldMembers = new EventGroupFieldMemberList();
        }
        return this.mEventGroupFieldMembers;
    }
  }

  /// <summary>
  /// Add an editable <see cref="Editing.IEventGroupFieldMember"/> object to the EventGroupFieldMembers list.
  /// </summary>
  public virtual void AddEventGroupFieldMember(Editing.IEventGroupFieldMember aEventGroupFieldMember)
  {
    if(aEventGroupFieldMember == null){throw new System.ArgumentNullException("aEventGroupFieldMember");}
    // Same rule as for event members: a duplicate field member throws.
    if (this.EventGroupFieldMembers.Contains(aEventGroupFieldMember)) { throw new System.InvalidOperationException("Can't add the same object twice"); }
    this.EventGroupFieldMembers.AddElement(aEventGroupFieldMember);
  }

  /// <summary>
  /// Remove an editable <see cref="Editing.IEventGroupFieldMember"/> object from the EventGroupFieldMembers list.
  /// </summary>
  public virtual void RemoveEventGroupFieldMember(Editing.IEventGroupFieldMember aEventGroupFieldMember)
  {
    if(aEventGroupFieldMember == null){throw new System.ArgumentNullException("aEventGroupFieldMember");}
    // A field member that is not in the list throws on removal.
    if (! this.EventGroupFieldMembers.Contains(aEventGroupFieldMember)) { throw new System.InvalidOperationException("To be removed element not found in list"); }
    this.EventGroupFieldMembers.RemoveElement(aEventGroupFieldMember);
  }

  IList<IEventGroupPDUMember> IEventGroupConfig.EventGroupPDUMembers
  {
    get { return mEventGroupPDUMembers ?? EventGroupPDUMemberList.EmptyList; }
  }

  /// <summary>
  /// List of editable <see cref="Editing.IEventGroupPDUMember"/> objects.
  /// </summary>
  public virtual Editing.IEditableList<Editing.IEventGroupPDUMember> EventGroupPDUMembers
  {
    get
    {
        if (this.mEventGroupPDUMembers == null)
        {
            this.mEventGroupPDUMembers = new EventGroupPDUMemberList();
        }
        return this.mEventGroupPDUMembers;
    }
  }

  /// <summary>
  /// Add an editable <see cref="Editing.IEventGroupPDUMember"/> object to the EventGroupPDUMembers list.
  /// </summary>
  public virtual void AddEventGroupPDUMember(Editing.IEventGroupPDUMember aEventGroupPDUMember)
  {
    if(aEventGroupPDUMember == null){throw new System.ArgumentNullException("aEventGroupPDUMember");}
    // Same rule as for event members: a duplicate PDU member throws.
    if (this.EventGroupPDUMembers.Contains(aEventGroupPDUMember)) { throw new System.InvalidOperationException("Can't add the same object twice"); }
    this.EventGroupPDUMembers.AddElement(aEventGroupPDUMember);
  }

  /// <summary>
  /// Remove an editable <see cref="Editing.IEventGroupPDUMember"/> object from the EventGroupPDUMembers list.
  /// </summary>
  public virtual void RemoveEventGroupPDUMember(Editing.IEventGroupPDUMember aEventGroupPDUMember)
  {
    if(aEventGroupPDUMember == null){throw new System.ArgumentNullException("aEventGroupPDUMember");}
    // A PDU member that is not in the list throws on removal.
    if (! this.EventGroupPDUMembers.Contains(aEventGroupPDUMember)) { throw new System.InvalidOperationException("To be removed element not found in list"); }
    this.EventGroupPDUMembers.RemoveElement(aEventGroupPDUMember);
  }

  /// <summary>
  /// Multicast threshold.
  /// </summary>
  public virtual uint MulticastThreshold
  {
    get { return mMulticastThreshold; }
    set { mMulticastThreshold = value; }
  }

  /// <summary>
  /// Multicast threshold.
  /// </summary>
  public virtual void ChangeMulticastThreshold(uint value)
  {
    this.MulticastThreshold = value;
  }

  IServerEventGroupSubscription IEventGroupConfig.ServerEventGroupSubscription
  {
    // The interface view returns the same object as the editable property, so changes made through
    // either are seen by both.
    get { return this.ServerEventGroupSubscription; }
  }

  /// <summary>
  /// Server event group subscription related property.
  /// </summary>
  public virtual Editing.IServerEventGroupSubscription ServerEventGroupSubscription
  {
    get { return mServerEventGroupSubscription; }
    set { mServerEventGroupSubscription = value; }
  }

  /// <summary>
  /// Server event group subscription related property.
  /// </summary>
  public virtual void ChangeServerEventGroupSubscription(Editing.IServerEventGroupSubscription aIServerEventGroupSubscription)
  {
    this.ServerEventGroupSubscription = aIServerEventGroupSubscription;
  }

  /// <summary>
  /// Factory method used for deserialization. It creates this object from binary backup data.
  /// </summary>
  public new static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
  {
    // This is the factory registered with the ClassRegistry; it hands the archive to the loading
    // constructor.
    return new EventGroupConfig(archive);
  }

  /// <summary>
  /// Gets the class id of the object.
  /// </summary>
  public override Uuid UniqueClassId
  {
    get { return sClassId; }
  }

  /// <summary>
  /// Constructors to load object from the binary data container.
  /// </summary>
  protected EventGroupConfig(BinaryReadArchive archive) : base(archive)
  {
    // The lists start null and are filled only by the set callbacks below.
    this.mEventGroupMembers = null;
    this.mEventGroupFieldMembers = null;
    this.mEventGroupPDUMembers = null;
    uint sEventGroupId = default(uint);
    // The read order must match the write order in SerializeData exactly: id, the three member
    // lists, threshold, subscription. Reordering either side shifts every later field.
    archive.Get(ref sEventGroupId);
    this.EventGroupId = sEventGroupId;
    // The list fields are assigned through callbacks, so they stay null here unless the archive
    // delivers an object for them.
    archive.GetSerializableObject(SetmEventGroupMembers);
    archive.GetSerializableObject(SetmEventGroupFieldMembers);
    archive.GetSerializableObject(SetmEventGroupPDUMembers);
    uint sMulticastThreshold = default(uint);
    archive.Get(ref sMulticastThreshold);
    this.MulticastThreshold = sMulticastThreshold;
    archive.GetSerializableObject(SetServerEventGroupSubscription);
  }

  /// <summary>
  /// Constructors to create new object.
  /// </summary>
  public EventGroupConfig() : base()
  {
    // The lists start null and are created on first access through the editable properties.
    this.mEventGroupMembers = null;
    this.mEventGroupFieldMembers = null;
    this.mEventGroupPDUMembers = null;
  }

  /// <summary>
  /// Serialize class content into binary data container.
  /// </summary>
  protected override void SerializeData(BinaryWriteArchive archive)
  {
    base.SerializeData(archive);
    archive.Add(this.EventGroupId);
    // A list never created is written with size zero, so an untouched list and an emptied one
    // produce the same archive data.
    uint sEventGroupMembersSize = ((this.mEventGroupMembers != null) ? ((EventGroupMemberCollectionBase)this.mEventGroupMembers).Size : 0U);
    archive.AddSerializableList(sEventGroupMembersSize, this.mEventGroupMembers);
    uint sEventGroupFieldMembersSize = ((this.mEventGroupFieldMembers != null) ? ((EventGroupFieldMemberCollectionBase)this.mEventGroupFieldMembers).Size : 0U);
    archive.AddSerializableList(sEventGroupFieldMembersSize, this.mEventGroupFieldMembers);
    uint sEventGroupPDUMembersSize = ((this.mEventGroupPDUMembers != null) ? ((EventGroupPDUMemberCollectionBase)this.mEventGroupPDUMembers).Size : 0U);
    archive.AddSerializableList(sEventGroupPDUMembersSize, this.mEventGroupPDUMembers);
    archive.Add(this.MulticastThreshold);
    // The subscription may be null; it is passed to the archive as it is.
    archive.AddSerializableObject(this.ServerEventGroupSubscription);
  }

  /// <summary>
  /// Set callback for list.
  /// </summary>
  private void SetmEventGroupMembers(ISerializable loaded)
  {
    // The cast throws if the archive delivers an object of another type for this slot.
    this.mEventGroupMembers = (EventGroupMemberList)loaded;
  }

  /// <summary>
  /// Set callback for list.
  /// </summary>
  private void SetmEventGroupFieldMembers(ISerializable loaded)
  {
    this.mEventGroupFieldMembers = (EventGroupFieldMemberList)loaded;
  }

  /// <summary>
  /// Set callback for list.
  /// </summary>
  private void SetmEventGroupPDUMembers(ISerializable loaded)
  {
    this.mEventGroupPDUMembers = (EventGroupPDUMemberList)loaded;
  }

  /// <summary>
  /// Set callback for serializable object.
  /// </summary>
  private void SetServerEventGroupSubscription(ISerializable loaded)
  {
    // The cast throws if the loaded object does not implement the editable subscription interface.
    this.ServerEventGroupSubscription = (Editing.IServerEventGroupSubscription)loaded;
  }

  /// <summary>
  /// Register method to register the class in the ClassRegistry.
  /// </summary>
  internal new static void RegisterForSerialization()
  {
    // The name given here is the key stored in archives, so it must not change, or archives saved
    // earlier no longer map to this class. This must run before any load so that sClassId is set.
    sClassId = ClassRegistry.Instance.RegisterSerializableClass("EventGroupConfig", CreateFromBinaryData);
  }
}
}
