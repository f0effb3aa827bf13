/*
 * Stores the baud rate a stress entry uses. The rate is either entered by hand or, in automatic
 * mode, taken from the channel's master baud rate, and the mode and value are persisted through
 * custom serialization. Changes made through the properties mark the owning IG data dirty, so
 * SetHostReferences must be called before those properties are used. Static helpers supply the
 * standard rates, the allowed range and clamping.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;

using JaldaNex.Serialization;

namespace ZenraRo.LIN.StressIG
{
  [Versionable(1, 0, 0)]
  [Serializable]
  internal class BaudrateData : ISerializable, IStressEntryBaseData
  {
    #region IStressEntryBaseData Members

    public StressEntryData HostEntry
    {
      get { return mHostEntry; }
    }

    public StressIGData HostIG
    {
      get { return mHostIG; }
    }

    public void SetHostReferences(StressIGData hostIG, StressEntryData hostEntry)
    {
      mHostEntry = hostEntry;
      mHostIG = hostIG;
    }

    #endregion

    public BaudrateMode Mode
    {
      get
      {
        return mMode;
      }
      // Switching to Automatic immediately copies the channel's master baud rate, or 19200 when
      // the entry has no channel. Switching to any other mode keeps the current value.
      set
      {
        if (mMode != value)
        {
          mMode = value;
          if (mMode == BaudrateMode.Automatic)
            mValue = mHostEntry.GetChannelData() != null ? mHostEntry.GetChannelData().MasterBaudrate : BaudrateData.kDefaultBaudrate;
          mHostIG.SetDirtyFlag();
        }
      }
    }

    public int Value
    {
      get
      {
        return mValue;
      }
      set
      {
        if (mValue != value)
        {
          mValue = value;
          mHostIG.SetDirtyFlag();
        }
      }
    }




    public BaudrateData()
    {
    }

    public BaudrateData(BaudrateData orgData)
    {
      mHostIG = orgData.HostIG;
      mHostEntry = orgData.HostEntry;
      mMode = orgData.Mode;
      mValue = orgData.Value;
    }

    /// <summary>
    /// Mode and value are read only for format 1.0.0 or later. On any error a message box shows the
    /// exception and the fields keep their defaults, a value of 19200 bps. Host references are not
    /// restored here and must be set afterwards.
    /// </summary>
    public BaudrateData(SerializationInfo info, StreamingContext context)
    {
      try
      {
        SerializationVersion serializationVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
        if (serializationVersion.IsGreaterOrEqualTo(1, 0, 0))
        {
          mMode = (BaudrateMode)info.GetInt32("BRMode");
          mValue = info.GetInt32("BRValue");
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("Exception: " + e.ToString());
      }
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("BRMode", (int)mMode);
      info.AddValue("BRValue", mValue);
    }

    /// <summary>
    /// Does the same as the Automatic branch of Mode, but accepts a missing host entry and does not
    /// set the dirty flag.
    /// </summary>
    public void ResolveAutomaticSettings()
    {
      if (mMode != BaudrateMode.Automatic)
        return;
      ChannelData channelData = mHostEntry != null ? mHostEntry.GetChannelData() : null;
      if (channelData != null)
      {
        mValue = channelData.MasterBaudrate;
      }
      else
      {
        mValue = kDefaultBaudrate;
      }
    }

    public void SetDefaults()
    {
    }

    /// <summary>
    /// Example: 19200 bps gives 1/19200 s, about 0.0521 ms. A value of 0 yields 0 instead of
    /// dividing by zero.
    /// </summary>
    public double GetOneBitTimeInMilliseconds()
    {
      double bitTimeInSeconds;
      if (mValue == 0)
        bitTimeInSeconds = 0;
      else
        bitTimeInSeconds = 1.0 / mValue;
      return bitTimeInSeconds * 1000;
    }

    public static List<String> GetListOfStandardValues()
    {
      return new List<String>(new string[] { "2400", "9600", "10417", "19200" });
    }

    public static void GetValidValueRange(out int minValue, out int maxValue)
    {
      minValue = 200;
      maxValue = 30000;
    }

    /// <summary>
    /// Clamps the value into 200..30000: 100 becomes 200, 50000 becomes 30000, and 9600 is returned
    /// unchanged.
    /// </summary>
    public static int GetNextValidValue(int value)
    {
      int minVal;
      int maxVal;
      GetValidValueRange(out minVal, out maxVal);
      if (value < minVal)
        return minVal;
      else if (value > maxVal)
        return maxVal;
      return value;
    }

    
    



    public static int kDefaultBaudrate = 19200;

    private StressIGData mHostIG;
    private StressEntryData mHostEntry;
    private BaudrateMode mMode;
    private int mValue = kDefaultBaudrate; //[bps]
  }
}
