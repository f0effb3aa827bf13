/*
 * Wraps one LIN channel. On construction it reads from the host application and the database
 * manager the channel's network info, real-time transmitter, database bus, database file,
 * simulation bus name, baud rate and protocol version. The IG data classes read these cached
 * values; for example, baud rate settings read the master baud rate and checksum resolution reads
 * the protocol type. Measurement start and stop refresh the enabled and master-mode flags, and the
 * frame lookups search the channel's database bus.
 */
using System;
using System.Collections.Generic;

using JaldaNex.BasicTypes;
using JaldaNex.Serialization;
using JaldaNex.LIN;
using JaldaNex.Database;
using JaldaNex.DatabaseUtils;
using Vector.COMdbLib;
using ZenraRo.Simulation;

namespace ZenraRo.LIN.StressIG
{
  internal class ChannelData
  {
    /// <summary>
    /// All-ones markers for an unset NAD, supplier ID, function ID, variant ID and message ID.
    /// </summary>
    internal const byte kInitialNADInvalid = 0xff;
    internal const UInt16 kSupplierIDInvalid = 0xffff;
    internal const UInt16 kFunctionIDInvalid = 0xffff;
    internal const byte kVariantIDInvalid = 0xff;
    internal const UInt16 kMessageIDInvalid = 0xffff;

    public int Index
    {
      get
      {
        return mIndex;
      }
      set
      {
        mIndex = value;
      }
    }

    public IDatabaseFile DatabaseObj
    {
      get
      {
        return mDatabase;
      }
    }

    /// <summary>
    /// Throws instead of returning null, so callers can use the result directly. It is set in
    /// Initialize from the host's network info.
    /// </summary>
    public ILINNetworkInfo LINNetworkInfo
    {
      get
      {
        if (mLinNetworkInfo == null)
          throw new InvalidOperationException("ChannelData.mLinNetworkInfo == null");
        return mLinNetworkInfo;
      }
    }

    public ILINBus LINBus
    {
      get
      {
        return mLinBus;
      }
    }

    public string DatabaseName
    {
      get
      {
        return mDBName;
      }
    }

    public string NetworkName
    {
      get
      {
        return mNetworkName;
      }
    }

    public bool Enabled
    {
      get
      {
        return mEnabled;
      }
    }

    public bool IsMasterModeActivated
    {
      get
      {
        return mIsMasterModeActivated;
      }
    }

    public int MasterBaudrate
    {
      get
      {
        return mMasterBaudrate;
      }
      set
      {
        mMasterBaudrate = value;
      }
    }

    public LinProtocolVersionType ProtocolVersion
    {
      get
      {
        return mLinProtocolVersionType;
      }
    }

    public LINBaseProtocolVersion BaseProtocolVersion
    {
      get
      {
        return mBaseProtocolVersion;
      }
    }




    /// <summary>
    /// The application object must implement ILINApplication, because Initialize casts to it
    /// without a check. UpdateChannelsData verifies this before it creates any channel.
    /// </summary>
    public ChannelData(JaldaNex.IApplication appObject, DBLibManager dbLibMan, int index)
    {
      mAppObject = appObject;
      mDBLibMan = dbLibMan;
      mIndex = index;
      Initialize();
    }

    /// <summary>
    /// The database name is the network name of the bus mapped to this channel and also serves as
    /// the key for finding the database file. The display name comes from the simulation setup
    /// instead and may differ. Without a transmitter, master mode is reported as off.
    /// </summary>
    private void Initialize()
    {
      ILINApplication linApp = mAppObject as ILINApplication;
      mLinNetworkInfo = linApp.GetLinNetworkInfo((uint)mIndex);
      mLinRtTransmitter = linApp.LinRtTransmitter;

      mLinBus = mDBLibMan.GetLINNetworkForChannel((UInt16)mIndex);
      mDBName = mLinBus == null ? "" : mDBLibMan.GetNetworkName(mLinBus);
      mIsMasterModeActivated = mLinRtTransmitter != null ? mLinRtTransmitter.IsMasterModeActivated((ushort)mIndex) : false;
      ResolveDatabaseObject(mLinBus == null ? "" : mDBLibMan.GetNetworkName(mLinBus));
      mNetworkName = GetNetworkName();

      mEnabled = true;
      mMasterBaudrate = mLinNetworkInfo.GetBaudrate();
      mBaseProtocolVersion = mLinNetworkInfo.GetProtocolVersion();
      ResolveProtocolVersionType();
    }

    /// <summary>
    /// Returns an empty string when the core application, its simulation setup or the LIN bus at
    /// this index is unavailable.
    /// </summary>
    private string GetNetworkName()
    {
      IApplication appObj = mAppObject as IApplication;
      ISetup measurementSetup = appObj != null ? appObj.SimulationSetup : null;
      IBus bus = measurementSetup != null ? measurementSetup.GetBus(JaldaNex.BusType.BusType_LIN, (ushort)mIndex) : null;
      if (bus == null)
        return "";
      return bus.Name;
    }

