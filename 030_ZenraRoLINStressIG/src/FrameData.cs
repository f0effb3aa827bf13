namespace ZenraRo.LIN.StressIG
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Windows.Forms;
    using JaldaNex;
    using JaldaNex.DatabaseUtils;
    using JaldaNex.Serialization;
    using Vector.COMdbLib;

    /// <summary>
    /// Data storage for the LIN frame;
    /// Second most inner class of the stress IG data model, e.g.: Entry > Frame > Response
    /// </summary>
    [Serializable()]
    [Versionable(1, 0, 1)]   // v1.0.1: modified serialization format -> CANoe 8.5 (SP5) / CANalyzer 8.5 (SP7)
    internal class FrameData : ISerializable, IStressEntryBaseData
    {
        #region IStressEntryBaseData Members

        /// <summary>
        /// Maps the database frame kind onto this model's enum; any other kind, and a null frame,
        /// become Unknown.
        /// </summary>
        public FrameData.FrameType LINFrame2FrameType(ILINFrame linFrame)
        {
            if (linFrame == null)
                return FrameData.FrameType.Unknown;

            switch (linFrame.FrameType)
            {
                case LINFrameType.LINFrameType_ETF:
                    return FrameData.FrameType.EventTriggered;

                case LINFrameType.LINFrameType_Sporadic:
                    return FrameData.FrameType.Sporadic;

                case LINFrameType.LINFrameType_Unconditional:
                    return FrameData.FrameType.Unconditional;

                default:
                    return FrameData.FrameType.Unknown;
            }
        }

        #endregion

        /// <summary>
        /// Holds the settings that are relevant for the header transmission
        /// </summary>
        private HeaderData mHeaderData;
        /// <summary>
        /// List with SingalData objects; holds settings that are used for stressing signals
        /// </summary>
        private List<SignalData> mSignals;
        /// <summary>
        /// Holds the rawdata for this entry (when stressing IG switches to raw)
        /// </summary>
        private RawData mRawData;
        /// <summary>
        /// Holds the settings for generating the response of the entry
        /// </summary>
        private ResponseData mResponseData;

        private StressEntryData mHostEntry;
        private StressIGData mHostIG;
       
        public StressEntryData HostEntry { get { return mHostEntry; } }
        public StressIGData HostIG { get { return mHostIG; } }

        /// <summary>
        /// Must run after deserialization and before ResolveSymbolically or ModifyFrameId, which
        /// dereference the host IG and entry.
        /// </summary>
        public void SetHostReferences(StressIGData hostIG, StressEntryData hostEntry)
        {
            this.mHostEntry = hostEntry;
            this.mHostIG = hostIG;

            // Children are not rebuilt here, so a missing child would throw.
            this.mHeaderData.SetHostReferences(hostIG, hostEntry);
            foreach (SignalData signalData in mSignals)
            {
                signalData.SetHostReferences(hostIG, hostEntry);
            }
            this.mRawData.SetHostReferences(hostIG, hostEntry);
            this.mResponseData.SetHostReferences(hostIG, hostEntry);
        }

        public int Id { get { return mId; } }
        public int LengthTrans { get { return mLengthTrans; } }
        public int LengthExp { get { return mLengthExp; } }
        public string Name { get { return mName; } }
        public string NameInDb { get { return mNameInDb; } }
        public string DbName { get { return mDbName; } }
        public HeaderData HeaderSettings { get { return mHeaderData; } }
        public List<SignalData> Signals { get { return mSignals; } }
        public RawData RawSettings { get { return mRawData; } }
        public ResponseData ResponseSettings { get { return mResponseData; } }

        /// <summary>
        /// User defined ID of this frame entry
        /// </summary>
        private int mId;
        /// <summary>
        /// length used for transmission - it may happen that this length differs from the expected length
        /// e.g. "less bytes transmitted (short response)" or "longer response"
        /// </summary>
        private int mLengthTrans = 8;
        /// <summary>
        /// length that is expected to be responded (set by the user)
        /// </summary>
        private int mLengthExp = 8;

        #region symbolic data

        /// <summary>
        /// Frame name as defined in the database
        /// </summary>
        private string mNameInDb = "";
        /// <summary>
        /// To be used for GUI. In case of stressing this member is not used (in this case - Signal.Name per definition contains the name)
        /// </summary>
        private string mName = "";
        /// <summary>
        /// The database this frame originates from.
        /// </summary>
        private string mDbName = "";

        #endregion

        /// <summary>
        /// mId is still 0 here, so the header starts out built for frame ID 0 and the raw data for
        /// the default transmit length of 8.
        /// </summary>
        public FrameData()
        {
            this.mHeaderData = new HeaderData(this.mId);
            this.mSignals = new List<SignalData>();
            this.mRawData = new RawData(this.mLengthTrans);
            this.mResponseData = new ResponseData();

            // Also empties the signal list; signals are only filled later by ResolveSymbolically.
            this.ResetSymbolicData();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="orgData"></param>
        public FrameData(FrameData orgData)
        {
            // Host references are shared rather than copied, so the copy points to the same IG and
            // entry until SetHostReferences is called again.
            this.mHostIG = orgData.HostIG;
            this.mHostEntry = orgData.HostEntry;

            this.mId = orgData.Id;
            this.mLengthTrans = orgData.LengthTrans;
            this.mLengthExp = orgData.LengthExp;

            this.mName = orgData.Name;
            this.mNameInDb = orgData.NameInDb;
            this.mDbName = orgData.DbName;

            // Children are built through their own copy constructors, so edits to the copy do not
            // reach the original's settings.
            this.mHeaderData = new HeaderData(orgData.HeaderSettings);
            this.mSignals = new List<SignalData>();
            foreach (SignalData sigData in orgData.Signals)
            {
                this.mSignals.Add(new SignalData(sigData));
            }
            this.mRawData = new RawData(orgData.RawSettings);
            this.mResponseData = new ResponseData(orgData.ResponseSettings);
        }

        /// <summary>
        /// Deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public FrameData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

                // changes within v1.0.1: split mLength into mLengthTrans and mLengthExp
                if (version.IsGreaterOrEqualTo(1, 0, 1))
                {
                    this.mId = info.GetInt32("Id");

                    // The key "Length" holds the expected length in all versions; 1.0.1 added
                    // "LengthTrans", so older files get the transmit length equal to the expected
                    // one.
                    this.mLengthExp = info.GetInt32("Length");
                    this.mLengthTrans = info.GetInt32("LengthTrans");

                    this.mHeaderData = (HeaderData)info.GetValue("HeaderSettings", typeof(HeaderData));
                    this.mRawData = (RawData)info.GetValue("RawData", typeof(RawData));
                    this.mResponseData = (ResponseData)info.GetValue("RespSettings", typeof(ResponseData));
                }
                else if (version.IsGreaterOrEqualTo(1, 0, 0))
                {
                    this.mId = info.GetInt32("Id");

                    this.mLengthExp = info.GetInt32("Length");
                    this.mLengthTrans = this.mLengthExp;

                    this.mHeaderData = (HeaderData)info.GetValue("HeaderSettings", typeof(HeaderData));
                    this.mRawData = (RawData)info.GetValue("RawData", typeof(RawData));
                    this.mResponseData = (ResponseData)info.GetValue("RespSettings", typeof(ResponseData));
                }

                // init if not serialized yet
                if (this.mHeaderData == null) { this.mHeaderData = new HeaderData(this.mId); }
                // Signals are never serialized; they are always rebuilt from the database by
                // ResolveSymbolically.
                if (this.mSignals == null) { this.mSignals = new List<SignalData>(); }
                if (this.mRawData == null) { this.mRawData = new RawData(this.mLengthTrans); }
                if (this.mResponseData == null) { this.mResponseData = new ResponseData(); }
            }
            catch (Exception e)
            {
                // Errors are only displayed; the fallbacks above do not run when the exception
                // fires before them, so children can be left null.
                MessageBox.Show("Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Id", this.mId);

            // "Length" is kept as the key for the expected length so files stay readable by the
            // 1.0.0 read path.
            info.AddValue("Length", this.mLengthExp);
            info.AddValue("LengthTrans", this.mLengthTrans);

            info.AddValue("HeaderSettings", this.mHeaderData);
            info.AddValue("RawData", this.mRawData);
            info.AddValue("RespSettings", this.mResponseData);
        }

        /// <summary>
        /// Changes the frame id
        /// </summary>
        /// <param name="frameId"></param>
        /// <param name="isNewEntry">whether there was a previous frame or this is new. this decides about initializing other params</param>
        public void ModifyFrameId(int frameId, bool isNewEntry)
        {
            if (this.mId != frameId)
            {
                this.mId = frameId;

                // if this is a new entry -> pro-active 
                if (isNewEntry)
                {
                    // Only a new entry is initialized proactively; an existing entry keeps its
                    // lengths and bytes when its ID changes.
                    ChannelData chanData = this.mHostIG.AppData.GetChannelData(this.mHostEntry.ChannelIndex);
                    if (chanData != null)
                    {
                        ILINFrame frameInfo = chanData.GetFrameInfo(this.mId);
                        if (frameInfo != null)
                        {
                            // InitializeFromDatabase already updates the header, sets the dirty
                            // flag and resolves, so the steps below are skipped.
                            this.InitializeFromDatabase(frameInfo, chanData.BaseProtocolVersion);
                            return;
                        }
                        else
                        {
                            // use same length as configured in RAW
                            this.mLengthExp = this.GetDefaultRawFrameLength(frameId);
                            // With no database frame, both lengths follow the ID-based default;
                            // e.g. ID 0x25 gives 4 bytes.
                            this.mLengthTrans = this.mLengthExp;

                            this.InitializeDefaults();
                        }
                    }
                }

                // since it's the same mechanism as at init. => does the job regardless whether it's a new entry or not
                this.mHeaderData.UpdateComponentsForFrameId(this.mId);

                this.mHostIG.SetDirtyFlag();

                this.ResolveSymbolically();
            }
        }

        public void ModifyFrameLengthToTransmit(int frameLength)
        {
            if (this.mLengthTrans != frameLength)
            {
                this.mLengthTrans = frameLength;
                // Signal values depend on the transmitted bytes, so they are re-resolved before
                // notifying.
                this.ResolveSymbolically();

                this.mHostIG.SetDirtyFlag();
            }
        }

        public void ModifyFrameLengthToExpect(int frameLength)
        {
            if (this.mLengthExp != frameLength)
            {
                this.mLengthExp = frameLength;

                this.mHostIG.SetDirtyFlag();
            }
        }

        public void UpdateFrameIdOnPIDChange()
        {
            HeaderComponent pidComponent = this.mHeaderData.GetHeaderComponent(HeaderComponentType.PIDByte);

            // The frame ID is derived from the PID byte currently in the header, so a stressed PID
            // can move the entry to a different frame.
            int pidFrameId = HeaderData.PID2FrameId(pidComponent.Value);

            // The host is not notified here; the caller is expected to handle the dirty flag for
            // the PID change.
            if (this.mId != pidFrameId)
            {
                this.mId = pidFrameId;

                this.ResolveSymbolically();
            }
        }

        /// <summary>
        /// Initializes this entry using the information of a Vector.COMdbLib.ILinFrame object.
        /// E.g. database has been chosen by user via symbol selection.
        /// </summary>
        /// <param name="frameSymbData"></param>
        /// <param name="protocolVersion"></param>
        public void InitializeFromDatabase(ILINFrame frameSymbData, LINBaseProtocolVersion protocolVersion)
        {
            if (frameSymbData == null)
            {
                // The argument given is used as the parameter name, not as the message.
                throw new System.ArgumentNullException("Cannot resolve symbolic frame");
            }
            this.mId = (int)frameSymbData.ID;
            // one of the two has to be enough, although in case of "transmit-option" the frame may differ from the database
            this.mLengthExp = (int)frameSymbData.Size;
            this.mLengthTrans = this.mLengthExp;

            this.mHeaderData.UpdateComponentsForFrameId(mId);

            // initialize raw values with initial signal values
            if ((frameSymbData.MappedSignals.Count > 0) && (!frameSymbData.IsDiagnostic))    // for diag messages a pre-defined response will be used
            {
                // The buffer is always 8 bytes whatever the frame size; bytes beyond the frame
                // length stay 0xFF.
                byte[] dataField = new byte[8];
                FillInitialDatafield(frameSymbData, dataField, protocolVersion);
                this.mRawData.SetDatabytes(new List<byte>(dataField));
            }

            this.mHostIG.SetDirtyFlag();

            this.ResolveSymbolically();
        }

        public void InitializeDefaults()
        {
            byte[] dataField = new byte[8] { 255, 255, 255, 255, 255, 255, 255, 255 };
            this.mRawData.SetDatabytes(new List<byte>(dataField));
        }

        /// <summary>
        /// Fills the data field with the initial signal values of the frame
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="dataField"></param>
        /// <param name="protocolVersion"></param>
        private static void FillInitialDatafield(ILINFrame frame, byte[] dataField, LINBaseProtocolVersion protocolVersion)
        {
            if ((frame == null) || (dataField == null))
                return;

            // Unused bytes default to 0xFF, the recessive value on the bus.
            for (int i = 0; i < dataField.Length; i++)
            {
                dataField[i] = 0xff;
            }

            // IDs 60 and 61 (0x3C/0x3D) are the diagnostic frames; they get no signal initial
            // values and stay all 0xFF.
            if ((frame.ID == 60) || (frame.ID == 61))
            {
                for (int i = 0; i < dataField.Length; i++)
                {
                    dataField[i] = 0xff;
                }
            }
            else
            {
                foreach (IMappedSignal lSignal in frame.MappedSignals)
                {
                    DBLibUtils.LinSetSignalInitialValue(dataField, lSignal, protocolVersion);
                }
            }
        }

        private void ResetSymbolicData()
        {
            this.mNameInDb = "";
            this.mName = "";
            this.mDbName = "";
            this.mSignals.Clear();
        }

        public bool IsDiagnostic()
        {
            return ((this.mId == 60) || (this.mId == 61));
        }

        /// <summary>
        /// 0x3F = 63 is the highest 6-bit LIN frame ID.
        /// </summary>
        public static readonly int kMaxFrameId = 0x3f;
        public enum FrameType
        {
            Unconditional = 0,
            EventTriggered = 1,
            Sporadic = 2,
            Unknown = 3
        }
        public static readonly int kMinFrameLengthTrans = 0;
        /// <summary>
        /// Transmit length may go up to 10 bytes, more than the 8 a frame carries, to allow
        /// stressing with overlong responses.
        /// </summary>
        public static readonly int kMaxFrameLengthTrans = 10;

        /// <summary>
        /// Obtain allowed frame Id value range
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public static void GetAllowedFrameIdValueRange(out int minValue, out int maxValue)
        {
            minValue = 0;
            maxValue = FrameData.kMaxFrameId;
        }

        /// <summary>
        /// Checks for in-range values and increments to the next allowed value otherwise
        /// </summary>
        /// <param name="frameId"></param>
        /// <returns></returns>
        public static int GetNextAllowedFrameId(int frameId)
        {
            int minFrameId, maxFrameId;
            FrameData.GetAllowedFrameIdValueRange(out minFrameId, out maxFrameId);
            // Out-of-range IDs are clamped to the nearest limit rather than rejected; e.g. 70
            // becomes 63 and -3 becomes 0.
            if (frameId < minFrameId)
            {
                return minFrameId;
            }
            if (frameId > maxFrameId)
            {
                return maxFrameId;
            }
            
            return frameId;
        }

        /// <summary>
        /// Obtain decimal/hex number from the given input text and check it
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public int GetFrameIdFromText(string text)
        {
            int userFrameId;
            userFrameId = this.mHostIG.AppData.GetHexDecNumberFromText(text);

            // A negative result means the text could not be parsed, so the current ID is kept.
            if (userFrameId >= 0)
            {
                return FrameData.GetNextAllowedFrameId(userFrameId);
            }

            return this.Id;
        }

        public void ResolveSymbolically()
        {
            // Names and signals are cleared first so a frame ID unknown to the database leaves no
            // stale symbolic data.
            this.ResetSymbolicData();

            ChannelData chanData = this.mHostIG.AppData.GetChannelData(this.mHostEntry.ChannelIndex);
            if (chanData != null)
            {
                ILINFrame frameInfo = chanData.GetFrameInfo(this.mId);
                if (frameInfo != null)
                {
                    this.mNameInDb = frameInfo.Name;
                    this.mName = frameInfo.Name;
                    this.mDbName = chanData.DatabaseName;

                    // The database size overrides the expected length; the transmit length is left
                    // alone so a length stress survives re-resolving.
                    this.mLengthExp = (int)frameInfo.Size;

                    foreach (IMappedSignal signalData in frameInfo.MappedSignals)
                    {
                        SignalData entry = new SignalData();
                        entry.SetHostReferences(this.mHostIG, this.mHostEntry);
                        entry.InitializeFromDb(signalData);
                        this.mSignals.Add(entry);
                    }

                    // update signal values
                    this.UpdateSignalValuesFromRawDataBytes(frameInfo);
                }
            }

            if (this.IsDiagnostic())
            {
                // Runs after the symbolic data is filled, because the fallback copies mNameInDb.
                this.ResolveDiagnoticName();
            }

            this.mHeaderData.ResolveAutomaticSettings();
            this.mRawData.ResolveAutomaticSettings();
            this.mResponseData.ResolveAutomaticSettings();
        }

        /// <summary>
        /// Tries to replace default diag name (e.g. AssignFrameID) with well known reconfiguration command (e.g. conditionalChangeNAD)
        /// </summary>
        public void ResolveDiagnoticName()
        {
            ReconfCommandType recType = DiagAuxData.GetReconfCommandType(this.mHostEntry);

            // only overwrite name if a reconfiguration command was found
            if (recType != ReconfCommandType.UnknownCommand)
            {
                this.mName = DiagAuxData.ReconfCommandType2String(recType);
            }
            else
            {
                this.mName = this.mNameInDb;
            }
        }

        /// <summary>
        /// Retrieves the frame type from the database
        /// </summary>
        /// <returns></returns>
        public FrameType GetFrameType()
        {
            if ((this.mHostIG != null) && (this.mHostIG.AppData != null) && (this.mHostEntry != null))
            {
                ChannelData chanData = this.mHostIG.AppData.GetChannelData(this.mHostEntry.ChannelIndex);
                if (chanData != null)
                {
                    if (this.mHostEntry.Frame != null)
                    {
                        // The frame is looked up by both ID and expected length, so a length that
                        // differs from the database may give Unknown.
                        ILINFrame frameInfo = chanData.GetFrameInfo(this.mHostEntry.Frame.Id, this.mHostEntry.Frame.LengthExp);
                        if (frameInfo != null)
                        {
                            return this.LINFrame2FrameType(frameInfo);
                        }
                    }
                }
            }
            return FrameType.Unknown;
        }

        /// <summary>
        /// Updates the raw values of the signals from the raw data bytes
        /// </summary>
        /// <param name="linFrame"></param>
        public void UpdateSignalValuesFromRawDataBytes(ILINFrame linFrame)
        {
            if (linFrame != null)
            {
                LINDatafieldContainer lDfContainer = new LINDatafieldContainer(this.mRawData.DataBytes);
                DBUtil.FillSignalValuesFromDatafield(linFrame, lDfContainer);
                for (int i = 0; i < this.mSignals.Count; i++)
                {
                    SignalData signData = this.mSignals[i];
                    // Runs over mSignals.Count, assuming the container holds at least as many
                    // names as there are signals.
                    for (int k = 0; k < this.mSignals.Count; k++)
                    {
                        if (signData.Name == lDfContainer.SignalNames[k])
                        {
                            signData.RawValue = lDfContainer.RawValues[k];
                            break;
                        }
                    }
                }
            }
        }

        public bool IsTransmissionLengthStressed()
        {
            // A length mismatch only counts as a stress when a response is actually sent.
            return (this.mHostEntry.IsResponseToTransmit) && !(this.mLengthTrans == mLengthExp);
        }

        /// <summary>
        /// Retrieves the frame length defined by the given frame id; 
        /// LIN standard references only to the frameId (see 2.5.1. Frame transfer in the LIN 2.2A specification)
        /// </summary>
        private int GetDefaultRawFrameLength(int frameId)
        {
            // Bits 4-5 of the ID give the length code: IDs 0-31 give 2 bytes, 32-47 give 4, and
            // 48-63 give 8.
            uint lengthCode = (uint)(frameId >> 4) & 0x03;
            switch (lengthCode)
            {
                case 0:
                    return 2;
                case 1:
                    return 2;
                case 2:
                    return 4;
                case 3:
                    return 8;
                default:
                    return 8;
            }
        }

        /// <summary>
        /// Checks whether the header has been stressed
        /// </summary>
        /// <returns></returns>
        public bool IsHeaderStressed()
        {
            return (this.mHeaderData.IsStressed());
        }

        /// <summary>
        /// Checks whether the response has been stressed
        /// </summary>
        /// <returns></returns>
        public bool IsResponseStressed(bool considerLengthTrans)
        {
            // The caller can exclude the length mismatch, e.g. to check only the byte and response
            // settings.
            if (considerLengthTrans)
            {
                // whether transmission length differs from expected response
                if (this.IsTransmissionLengthStressed())
                    return true;
            }

            // whether some of the stress settings are set
            if (this.mRawData.IsStressed())
            {
                return true;
            }

            // whether response stress is set
            if (this.mResponseData.IsStressed())
            {
                return true;
            }

            return false;
        }
    }
}
