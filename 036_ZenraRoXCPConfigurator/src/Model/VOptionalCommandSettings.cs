/*
 * Keeps one current and one default on/off flag for each of seven optional commands. The
 * constructor sets each pair equal: five commands start enabled and the two session-status ones
 * start disabled. All fourteen flags have public setters and nothing here links them, so changing
 * a current flag never updates its default or the other way round, and no event is raised.
 */
using System;

namespace ZenraRo.XCPConfigurator.Model
{
  class VOptionalCommandSettings
  {
    private Boolean mModifyBits;
    private Boolean mDefaultModifyBits;

    private Boolean mShortDownload;
    private Boolean mDefaultShortDownload;

    private Boolean mShortUpload;
    private Boolean mDefaultShortUpload;

    private Boolean mGetDaqProcessorInfo;
    private Boolean mDefaultGetDaqProcessorInfo;

    private Boolean mGetDaqResolutionInfo;
    private Boolean mDefaultGetDaqResolutionInfo;

    private Boolean mSetSessionStatusCAL;
    private Boolean mDefaultSetSessionStatusCAL;

    private Boolean mSetSessionStatusDAQ;
    private Boolean mDefaultSetSessionStatusDAQ;

    /// <summary>
    /// Current and default of each pair start equal, so comparing them reads as unchanged until a
    /// setter is used.
    /// </summary>
    public VOptionalCommandSettings()
    {
      mModifyBits = true;
      mDefaultModifyBits = true;

      mShortDownload = true;
      mDefaultShortDownload = true;

      mShortUpload = true;
      mDefaultShortUpload = true;

      mGetDaqProcessorInfo = true;
      mDefaultGetDaqProcessorInfo = true;

      mGetDaqResolutionInfo = true;
      mDefaultGetDaqResolutionInfo = true;

      // These two session-status commands are the only ones off by default.
      mSetSessionStatusCAL = false;
      mDefaultSetSessionStatusCAL = false;

      mSetSessionStatusDAQ = false;
      mDefaultSetSessionStatusDAQ = false;
    }

    public Boolean UseModifyBits
    {
      get { return mModifyBits; }
      set { mModifyBits = value; }
    }

    /// <summary>
    /// Unlike VDaqConfigurationSettings, the defaults here are writable, so callers can set them
    /// after construction.
    /// </summary>
    public Boolean DefaultModifyBits
    {
      get { return mDefaultModifyBits; }
      set { mDefaultModifyBits = value; }
    }

    public Boolean UseShortDownload
    {
      get { return mShortDownload; }
      set { mShortDownload = value; }
    }

    public Boolean DefaultShortDownload
    {
      get { return mDefaultShortDownload; }
      set { mDefaultShortDownload = value; }
    }

    public Boolean UseShortUpload
    {
      get { return mShortUpload; }
      set { mShortUpload = value; }
    }

    public Boolean DefaultShortUpload
    {
      get { return mDefaultShortUpload; }
      set { mDefaultShortUpload = value; }
    }

    public Boolean UseGetDaqProcessorInfo
    {
      get { return mGetDaqProcessorInfo; }
      set { mGetDaqProcessorInfo = value; }
    }

    public Boolean DefaultGetDaqProcessorInfo
    {
      get { return mDefaultGetDaqProcessorInfo; }
      set { mDefaultGetDaqProcessorInfo = value; }
    }

    public Boolean UseGetDaqResolutionInfo
    {
      get { return mGetDaqResolutionInfo; }
      set { mGetDaqResolutionInfo = value; }
    }

    public Boolean DefaultGetDaqResolutionInfo
    {
      get { return mDefaultGetDaqResolutionInfo; }
      set { mDefaultGetDaqResolutionInfo = value; }
    }

    /// <summary>
    /// Stored independently from UseSetSessionStatusDAQ, so the two session-status flags can be set
    /// apart.
    /// </summary>
    public Boolean UseSetSessionStatusCAL
    {
      get { return mSetSessionStatusCAL; }
      set { mSetSessionStatusCAL = value; }
    }

    public Boolean DefaultSetSessionStatusCAL
    {
      get { return mDefaultSetSessionStatusCAL; }
      set { mDefaultSetSessionStatusCAL = value; }
    }


    public Boolean UseSetSessionStatusDAQ
    {
      get { return mSetSessionStatusDAQ; }
      set { mSetSessionStatusDAQ = value; }
    }

    public Boolean DefaultSetSessionStatusDAQ
    {
      get { return mDefaultSetSessionStatusDAQ; }
      set { mDefaultSetSessionStatusDAQ = value; }
    }


  }
}
