/*
 * Holds the checksum settings of a stress entry: the checksum is computed automatically, entered
 * manually, or computed with a predefined model that may be wrong. ResolveCsModel works out which
 * model the frame should use, and RecalculateCsValue computes the correct checksum for the current
 * model and data bytes. The IsStressed checks compare the configured model and value against these
 * valid results. The Modify methods chain these steps and mark the owning IG data dirty, while the
 * plain setters only store the value and mark it dirty.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;

using JaldaNex.Serialization;

namespace ZenraRo.LIN.StressIG
{
  [Versionable(1, 0, 0)]
  [Serializable]
  internal class ChecksumData : ISerializable, IStressEntryBaseData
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

    public CSType Type
    {
      get
      {
        return mType;
      }
      set
      {
        if( mType != value )
        {
          mType = value;
          mHostIG.SetDirtyFlag();
        }
      }
    }

    public LINChecksumModel Model
    {
      get
      {
        return mModel;
      }
      set
      {
        if( mModel != value)
        {
          mModel = value;
          mHostIG.SetDirtyFlag();
        }
      }
    }

    public byte Value
    {
      get
      {
        return mValue;
      }
      set
      {
        if( mValue != value )
        {
          mValue = value;
          mHostIG.SetDirtyFlag();
        }
      }
    }

    public int ValidValue
    {
      get
      {
        return mValidValue;
      }
    }




    public ChecksumData()
    {
    }

    /// <summary>
    /// Also copies the cached valid model and value, so the copy reports the same stress state
    /// without recalculation.
    /// </summary>
    public ChecksumData(ChecksumData orgData)
    {
      mHostIG = orgData.HostIG;
      mHostEntry = orgData.HostEntry;
      mType = orgData.Type;
      mModel = orgData.Model;
      mValue = orgData.Value;
      mValidModelCode = orgData.mValidModelCode;
      mValidValue = orgData.mValidValue;
    }

    /// <summary>
    /// Only type, model and value are restored. The valid model and value stay -1 until
    /// ResolveCsModel and RecalculateCsValue run, so IsStressed is false until then.
    /// </summary>
    public ChecksumData( SerializationInfo info, StreamingContext context )
    {
      try
      {
        SerializationVersion serializationVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
        if (serializationVersion.IsGreaterOrEqualTo(1, 0, 0))
        {
          mType = (CSType)info.GetInt32("CSType");
          mModel = (LINChecksumModel)info.GetInt32("CSModel");
          mValue = info.GetByte("CSValue");
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("Exception: " + e.ToString());
      }
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("CSType", (int)mType);
      info.AddValue("CSModel", (int)mModel);
      info.AddValue("CSValue", mValue);
    }

    /// <summary>
    /// The model is resolved first because the checksum value must be computed with the model that
    /// ResolveCsModel may have just changed.
    /// </summary>
    public void ModifyType(CSType newCsType)
    {
      if (mType != newCsType)
      {
        mType = newCsType;
        ResolveCsModel();
        RecalculateCsValue();
        mHostIG.SetDirtyFlag();
      }
    }

    public void ModifyModel(LINChecksumModel newCsModel)
    {
      if (mModel != newCsModel)
      {
        mModel = newCsModel;
        RecalculateCsValue();
        mHostIG.SetDirtyFlag();
      }
    }

    /// <summary>
    /// Requires the host IG, its application data and the host entry, and throws if any is missing.
    /// LIN 1.x channels and frame IDs 0x3C to 0x3F get the classic model. Other frames use the
    /// model stored in the database, defaulting to enhanced when the frame is not found or its
    /// model is invalid. Example: frame 0x10 on a LIN 2.x channel with no database entry resolves
    /// to enhanced.
    /// </summary>
    public void ResolveCsModel()
    {
      if (mHostIG == null)
      {
        throw new ArgumentNullException("Host control cannot be null here");
      }
      if (mHostIG.AppData == null)
      {
        throw new ArgumentNullException("Application data cannot be null here");
      }
      if (mHostEntry == null)
      {
        throw new ArgumentNullException("Host IG entry data cannot be null here");
      }

      ChannelData channelData = mHostIG.AppData.GetChannelData(mHostEntry.ChannelIndex);
      if (channelData != null)
      {
        if ((channelData.ProtocolVersion == LinProtocolVersionType.LIN_1_x) ||
            ((mHostEntry.Frame.Id >= 0x3c) && (mHostEntry.Frame.Id <= 0x3f)))  //LIN 1.x protocol or DIAG IDs
        {
          mValidModelCode = (int)LINChecksumModel.Classic;
        }
        else
        {
          Vector.COMdbLib.ILINFrame frameInfo = channelData.GetFrameInfo(mHostEntry.Frame.NameInDb);
          Vector.COMdbLib.LinChecksumModel validModel = (frameInfo != null) && (Vector.COMdbLib.LinChecksumModel.LinChecksum_Invalid != frameInfo.CSModel) ? frameInfo.CSModel : Vector.COMdbLib.LinChecksumModel.LinChecksum_Enhanced;
          mValidModelCode = (Vector.COMdbLib.LinChecksumModel.LinChecksum_Enhanced == validModel) ? (int)LINChecksumModel.Enhanced : (int)LINChecksumModel.Classic;
        }
        // Predefined keeps the user's chosen model so it can deliberately differ from the valid
        // one. Automatic and manual follow the valid model.
        if(mType != CSType.Predefined)
          mModel = (LINChecksumModel)mValidModelCode;
      }
      else
      {
        // -1 marks an unknown valid model; ValidModel2Text then returns empty text and
        // IsCsModelStressed is false.
        mValidModelCode = -1;
      }
    }

    public void RecalculateCsValue()
    {
      if (mHostIG == null)
      {
        throw new ArgumentNullException("Host control cannot be null here");
      }
      if (mHostIG.AppData == null)
      {
        throw new ArgumentNullException("Application data cannot be null here");
      }
      if (mHostEntry == null)
      {
        throw new ArgumentNullException("Host IG entry data cannot be null here");
      }

      ChannelData channelData = mHostIG.AppData.GetChannelData(mHostEntry.ChannelIndex);
      // The checksum is computed only when the configured transmit length fits within the stored
      // data bytes; otherwise the valid value becomes -1.
      if ((channelData != null) && (mHostEntry.Frame.LengthTrans <= mHostEntry.Frame.RawSettings.DataBytes.Count))
      {
        mValidValue = channelData.LINNetworkInfo.GetChecksumValue((byte)mHostEntry.Frame.Id,
                                                                  (ushort)mHostEntry.Frame.LengthTrans,
                                                                  (mModel == LINChecksumModel.Enhanced) ? Vector.COMdbLib.LinChecksumModel.LinChecksum_Enhanced : Vector.COMdbLib.LinChecksumModel.LinChecksum_Classic,
                                                                  mHostEntry.Frame.RawSettings.DataBytes);
        // Manual keeps the user's value so IsCsValueStressed can compare it against the computed
        // one. In predefined mode the value follows the checksum of the predefined model.
        if ((mType == CSType.Automatic) || (mType == CSType.Predefined))
          mValue = (byte)mValidValue;
      }
      else
      {
        mValidValue = -1;
      }
    }

    public String Type2Text()
    {
      switch (mType)
      {
        case CSType.Automatic:
          return Strings.STR_CSTYPE_AUTOMATIC;
        case CSType.Manual:
          return Strings.STR_CSTYPE_MANUAL;
        case CSType.Predefined:
          return Strings.STR_CSTYPE_PREDEFINED;
        default:
          return "";
      }
    }

    /// <summary>
    /// Any text other than the automatic or manual strings, including empty text, maps to
    /// Predefined.
    /// </summary>
    public CSType Text2Type(String csTypeAsText)
    {
      if (csTypeAsText == Strings.STR_CSTYPE_AUTOMATIC)
      {
        return CSType.Automatic;
      }
      else if (csTypeAsText == Strings.STR_CSTYPE_MANUAL)
      {
        return CSType.Manual;
      }
      else
      {
        return CSType.Predefined;
      }

    }

    public static String Model2Text(LINChecksumModel model)
    {
      switch (model)
      {
        case LINChecksumModel.Classic:
          return Strings.STR_CSMODEL_CLASSIC;
        case LINChecksumModel.Enhanced:
          return Strings.STR_CSMODEL_ENHANCED;
        default:
          return "";
      }
    }

    public String Model2Text()
    {
      return Model2Text(mModel);
    }

    public String ValidModel2Text()
    {
      if (mValidModelCode >= 0)
        return Model2Text((LINChecksumModel)mValidModelCode);
      else
        return "";
    }

    /// <summary>
    /// Any text other than the classic string maps to Enhanced.
    /// </summary>
    public LINChecksumModel Text2Model(String csModelAsText)
    {
      if (csModelAsText == Strings.STR_CSMODEL_CLASSIC)
      {
        return LINChecksumModel.Classic;
      }
      else
      {
        return LINChecksumModel.Enhanced;
      }
    }

    /// <summary>
    /// Example: "0x1FF" parses to 511 and is clamped to 0xFF. Unparsable text gives -1, and the
    /// current value is returned unchanged.
    /// </summary>
    public int GetByteValueFromText(String text)
    {
      int number = mHostIG.AppData.GetHexDecNumberFromText(text);
      if ((number >= 0) && (number <= 0xff))
      {
        return number;
      }
      else if (number < 0)
      {
        return mValue;
      }
      else
      {
        return 0xff;
      }
    }

    /// <summary>
    /// A model counts as stressed only in predefined mode, and only when the valid model is known
    /// and differs from the chosen one.
    /// </summary>
    public bool IsCsModelStressed()
    {
      return (mValidModelCode >= 0) &&
             (mType == CSType.Predefined) &&
             (mValidModelCode != (int)mModel);
    }

    /// <summary>
    /// Example: with a computed checksum of 0x4A and a manual value of 0x00, the value counts as
    /// stressed. Only manual mode can count, because the other modes take the computed value.
    /// </summary>
    public bool IsCsValueStressed()
    {
      return (mValidValue >= 0) &&
             (mType == CSType.Manual) &&
             (mValidValue != mValue);
    }

    public bool IsStressed()
    {
      return (IsCsModelStressed() || IsCsValueStressed());
    }






    private StressIGData mHostIG;
    private StressEntryData mHostEntry;
    private CSType mType;
    private byte mValue;
    private LINChecksumModel mModel = LINChecksumModel.Enhanced;

    
    /// <summary>
    /// -1 means the model is not resolved yet or no channel was found.
    /// </summary>
    private int mValidModelCode = -1;
    private int mValidValue = -1;
  }
}
