/*
 * Holds one DAQ list's settings as plain fields that can be filled from an IDaqList, from explicit
 * values or from another VDaqList. Only the IDaqList constructor and SetMcDaqList keep a reference
 * to a source list; the other two constructors leave it null. The setters only write the local
 * fields, so edits made through them do not reach the IDaqList.
 */
using System;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Database
{
  class VDaqList
  {
    private IDaqList mMcDaqList;

    private UInt16 mDaqListNr;
    private Byte mFirstPid;
    private Boolean mIsEventChannelFixed;
    private UInt16 mFixedEventChannel;
    private Byte mNumberOdts;
    private UInt32 mDaqCanId;
    private Byte mMaxOdtEntryIndex;
    private Boolean mDaqSupported;
    private Boolean mStimSupported;

    /// <summary>
    /// Copies every value from the IDaqList except the CAN id, which starts at 0 because the source
    /// is not read for it.
    /// </summary>
    public VDaqList(IDaqList daqList)
    {
      mMcDaqList = daqList;
      mDaqListNr = daqList.DaqListId;
      mFirstPid = daqList.FirstPid;
      mIsEventChannelFixed = daqList.IsEventChannelFixed;
      mFixedEventChannel = daqList.FixedEventChannel;
      mNumberOdts = daqList.NumberOdts;
      mDaqCanId = 0;
      mMaxOdtEntryIndex = daqList.MaxOdtEntryIndex;
      mDaqSupported = daqList.DaqSupported;
      mStimSupported = daqList.StimSupported;
    }

    public VDaqList(UInt16 daqListNr, Byte firstPid, Boolean isEventChannelFixed, UInt16 fixedEventChannel, Byte numberOdts, UInt32 daqCanId, Byte maxOdtEntryIndex, Boolean daqSupported, Boolean stimSupported)
    {
      mMcDaqList = null;
      mDaqListNr = daqListNr;
      mFirstPid = firstPid;
      mIsEventChannelFixed = isEventChannelFixed;
      mFixedEventChannel = fixedEventChannel;
      mNumberOdts = numberOdts;
      mDaqCanId = daqCanId;
      mMaxOdtEntryIndex = maxOdtEntryIndex;
      mDaqSupported = daqSupported;
      mStimSupported = stimSupported;
    }

    /// <summary>
    /// Copies all values including DaqCanId, but not the IDaqList reference, so the copy is
    /// detached even when the source has one.
    /// </summary>
    public VDaqList(VDaqList daqList)
    {
      mMcDaqList = null;
      mDaqListNr = daqList.DaqListNr;
      mFirstPid = daqList.FirstPid;
      mIsEventChannelFixed = daqList.IsEventChannelFixed;
      mFixedEventChannel = daqList.FixedEventChannel;
      mNumberOdts = daqList.NumberOdts;
      mDaqCanId = daqList.DaqCanId;
      mMaxOdtEntryIndex = daqList.MaxOdtEntryIndex;
      mDaqSupported = daqList.DaqSupported;
      mStimSupported = daqList.StimSupported;
    }

    public UInt16 DaqListNr
    {
      get { return mDaqListNr; }
      set { mDaqListNr = value; }
    }

    public Byte FirstPid
    {
      get { return mFirstPid; }
      set { mFirstPid = value; }
    }

    public Byte NumberOdts
    {
      get { return mNumberOdts; }
      set { mNumberOdts = value; }
    }

    public UInt16 FixedEventChannel
    {
      get { return mFixedEventChannel; }
      // Assigning a channel also marks the channel as fixed; clearing IsEventChannelFixed later
      // leaves the stored channel number in place.
      set 
      {
        mFixedEventChannel = value;
        mIsEventChannelFixed = true;
      }
    }

    public Boolean IsEventChannelFixed
    {
      get { return mIsEventChannelFixed; }
      set { mIsEventChannelFixed = value; }
    }

    public UInt32 DaqCanId
    {
      get { return mDaqCanId; }
      set { mDaqCanId = value; }
    }

    public Byte MaxOdtEntryIndex
    {
      get { return mMaxOdtEntryIndex; }
      set { mMaxOdtEntryIndex = value; }
    }

    public Boolean DaqSupported
    {
      get { return mDaqSupported; }
      set { mDaqSupported = value; }
    }

    public Boolean StimSupported
    {
      get { return mStimSupported; }
      set { mStimSupported = value; }
    }
    public IDaqList GetMcDaqList()
    {
      return mMcDaqList;
    }

    /// <summary>
    /// Only replaces the reference; the stored values are not re-read from the new list.
    /// </summary>
    public void SetMcDaqList(IDaqList daqList)
    {
      mMcDaqList = daqList;
    }
  }
}
