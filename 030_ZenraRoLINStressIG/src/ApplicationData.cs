/*
 * Holds application-wide state for the stress generator: the host application, the database
 * manager, one ChannelData per LIN channel, and the measurement and configuration flags.
 * UpdateChannelsData rebuilds the channel list from the configured LIN channel count, and lookups
 * by index, database name or display text search that list. The number helpers format and parse
 * values in hex or decimal according to the host's display option, and a leading 0x on input
 * forces hex. Setting the measurement flag passes the change to every channel, so each channel's
 * enabled and master-mode state follows the measurement.
 */
using System;
using System.Collections.Generic;

using JaldaNex.LIN;
using JaldaNex.DatabaseUtils;
using ZenraRo.Simulation;

namespace ZenraRo.LIN.StressIG
{
  internal class ApplicationData
  {
    public JaldaNex.IApplication AppObject
    {
      get
      {
        return mAppObject;
      }
    }

    public List<ChannelData> Channels
    {
      get
      {
        return mChannels;
      }
    }

    public bool IsMeasurementRunning
    {
      get
      {
        return mIsMeasurementRunning;
      }
      // Calls the start or stop handler of every channel on each assignment, even when the value
      // is unchanged.
      set
      {
        mIsMeasurementRunning = value;
        foreach (ChannelData channel in mChannels)
        {
          if (mIsMeasurementRunning)
          {
            channel.OnMeasurementStart();
          }
          else
          {
            channel.OnMeasurementStop();
          }
        }
      }
    }

    public bool IsNoConfigurationAllowed
    {
      get
      {
        return mIsNoConfigurationAllowed;
      }
    }




    /// <summary>
    /// The parameterless form leaves the application object and database manager null. Until
    /// SetApplicationObject is called, IsHexMode is false and UpdateChannelsData leaves the list
    /// empty.
    /// </summary>
    public ApplicationData()
    {
      mChannels = new List<ChannelData>();
      mDBLibMan = null;
    }

    public ApplicationData(JaldaNex.IApplication appObject, DBLibManager dbLibMan)
    {
      mAppObject = appObject;
      mDBLibMan = dbLibMan;
      mChannels = new List<ChannelData>();
    }

    /// <summary>
    /// Only replaces the references. The channel list keeps its old entries until
    /// UpdateChannelsData runs again.
    /// </summary>
    public void SetApplicationObject(JaldaNex.IApplication appObject, DBLibManager dbLibMan)
    {
      mAppObject = appObject;
      mDBLibMan = dbLibMan;
    }

    /// <summary>
    /// Searches by channel number, not by list position, and returns null when no channel has that
    /// number.
    /// </summary>
    public ChannelData GetChannelData(int channelIndex)
    {
      foreach (ChannelData data in mChannels)
      {
        if (data.Index == channelIndex)
          return data;
      }
      return null;
    }

    public bool IsHexMode()
    {
      return (mAppObject != null) && (mAppObject.Options.HexadecimalNumberDisplay);
    }

    /// <summary>
    /// In hex mode, values above 9 get a 0x prefix, so 10 becomes "0xA" while 9 stays "9", because
    /// single digits read the same in both bases.
    /// </summary>
    public string GetHexDecNumberAsText(UInt32 value)
    {
      if (IsHexMode())
      {
        string prefix = (value > 9) ? "0x" : "";
        return prefix + value.ToString("X");
      }
      else //decimal
        return value.ToString();
    }

    public string GetHexDecLongNumberAsText(UInt64 value)
    {
      if (IsHexMode())
      {
        string prefix = (value > 9) ? "0x" : "";
        return prefix + value.ToString("X");
      }
      else //decimal
        return value.ToString();
    }

