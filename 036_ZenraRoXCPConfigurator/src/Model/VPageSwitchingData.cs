/*
 * Holds page-switching values for enabled state, RAM page, segment and mode, each with a current
 * and a default copy, plus the RAMpageAsHex and SegmentAsHex flags.
 */
using System;

namespace ZenraRo.XCPConfigurator.Model
{
  class VPageSwitchingData
  {
    private Boolean mEnabled;
    private UInt32 mRAMpage;

    private UInt32 mRAMsegment;
    private UInt32 mRAMmode;

    private Boolean mDefaultEnabled;
    private UInt32 mDefaultRAMpage;

    private UInt32 mDefaultRAMsegment;
    private UInt32 mDefaultRAMmode;

    /// <summary>
    /// Kept apart from the page and segment values; setting them does not change the stored
    /// numbers.
    /// </summary>
    private Boolean mRAMpageAsHex;
    private Boolean mSegmentAsHex;

    /// <summary>
    /// Sets nothing, so every field keeps its language default: all flags false and all numbers 0,
    /// with current and default equal.
    /// </summary>
    public VPageSwitchingData()
    {
 
    }

    public Boolean Enabled
    {
      get { return mEnabled; }
      set { mEnabled = value; }
    }

    public UInt32 RAMpage
    {
      get { return mRAMpage; }
      set { mRAMpage = value; }
    }

    public UInt32 RAMsegment
    {
      get { return mRAMsegment; }
      set { mRAMsegment = value; }
    }

    public UInt32 RAMmode
    {
      get { return mRAMmode; }
      set { mRAMmode = value; }
    }

    public Boolean DefaultEnabled
    {
      get { return mDefaultEnabled; }
      set { mDefaultEnabled = value; }
    }

    public UInt32 DefaultRAMpage
    {
      get { return mDefaultRAMpage; }
      set { mDefaultRAMpage = value; }
    }

    public UInt32 DefaultRAMsegment
    {
      get { return mDefaultRAMsegment; }
      set { mDefaultRAMsegment = value; }
    }

    public UInt32 DefaultRAMmode
    {
      get { return mDefaultRAMmode; }
      set { mDefaultRAMmode = value; }
    }

    public Boolean RAMpageAsHex
    {
      get { return mRAMpageAsHex; }
      set { mRAMpageAsHex = value; }
    }

    public Boolean SegmentAsHex
    {
      get { return mSegmentAsHex; }
      set { mSegmentAsHex = value; }
    }

  }
}
