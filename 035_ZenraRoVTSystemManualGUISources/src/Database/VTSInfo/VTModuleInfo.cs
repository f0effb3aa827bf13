/*
 * Describes one VT module: its name, type, comment, offline and user-FPGA flags, hardware variant,
 * application board and identifier. It also holds the channel descriptions passed in and the
 * values and constraints added later. FindChannel searches the stored channel list by name.
 * Start-state save and reset, and the StartState and DefaultState reads, go to an optional channel
 * object. Each of these checks that object for null, so a module built without one ignores save
 * and reset and reports null states.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo
{
  public class VTModuleInfo : IVTInfo, IStartStateProvider, IConstraintHolder
  {
    #region --> Constructor

    public VTModuleInfo(
        string name,
        ModuleType type,
        List<VTChannelInfo> channels,
        IChannel canoeChannel,
        string comment,
        bool isOffline,
        bool hasUserFPGA)
    {
      mName = name;
      mType = type;
      // Stores the caller's list itself, not a copy, so channels the caller adds to that list
      // afterwards also appear in Channels and FindChannel.
      mChannels = channels;
      mValues = new List<VTValueInfo>();
      mUserValues = new List<VTValueInfo>();
      mConstraints = new List<VTConstraintInfo>();
      mCANoeChannel = canoeChannel;
      // HasUserFPGA and IsOffline are fixed at construction because their setters are private.
      HasUserFPGA = hasUserFPGA;
      mComment = comment;
      IsOffline = isOffline;
    }

    #endregion

    #region --> Properties

    public bool HasUserFPGA { get; private set; }

    public bool IsOffline { get; private set; }

    public ReadOnlyCollection<VTValueInfo> UserValues
    {
      get { return mUserValues.AsReadOnly(); }
    }

    /// <summary>
    /// ApplicationBoard and HardwareVariant are set after construction. The schematic factory uses
    /// them to pick board-specific drawings, and a variant of 1 or higher selects the A drawing for
    /// VT2004.
    /// </summary>
    public ApplicationBoardType ApplicationBoard { get; set; }

    public ReadOnlyCollection<VTChannelInfo> Channels
    {
      get { return mChannels.AsReadOnly(); }
    }
    
    public string Comment
    {
      get { return mComment;  }
    }
    
    public int HardwareVariant { get; set; }

    public bool HasUserValues { get; set; }

    public string MDID
    {
      get { return mMdid; }
      set { mMdid = value; }
    }


    public ModuleType Type
    {
      get { return mType; }
    }

    #endregion

    #region --> Methods

    public void AddConstraint(VTConstraintInfo constraint)
    {
      mConstraints.Add(constraint);
    }

    /// <summary>
    /// Does nothing when no channel object was given; SaveStartState behaves the same way.
    /// </summary>
    public void ResetStartState()
    {
      if (mCANoeChannel != null)
      {
        mCANoeChannel.ResetStartState();
      }
    }

    public void SaveStartState()
    {
      if (mCANoeChannel != null)
      {
        mCANoeChannel.SaveStartState();
      }
    }
    
    public void AddUserValue(VTValueInfo value)
    {
      mUserValues.Add(value);
    }
    
    public void AddValue(VTValueInfo value)
    {
      mValues.Add(value);
    }

    /// <summary>
    /// Uses an exact, case-sensitive comparison and returns the first match in list order, or null
    /// when no channel has that name.
    /// </summary>
    public VTChannelInfo FindChannel(string name)
    {
      return mChannels.Find(m => m.Name == name);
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
    #region --> Fields

    private readonly List<VTChannelInfo> mChannels;

    /// <summary>
    /// May be null. Each member that uses it checks for that first.
    /// </summary>
    private readonly ZenraRo.VTSystem.Common.IChannel mCANoeChannel;

    private readonly string mComment;

    private readonly List<VTConstraintInfo> mConstraints;

    private readonly string mName;

    private string mMdid = "";

    private readonly ModuleType mType;

    private readonly List<VTValueInfo> mUserValues;

    private readonly List<VTValueInfo> mValues;

    #endregion
  }
}