    /// <summary>
    /// Text with a 0x prefix, in any case, is parsed as hex even in decimal mode; otherwise the
    /// display option decides, so "10" reads as 16 in hex mode. Malformed or out-of-range text
    /// gives -1, which callers such as ChecksumData treat as invalid.
    /// </summary>
    public int GetHexDecNumberFromText(string text)
    {
      try
      {
        bool hexMode = IsHexMode();
        string t = text.Trim();
        if (t.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
        {
          hexMode = true;
          t = t.Substring(2, t.Length - 2);
        }
        UInt32 val = hexMode ? UInt32.Parse(t, System.Globalization.NumberStyles.HexNumber) : UInt32.Parse(t);
        return (int)val;
      }
      catch (FormatException)
      {
        return -1;
      }
      catch (OverflowException)
      {
        return -1;
      }
    }

    /// <summary>
    /// Follows the same rules as the 32-bit parser, but reports failure as UInt64.MaxValue because
    /// the return type has no negative values.
    /// </summary>
    public UInt64 GetHexDecLongNumberFromText(string text)
    {
      try
      {
        bool hexMode = IsHexMode();
        string t = text.Trim();
        if (t.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
        {
          hexMode = true;
          t = t.Substring(2, t.Length - 2);
        }
        return hexMode ? UInt64.Parse(t, System.Globalization.NumberStyles.HexNumber) : UInt64.Parse(t);
      }
      catch (FormatException)
      {
        return UInt64.MaxValue;
      }
      catch (OverflowException)
      {
        return UInt64.MaxValue;
      }
    }

    /// <summary>
    /// Produces text such as "LIN 2 (name)". The name is read at list position index - 1, which
    /// holds that channel because UpdateChannelsData adds channels 1..n in order.
    /// </summary>
    public string GetChannelAsText(int index)
    {
      string ret = "LIN " + index.ToString();
      ChannelData channelData = GetChannelData(index);
      if ((channelData != null) && (channelData.NetworkName.Length > 0))
      {
        ret += " (" + mChannels[index - 1].NetworkName + ")";
      }
      return ret;
    }

    /// <summary>
    /// Reverses GetChannelAsText by parsing the second space-separated word, so "LIN 2 (name)"
    /// gives 2. A single word or a non-numeric second word gives 0.
    /// </summary>
    public int GetChannelFromText(string text)
    {
      try
      {
        string[] words = text.Split(new char[] { ' ' });
        if (words.Length > 1)
        {
          return Int32.Parse(words[1]);
        }
        else
        {
          return 0;
        }
      }
      catch (FormatException)
      {
        return 0;
      }
      catch (OverflowException)
      {
        return 0;
      }
    }

    /// <summary>
    /// The list is cleared first, so it ends up empty when the application or database manager is
    /// missing or the application is not a LIN application. Channels are numbered from 1 up to the
    /// configured LIN channel count.
    /// </summary>
    public void UpdateChannelsData()
    {
      mChannels.Clear();
      if ((mAppObject == null) || (mDBLibMan == null))
        return;
      ILINApplication linApp = mAppObject as ILINApplication;
      if (linApp == null)
        return;
      int busCount = mAppObject.Configuration.GetChannels(JaldaNex.BusType.BusType_LIN);
      for (int idx = 1; idx <= busCount; idx++)
      {
        ChannelData channelData = new ChannelData(mAppObject, mDBLibMan, idx);
        mChannels.Add(channelData);
      }
      // The flag is only recomputed while it is false; once it becomes true, it stays true for
      // later updates. It becomes true when the core application is missing or has neither of the
      // two edition flags set.
      if (!mIsNoConfigurationAllowed)
      {
        IApplication coreApp = AppObject as IApplication;
        mIsNoConfigurationAllowed = !((coreApp != null) && (coreApp.IsCANoePro || coreApp.IsCANoeRun));
      }
    }

    public ChannelData GetChannelByDatabaseName(string dbName)
    {
      foreach (ChannelData data in mChannels)
      {
        if (string.Compare(data.DatabaseName, dbName) == 0)
          return data;
      }
      return null;
    }

    /// <summary>
    /// Unrecognised pages fall back to the main help topic. mAppObject must be set before this is
    /// called.
    /// </summary>
    public void ShowHelp(OnlineHelpPage helpPage)
    {
      switch (helpPage)
      {
        case OnlineHelpPage.Main:
          mAppObject.ShowHelp((uint)Strings.HelpTopic.LinStressIG_Main);
          break;
        case OnlineHelpPage.DiagCmdSelection:
          mAppObject.ShowHelp((uint)Strings.HelpTopic.LinStressIG_DiagEditCommandWindow);
          break;
        case OnlineHelpPage.DiagFrameSelection:
          mAppObject.ShowHelp((uint)Strings.HelpTopic.LinStressIG_DiagEditFrameWindow);
          break;
        case OnlineHelpPage.DiagNADSelection:
          mAppObject.ShowHelp((uint)Strings.HelpTopic.LinStressIG_DiagEditNADWindow);
          break;
        case OnlineHelpPage.DiagPCISelection:
          mAppObject.ShowHelp((uint)Strings.HelpTopic.LinStressIG_DiagEditPCIWindow);
          break;
        case OnlineHelpPage.DiagPIDSelection:
          mAppObject.ShowHelp((uint)Strings.HelpTopic.LinStressIG_DiagEditPIDWindow);
          break;
        case OnlineHelpPage.DiagSupplierIdSelection:
          mAppObject.ShowHelp((uint)Strings.HelpTopic.LinStressIG_DiagEditSidAndFidWindow);
          break;
        default:
          mAppObject.ShowHelp((uint)Strings.HelpTopic.LinStressIG_Main);
          break;
      }
    }




    private JaldaNex.IApplication mAppObject;
    private DBLibManager mDBLibMan;
    private List<ChannelData> mChannels;
    private bool mIsMeasurementRunning;
    private bool mIsNoConfigurationAllowed;
  }
}
