/*
 * Serializable description of one filter-table column, recording its column type and whether it is
 * visible; the abstract base fixes the members that each column exposes.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
  [Serializable]
  [Versionable(1, 0, 0)]
  abstract class IConfiguredColumn : ISerializable
  {
    public abstract FilterColType Type { get;}
    public abstract bool          Visible { get; set;}

    public abstract void GetObjectData(SerializationInfo info, StreamingContext context);
  }

  [Serializable]
  [Versionable(1,0,0)]
  class ConfiguredColumn : IConfiguredColumn
  {
    public ConfiguredColumn(FilterColType type, bool visible)
    {
      mType = type;
      mVisible = visible;
    }

    protected ConfiguredColumn(SerializationInfo info, StreamingContext context)
    {
      SerializationVersion sVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
      // A negative Patch means nothing is read, leaving the type at the default FilterColType
      // value and the column hidden.
      if (sVersion.Patch < 0)
      {
        return;
      }
      mType    = (FilterColType)((uint)info.GetValue("Type", typeof(uint)));
      mVisible = (bool)        info.GetValue("Visible", typeof(bool));
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The type is stored as uint and cast back to FilterColType on load.
      info.AddValue("Type", (uint)mType);
      info.AddValue("Visible", mVisible);
    }

    public override FilterColType Type
    {
      get { return mType; }
    }

    public override bool Visible
    {
      get
      {
        return mVisible;
      }
      set
      {
        mVisible = value;
      }
    }

    FilterColType mType;
    bool mVisible;
  }  
}
