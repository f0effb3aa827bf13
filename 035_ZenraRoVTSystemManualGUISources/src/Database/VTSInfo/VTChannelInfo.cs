/*
 * Holds the description of one channel of a VT module: its name, type, index and comment, plus the
 * values, user values and constraints that callers add later. It also keeps a link to a live
 * channel object. Save and reset of the start state, and the StartState and DefaultState reads,
 * are passed straight to that object. The class keeps no state of its own beyond what is added
 * through its Add methods and the settable properties.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo
{
  public class VTChannelInfo : IVTInfo, IStartStateProvider, IConstraintHolder
  {
    #region --> Fields

    /// <summary>
    /// Channel object that holds the saved start state and the default state. The constructor reads
    /// its MappedBusChannel, so it must be non-null when this object is built.
    /// </summary>
    private readonly IChannel mCANoeChannel;

    private readonly string mComment;

    private readonly List<VTConstraintInfo> mConstraints;

    private readonly int mIndex;

    private readonly string mName;

    private readonly ChannelType mType;

    private readonly List<VTValueInfo> mUserValues;

    private readonly List<VTValueInfo> mValues;

    #endregion

    #region --> Constructor

    /// <summary>
    /// ParentModule is not set here. Code that reads it, such as the schematic factory, needs it
    /// assigned after construction.
    /// </summary>
    public VTChannelInfo(string name, ChannelType type, int index, IChannel canoeChannel, string comment)
    {
      mName = name;
      mType = type;
      mIndex = index;
      mValues = new List<VTValueInfo>();
      mUserValues = new List<VTValueInfo>(); ;
      mConstraints = new List<VTConstraintInfo>();
      // The mapped bus channel is read once. A later change on the channel object does not show
      // here, but the property can be reassigned.
      MappedBusChannel = canoeChannel.MappedBusChannel;
      mCANoeChannel = canoeChannel;
      mComment = comment;
    }

    #endregion

    #region --> Properties

    public string Comment
    {
      get { return mComment;  }
    }

    /// <summary>
    /// Set by callers, not computed from UserValues.
    /// </summary>
    public bool HasUserValues { get; set; }

    public int Index
    {
      get { return mIndex; }
    }

    public string MappedBusChannel { get; set; }

    public VTModuleInfo ParentModule { get; set; }

    public ChannelType Type
    {
      get { return mType; }
    }

    /// <summary>
    /// Returns a read-only wrapper over the internal list, so values added later through
    /// AddUserValue also appear in a collection obtained earlier.
    /// </summary>
    public ReadOnlyCollection<VTValueInfo> UserValues
    {
      get { return mUserValues.AsReadOnly(); }
    }

    #endregion

    #region --> Methods

    public void AddConstraint(VTConstraintInfo constraint)
    {
      mConstraints.Add(constraint);
    }

    /// <summary>
    /// Passes the call to the channel object, which holds the saved start state that StartState
    /// returns.
    /// </summary>
    public void ResetStartState()
    {
      mCANoeChannel.ResetStartState();
    }

    public void SaveStartState()
    {
      mCANoeChannel.SaveStartState();
    }

    public void AddUserValue(VTValueInfo value)
    {
      mUserValues.Add(value);
    }
    
    public void AddValue(VTValueInfo value)
    {
      mValues.Add(value);
    }

    #endregion

    #region IConstraintHolder

    public ReadOnlyCollection<VTConstraintInfo> Constraints
    {
      get { return mConstraints.AsReadOnly(); }
    }

    #endregion

    #region IStartStateProvider

    public IChannelState StartState
    {
      get { return mCANoeChannel != null ? mCANoeChannel.StartState : null; }
    }

    #endregion

    public IChannelState DefaultState
    {
      get { return mCANoeChannel != null ? mCANoeChannel.DefaultState : null; }
    }

    #region IStructureNode

    public ReadOnlyCollection<VTValueInfo> Values
    {
      get { return mValues.AsReadOnly(); }
    }

    public string Name
    {
      get { return mName; }
    }

    #endregion
  }
}