    /// <summary>
    /// Picks the first database file whose name matches exactly, or null when none matches.
    /// </summary>
    private void ResolveDatabaseObject(string dbName)
    {
      List<IDatabaseFile> dbFiles = (List<IDatabaseFile>)mAppObject.Database.GetDatabaseFiles();
      foreach (IDatabaseFile db in dbFiles)
      {
        if (db.Name == dbName)
        {
          mDatabase = db;
          return;
        }
      }
      mDatabase = null;
    }

    /// <summary>
    /// Groups protocol versions into three types. Versions 1.0 to 1.2 and Automatic map to LIN 1.x,
    /// versions 1.3 through the 2.2 variants map to LIN 2.x, J2602 stays separate, and unknown
    /// values default to LIN 1.x. Checksum resolution forces the classic model for the LIN 1.x
    /// group.
    /// </summary>
    private void ResolveProtocolVersionType()
    {
      switch (mLinNetworkInfo.GetProtocolType())
      {
        case LINProtocolVersion.ProtVers_Automatic:
        case LINProtocolVersion.ProtVers_1_0:
        case LINProtocolVersion.ProtVers_1_1:
        case LINProtocolVersion.ProtVers_1_2:
          mLinProtocolVersionType = LinProtocolVersionType.LIN_1_x;
          break;
        case LINProtocolVersion.ProtVers_1_3:
        case LINProtocolVersion.ProtVers_2_0:
        case LINProtocolVersion.ProtVers_2_1:
        case LINProtocolVersion.ProtVers_2_1_Mod:
        case LINProtocolVersion.ProtVers_2_2:
        case LINProtocolVersion.ProtVers_2_2_Mod:
          mLinProtocolVersionType = LinProtocolVersionType.LIN_2_x;
          break;
        case LINProtocolVersion.ProtVers_J2602:
          mLinProtocolVersionType = LinProtocolVersionType.J2602;
          break;
        default:
          mLinProtocolVersionType = LinProtocolVersionType.LIN_1_x;
          break;
      }
    }

    /// <summary>
    /// Reads the current master mode and the bus Active flag. If the bus cannot be found, the
    /// enabled flag keeps its previous value.
    /// </summary>
    public void OnMeasurementStart()
    {
      mIsMasterModeActivated = mLinRtTransmitter != null ? mLinRtTransmitter.IsMasterModeActivated((ushort)mIndex) : false;
      IApplication coreApp = mAppObject as IApplication;
      if (coreApp != null)
      {
        IBus bus = coreApp.SimulationSetup.GetBus(JaldaNex.BusType.BusType_LIN, (ushort)mIndex);
        if (bus != null)
        {
          mEnabled = bus.Active;
        }
      }
    }

    /// <summary>
    /// Outside a measurement, every channel is treated as enabled and in master mode, matching the
    /// field defaults.
    /// </summary>
    public void OnMeasurementStop()
    {
      mIsMasterModeActivated = true;
      mEnabled = true;
    }

    public ILINFrame GetFrameInfo(string frameName)
    {
      if (mLinBus == null)
      {
        return null;
      }
      return mLinBus.LINFrames.GetLINFrameByName(frameName);
    }

    public ILINFrame GetFrameInfo(int frameId)
    {
      if (mLinBus == null)
      {
        return null;
      }
      return mLinBus.LINFrames.GetLINFrameByID((UInt32)frameId);
    }

    /// <summary>
    /// Returns the first frame with both the given ID and the given byte size. Returns null when
    /// none matches or the channel has no database bus.
    /// </summary>
    public ILINFrame GetFrameInfo(int frameId, int frameLength)
    {
      if (mLinBus == null)
        return null;
      foreach (ILINFrame frame in mLinBus.LINFrames)
      {
        if ((frame.ID == frameId) && (frame.Size == frameLength))
          return frame;
      }
      return null;
    }

    




    private JaldaNex.IApplication mAppObject;
    private DBLibManager mDBLibMan;
    private ILINNetworkInfo mLinNetworkInfo;
    private ILINBus mLinBus;
    private ILINRtTransmitter mLinRtTransmitter;
    private IDatabaseFile mDatabase;

    private string mDBName = "";
    private int mIndex = 1;
    private string mNetworkName = "";

    private bool mEnabled = true;
    /// <summary>
    /// Initialize overwrites this with the network's baud rate.
    /// </summary>
    private int mMasterBaudrate = 19200;
    private bool mIsMasterModeActivated;

    private LINBaseProtocolVersion mBaseProtocolVersion;
    private LinProtocolVersionType mLinProtocolVersionType;
  }
}
