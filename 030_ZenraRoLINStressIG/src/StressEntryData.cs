using System;
using System.Collections.Generic;
using Vector.COMdbLib;

namespace ZenraRo.LIN.StressIG
{
    using System.Xml.Serialization;

    using JaldaNex;
    using JaldaNex.Serialization;

    ///<summary>
    ///Represents LIN entry of Stress IG.
    ///</summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class StressEntryData : System.Runtime.Serialization.ISerializable, IStressEntryBaseData
    {
        #region public attributes
        /// <summary>
        /// Contains reference to a master IG.
        /// </summary>
        StressIGData mHostIG;
        /// <summary>
        /// Contains reference to a host entry.
        /// </summary>
        StressEntryData mHostEntry;
        /// <summary>
        /// Null for an entry built fresh or cloned; only SetHostReferences can give it a value.
        /// </summary>
        public StressEntryData HostEntry
        {
            get { return mHostEntry; }
        }
        public StressIGData HostIG
        {
            get { return mHostIG; }
        }
        /// <summary>
        /// The frame data is re-pointed too, so it always reports this entry as its host, whatever
        /// hostEntry is passed.
        /// </summary>
        public void SetHostReferences(StressIGData hostIG, StressEntryData hostEntry)
        {
            mHostEntry = hostEntry;
            mHostIG = hostIG;
            mFrameData.SetHostReferences(hostIG, this);
        }
        /// <summary>
        /// Contains entry's stress settings for header.
        /// </summary>
        FrameData mFrameData;
        public FrameData Frame
        {
            get { return mFrameData; }
        }
        /// <summary>
        /// If true header will be sent on master's request.
        /// </summary>
        private bool mIsHeaderToTransmit = true;
        /// <summary>
        /// Marks the host IG dirty only on a real change. mHostIG must be set first, or this
        /// throws.
        /// </summary>
        public bool IsHeaderToTransmit
        {
            get { return mIsHeaderToTransmit; }
            set
            {
                if (mIsHeaderToTransmit != value)
                {
                    mIsHeaderToTransmit = value;
                    mHostIG.SetDirtyFlag();
                }
            }
        }
        /// <summary>
        /// If true Response will be set for slave task and transmitted on master's request.
        /// </summary>
        private bool mIsResponseToTransmit = true;
        /// <summary>
        /// Same rule as IsHeaderToTransmit: the dirty flag is raised only on a change, and a host
        /// IG is required.
        /// </summary>
        public bool IsResponseToTransmit
        {
            get { return mIsResponseToTransmit; }
            set
            {
                if (mIsResponseToTransmit != value)
                {
                    mIsResponseToTransmit = value;
                    mHostIG.SetDirtyFlag();
                }
            }
        }
        /// <summary>
        /// Contains index of application channel where the frame is to be transmitted.
        /// </summary>
        private int mChannelIndex = 1;
        /// <summary>
        /// Read-only here. Change it through ModifyChannelIndex, so the frame is resolved again and
        /// the IG marked dirty.
        /// </summary>
        public int ChannelIndex
        {
            get { return mChannelIndex; }
        }
        #endregion // public attributes

        //--------------------------------------------------------------------------

        #region constructors
        ///<summary>
        ///Initialize new instance of StressEntryData.
        ///</summary>
        public StressEntryData(StressIGData hostIG)
        {
            mHostIG = hostIG;
            mHostEntry = null;
            mFrameData = new FrameData();
            mFrameData.SetHostReferences(hostIG, this);
        }

        ///<summary>
        /// Initialize new instance of StressEntryData by cloning the specified one.
        ///</summary>
        ///<param name="orgEntryData">Original entry data instance.</param>
        public StressEntryData(StressEntryData orgEntryData)
        {
            // The clone shares the host IG but gets no host entry of its own, and its frame data
            // is a separate copy.
            mHostIG = orgEntryData.HostIG;
            mHostEntry = null;
            mFrameData = new FrameData(orgEntryData.Frame);
            mIsHeaderToTransmit = orgEntryData.IsHeaderToTransmit;
            mIsResponseToTransmit = orgEntryData.IsResponseToTransmit;
            mChannelIndex = orgEntryData.ChannelIndex;
            // Host references go in before ResolveSymbolically, since resolving can depend on this
            // entry and the IG.
            mFrameData.SetHostReferences(mHostIG, this);
            // Re-resolves the copied frame against this entry's channel index, which was copied
            // above.
            mFrameData.ResolveSymbolically();
        }

        ///<summary>
        /// Initialize a new instance of StressentryData class with serialized data.
        ///</summary>
        ///<param name="info">The serialization info.</param>
        ///<param name="context">The streaming context.</param>
        public StressEntryData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                // Streams older than 1.0.0 keep the field defaults and get an empty FrameData.
                SerializationVersion ver = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
                if (ver.IsGreaterOrEqualTo(1, 0, 0))    // entries serialized
                {
                    mFrameData = (FrameData)info.GetValue("mFrameData", typeof(FrameData));
                    mIsHeaderToTransmit = info.GetBoolean("mIsHeaderToTransmit");
                    mIsResponseToTransmit = info.GetBoolean("mIsResponseToTransmit");
                    mChannelIndex = info.GetInt32("mChannelIndex");
                }
                else                                // entries not serialized
                {
                    mFrameData = new FrameData();
                }
                // mHostIG is still null at this point, so the owner has to call SetHostReferences
                // after loading.
                mFrameData.SetHostReferences(mHostIG, this);
            }
            catch (Exception ex)
            {
                // Failures are shown to the user rather than thrown. The entry may then be only
                // partly loaded, and mFrameData may be null.
                System.Windows.Forms.MessageBox.Show("Exception: " + ex.ToString());
            }
        }
        #endregion // constructors

        //--------------------------------------------------------------------------

        #region methods
        ///<summary>
        ///Writes entry parameters to serialization info instance.
        ///</summary>
        ///<param name="info">Serialization info instance.</param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("mFrameData", mFrameData);
            info.AddValue("mIsHeaderToTransmit", mIsHeaderToTransmit);
            info.AddValue("mIsResponseToTransmit", mIsResponseToTransmit);

            // The streaming context must carry a SerializationVersion, or this cast fails.
            SerializationVersion appVersion = (SerializationVersion)context.Context;
            int channelIndexToWrite = mChannelIndex;
            // Older formats hold 32 channels at most, so higher indices are clamped. For example,
            // index 40 is written as 32 when saving for 4.8.
            if (!appVersion.IsGreaterOrEqualTo(SerializationVersion.MakeVersion(4, 9, 0))) // versions older than 4.9 support just 32 channels
                channelIndexToWrite = Math.Min(32, channelIndexToWrite);
            info.AddValue("mChannelIndex", channelIndexToWrite);
        }

        ///<summary>
        ///Changes channel index for which stressed settings are prepared.
        ///</summary>
        ///<param name="channelIndex">New channel index value.</param>
        public void ModifyChannelIndex(int channelIndex)
        {
            // Setting the same index does nothing: no re-resolve and no dirty flag.
            if (mChannelIndex != channelIndex)
            {
                mChannelIndex = channelIndex;
                mFrameData.ResolveSymbolically();
                mHostIG.SetDirtyFlag();
            }
        }

        ///<summary>
        /// Initializes the current entry data instance with data read from the database.
        ///</summary>
        ///<param name="DbName">Name of the database which holds the frame.</param>
        ///<param name="FrameName">Name of the symbolic frame.</param>
        public void InitializeForSymbolicSelection(string DbName, string FrameName)
        {
            // Throws when no channel carries the named database. In that case the entry is left
            // unchanged.
            ChannelData chData = mHostIG.AppData.GetChannelByDatabaseName(DbName);
            if (chData == null)
                throw new ApplicationException("Channel cannot be resolved for selected symbolic frame");

            // The channel comes from the database, so the stored index changes without a
            // re-resolve or a dirty flag.
            mChannelIndex = chData.Index;
            this.mFrameData.InitializeFromDatabase(chData.GetFrameInfo(FrameName), chData.BaseProtocolVersion);
        }

        /// <summary>
        /// Looks the id up on the first channel only. If there are no channels, the entry is left
        /// untouched.
        /// </summary>
        public void InitializeDefaults(int frameId)
        {
            ChannelData chData = (mHostIG.AppData.Channels.Count > 0) ? mHostIG.AppData.Channels[0]
                                                                      : null;
            if (chData == null)
                return;

            // An id that is unknown on that channel falls back to plain frame defaults.
            ILINFrame frameInfo = chData.GetFrameInfo(frameId);
            if (frameInfo != null)
                mFrameData.InitializeFromDatabase(frameInfo, chData.BaseProtocolVersion);
            else
                mFrameData.InitializeDefaults();
        }

        ///<summary>
        ///Gets ChannelData instance for currently set channel index.
        ///</summary>
        ///<returns>ChannelData instance for currently set channel or null if there is no any for currently set index.</returns>
        public ChannelData GetChannelData()
        {
            // Returns null when there is no host IG, or when no channel matches the index.
            if (mHostIG != null)
                return mHostIG.AppData.GetChannelData(mChannelIndex);
            return null;
        }

        ///<summary>
        ///Indicates whether the action defined for the current frame in the list is enabled.
        ///</summary>
        ///<param name="tooltipText">Returns descriptive tool tip for the action.</param>
        ///<returns>True if the action is enabled; False for disabled one.</returns>
        public bool IsActionEnabled(out string tooltipText)
        {
            // The tooltip always gets a value before returning, as the out parameter requires.
            if (mHostIG == null)
            {
                tooltipText = "Cannot perform the action due to internal error!";
                return false;
            }

            tooltipText = "";
            EntryAction action = GetCurrentAction();
            switch (action)
            {
                case EntryAction.SendFrame:
                case EntryAction.SendFrameError:
                case EntryAction.SendHeader:
                case EntryAction.SendHeaderError:
                case EntryAction.SetResponse:
                case EntryAction.SetResponseError:
                case EntryAction.ResetResponse:
                    // The checks run in a fixed order, and the first one that fails supplies the
                    // tooltip. Simulated mode is reported ahead of any channel problem.
                    if (mHostIG.AppData.IsMeasurementRunning
                        && !mHostIG.AppData.AppObject.Options.IsRealMode)
                    {
                        tooltipText = Strings.STR_ACT_TOOLTIP_SIMULATED_MODE;
                        return false;
                    }
                    if (mHostIG.AppData.IsMeasurementRunning
                        && !mHostIG.ModuleActive)
                    {
                        tooltipText = Strings.STR_ACT_TOOLTIP_MODULE_INACTIVE;
                        return false;
                    }
                    ChannelData chData = mHostIG.AppData.GetChannelData(mChannelIndex);
                    if (chData == null)
                    {
                        tooltipText = Strings.STR_ACT_TOOLTIP_INVALID_CHANNEL;
                        return false;
                    }
                    if (!chData.Enabled)
                    {
                        tooltipText = Strings.STR_ACT_TOOLTIP_DEACTIVATED_CHANNEL;
                        return false;
                    }
                    // Only the header-sending actions need master mode, and only while a
                    // measurement is running.
                    if (CurrentActionRequiresMasterMode()
                        && mHostIG.AppData.IsMeasurementRunning
                        && !chData.IsMasterModeActivated)
                    {
                        tooltipText = Strings.STR_ACT_TOOLTIP_DEACTIVATED_MASTERMODE_1;
                        return false;
                    }
                    // With no measurement running, every check can pass and still leave the action
                    // disabled, with an empty tooltip.
                    return mHostIG.AppData.IsMeasurementRunning;

                case EntryAction.InvalidAction:
                    return false;
                default:
                    return false;
            }
        }


        ///<summary>
        ///Gets the action which is to be performed for the frame stored in current list entry.
        ///</summary>
        ///<returns>Action to be performed.</returns>
        public EntryAction GetCurrentAction()
        {
            if (mHostIG == null)
                return EntryAction.InvalidAction;

            // With both parts enabled, stress in either the header or the response makes the whole
            // frame an error send.
            if (mIsHeaderToTransmit
                && mIsResponseToTransmit)
            {
                if (!mFrameData.IsHeaderStressed()
                    && !mFrameData.IsResponseStressed(true))
                {
                    return EntryAction.SendFrame;
                }
                {
                    return EntryAction.SendFrameError;
                }
            }

            if (mIsHeaderToTransmit)
            {
                if (!mFrameData.IsHeaderStressed())
                {
                    return EntryAction.SendHeader;
                }
                else
                {
                    return EntryAction.SendHeaderError;
                }
            }
            // With neither header nor response to transmit, the entry falls through to
            // ResetResponse.
            if (mIsResponseToTransmit)
            {
                if (!mFrameData.IsResponseStressed(true))
                {
                    return EntryAction.SetResponse;
                }
                {
                    return EntryAction.SetResponseError;
                }
            }
            return EntryAction.ResetResponse;
        }


        ///<summary>
        ///Gets the action which is to be performed for the frame stored in current list entry as readable text.
        ///</summary>
        ///<returns>Action to be performed.</returns>
        public string GetCurrentActionAsText()
        {
            return Action2String(GetCurrentAction());
        }


        ///<summary>
        ///Converts enum type value into string value.
        ///</summary>
        ///<param name="action">Value to convert.</param>
        ///<returns>String representation of input value.</returns>
        static private string Action2String(EntryAction action)
        {
            {
                switch (action)
                {
                    // Unknown values share the text for an invalid action.
                    case EntryAction.InvalidAction:
                    default:
                        return Strings.STR_ACT_INVALID;
                    case EntryAction.SendHeader:
                        return Strings.STR_ACT_SEND_HEADER;
                    case EntryAction.SendHeaderError:
                        return Strings.STR_ACT_SEND_HEADER_ERR;
                    case EntryAction.SendFrame:
                        return Strings.STR_ACT_SEND_FRAME;
                    case EntryAction.SendFrameError:
                        return Strings.STR_ACT_SEND_FRAME_ERR;
                    case EntryAction.SetResponse:
                        return Strings.STR_ACT_SET_RESP;
                    case EntryAction.SetResponseError:
                        return Strings.STR_ACT_SET_RESP_ERR;
                    case EntryAction.ResetResponse:
                        return Strings.STR_ACT_RESET_RESP;
                }
            }
        }

        ///<summary>
        ///Indicates whether the action which is to be performed for the frame stored in current list entry requires LIN channel
        ///to be set as LIN master or not.
        ///</summary>
        ///<returns>True if action requires LIN channel to be set as LIN master; False otherwise.</returns>
        public bool CurrentActionRequiresMasterMode()
        {
            EntryAction action = GetCurrentAction();
            return EntryAction.SendHeader == action
                    || EntryAction.SendFrame == action
                    || EntryAction.SendHeaderError == action
                    || EntryAction.SendFrameError == action;
        }

        ///<summary>
        ///Performs real time action specified for current entry using real time API.
        ///</summary>
        public void PerformRTAction()
        {
            // Does nothing unless the application supports the LIN real-time API.
            JaldaNex.LIN.ILINApplication app = HostIG.AppData.AppObject as JaldaNex.LIN.ILINApplication;
            if (app == null)
                return;

            List<byte> bitStream = new List<byte>();
            EntryAction action = GetCurrentAction();
            switch (action)
            {
                default:
                    return;
                case EntryAction.SendHeader:
                case EntryAction.SendHeaderError:
                    RTSendHeader();
                    return;
                // The response is set before the header goes out, so the slave already has it when
                // the header arrives.
                case EntryAction.SendFrame:
                    RTUpdateResponse();
                    RTSendHeader();
                    return;
                case EntryAction.SendFrameError:
                    // A stressed header goes out as a single stream holding header and response
                    // together, so the timing between them is exact.
                    if (mFrameData.IsHeaderStressed())
                    {
                        uint hsLengthInBits = this.GetBitStreamForHeader(bitStream);
                        // Accounts for the PID stop bit, which GetBitStreamForHeader leaves out.
                        // The response then starts after it.
                        if (mFrameData.HeaderSettings.GetHeaderComponent(HeaderComponentType.PIDByte).IsToTransmit)
                            ++hsLengthInBits;

                        // The returned value is the bit position at the end of the response, which
                        // is also the total length.
                        hsLengthInBits = this.GetBitStreamForResponse(bitStream, (int)hsLengthInBits);

                        app.LinRtTransmitter.SendBitStream((ushort)mChannelIndex,
                                                            bitStream.AsReadOnly(),
                                                            hsLengthInBits,
                                                            0); // byteOffsetIndex
                    }
                    else
                    {
                        // If only the response is stressed, a normal header can be used with the
                        // stressed response stored beforehand.
                        RTUpdateResponse();
                        RTSendHeader();
                    }
                    return;

                case EntryAction.SetResponse:
                case EntryAction.SetResponseError:
                    RTUpdateResponse();
                    return;
                case EntryAction.ResetResponse:
                    // Casting to byte truncates the id to its low 8 bits.
                    app.LinRtTransmitter.ResetRespBitStream((ushort)mChannelIndex,
                                                            (byte)mFrameData.Id);
                    return;
            }
        }

        ///<summary>
        /// Sends entire header according to stored settings.
        ///</summary>
        private void RTSendHeader()
        {
            JaldaNex.LIN.ILINApplication app = HostIG.AppData.AppObject as JaldaNex.LIN.ILINApplication;
            if (app == null)
                return;

            List<byte> bitStream = new List<byte>();
            uint hsLengthInBits = GetBitStreamForHeader(bitStream);
            app.LinRtTransmitter.SendBitStream((ushort)mChannelIndex,
                                                bitStream.AsReadOnly(),
                                                hsLengthInBits,
                                                0); // byteOffsetIndex
        }

        ///<summary>
        /// Sends response for specified channel, frame and frame id according to stored settings.
        ///</summary>
        private void RTUpdateResponse()
        {
            JaldaNex.LIN.ILINApplication app = HostIG.AppData.AppObject as JaldaNex.LIN.ILINApplication;
            if (app == null)
                return;

            List<byte> bitStream = new List<byte>();
            // An unnamed frame, with no symbolic match, has its DLC set explicitly from LengthExp
            // before the response is stored.
            if (mFrameData.Name == "")
                app.LinRtTransmitter.ChangeDLC((ushort)mChannelIndex, (byte)mFrameData.Id, mFrameData.LengthExp);
            // The response stream starts at bit 0 because it is stored on its own, apart from any
            // header.
            uint hsLengthInBits = GetBitStreamForResponse(bitStream, 0);

            // The last argument asks for the response to be kept in the node; see the comment that
            // follows it.
            app.LinRtTransmitter.SetRespBitStream((ushort)mChannelIndex,
                                                    (byte)mFrameData.Id,
                                                    bitStream.AsReadOnly(),
                                                    hsLengthInBits,
                                                    0,
                                                    1); // addResponseNodeAction: LIN_ResponseInNode
        }

        ///<summary>
        /// Transforms headers settings into bit stream.
        ///</summary>
        ///<param name="bitStream">List of bytes which is to be set.</param>
        ///<returns>Length in bits of prepared bit stream.</returns>	
        private uint GetBitStreamForHeader(List<byte> bitStream)
        {
            // The idle line level is 1. Every bit starts as 1, and only the 0 bits are cleared
            // below.
            int currentBit = 0;
            uint hsLengthInBits = (uint)Math.Ceiling(mFrameData.HeaderSettings.GetLengthInBitTimes());
            // One all-ones byte is added per 8 bits, rounded up. For example, 34 bits give 5
            // bytes.
            for (int i = currentBit; i < (long)hsLengthInBits; i += 8)
                bitStream.Add((byte)255);

            HeaderComponent syncBreak = mFrameData.HeaderSettings.GetHeaderComponent(HeaderComponentType.SyncBreak);
            if (syncBreak.IsToTransmit)
            {
                int sbLength = syncBreak.Value;
                // Writes whole zero bytes while at least 8 bits remain, then single bits. Byte
                // writes assume the break starts on a byte boundary, which holds because it starts
                // at bit 0.
                while (sbLength > 0)
                {
                    if (sbLength >= 8)
                    {
                        bitStream[currentBit >> 3] = 0;
                        sbLength -= 8;
                        currentBit += 8;
                    }
                    else
                    {
                        bitStream[currentBit >> 3] &= (byte)~(1 << (currentBit & 7));
                        --sbLength;
                        ++currentBit;
                    }
                }
            }

            // The delimiter is recessive, so it is only skipped, and those bits stay 1.
            HeaderComponent syncDel = mFrameData.HeaderSettings.GetHeaderComponent(HeaderComponentType.SyncDel);
            if (syncDel.IsToTransmit)
                currentBit += syncDel.Value;

            // Sync, start bit
            HeaderComponent syncByte = mFrameData.HeaderSettings.GetHeaderComponent(HeaderComponentType.SyncByte);
            if (syncByte.IsToTransmit)
            {
                // Each UART byte is a 0 start bit, then 8 data bits with the least significant bit
                // first, then a 1 stop bit.
                bitStream[currentBit >> 3] &= (byte)~(1 << (currentBit & 7));
                ++currentBit;
                // Sync, data bits
                for (int bitIndex = 0; bitIndex < 8; ++bitIndex)
                {
                    if ((syncByte.Value & (1 << bitIndex)) == 0)
                        bitStream[currentBit >> 3] &= (byte)~(1 << (currentBit & 7));
                    ++currentBit;
                }
                // Sync, stop bit
                ++currentBit;
            }
            // Transfer delay
            HeaderComponent interbyte = mFrameData.HeaderSettings.GetHeaderComponent(HeaderComponentType.Interbyte);
            if (interbyte.IsToTransmit)
                currentBit += interbyte.Value;

            // The PID has no stop bit here, so the returned length ends at its last data bit.
            HeaderComponent pidByte = mFrameData.HeaderSettings.GetHeaderComponent(HeaderComponentType.PIDByte);
            if (pidByte.IsToTransmit)
            {
                // PID, start bit
                bitStream[currentBit >> 3] &= (byte)~(1 << (currentBit & 7));
                ++currentBit;
                // PID, data bits
                for (int bitIndex = 0; bitIndex < 8; ++bitIndex)
                {
                    if ((pidByte.Value & (1 << bitIndex)) == 0)
                        bitStream[currentBit >> 3] &= (byte)~(1 << (currentBit & 7));
                    ++currentBit;
                }
            }

            // The return value counts the bits written, which can be shorter than the buffer
            // filled with ones.
            return (uint)currentBit;
        }

        ///<summary>
        /// Transforms response settings into bit stream.
        ///</summary>
        ///<param name="bitStream">List of bytes which is to be set.</param>
        ///<param name="startPosition">Position in bits, where a response is to be written.</param>
        ///<returns>Current position, after writing a response.</returns>
        private uint GetBitStreamForResponse(List<byte> bitStream, int startPosition)
        {
            int currentBit = startPosition;
            // Adds bytes only past the existing content, so the stream can be shared with a header
            // that was written first.
            uint rsLengthInBits = (uint)Math.Ceiling(mFrameData.ResponseSettings.GetResponseLengthInBits());
            // The check is against bits already held. For example, with 5 bytes held, start 35 and
            // 50 response bits, the buffer grows until it covers 85 bits.
            for (int i = bitStream.Count * 8; i < (long)rsLengthInBits + startPosition; i += 8)
                bitStream.Add((byte)255);

            // Data Fields
            for (int j = 0; j < mFrameData.LengthTrans; ++j)
            {
                // Start bit
                currentBit += mFrameData.ResponseSettings.TimingValues[j];
                bitStream[currentBit >> 3] &= (byte)~(1 << (currentBit & 7));
                ++currentBit;
                for (int bitIndex = 0; bitIndex < 8; ++bitIndex)
                {
                    // Data bits
                    if ((mFrameData.RawSettings.DataBytes[j] & (1 << bitIndex)) == 0)
                        bitStream[currentBit >> 3] &= (byte)~(1 << (currentBit & 7));
                    ++currentBit;
                }
                // Stop bit
                ++currentBit;
            }
            // Checksum Byte
            currentBit += mFrameData.ResponseSettings.TimingValues[FrameData.kMaxFrameLengthTrans];
            // Start bit
            bitStream[currentBit >> 3] &= (byte)~(1 << (currentBit & 7));
            ++currentBit;
            for (int bit = 0; bit < 8; ++bit)
            {
                // Data bits
                if ((mFrameData.RawSettings.CSData.Value & (1 << bit)) == 0)
                    bitStream[currentBit >> 3] &= (byte)~(1 << (currentBit & 7));
                ++currentBit;
            }
            // Stop bit
            ++currentBit;

            // Returns an absolute bit position: startPosition plus the response bits written.
            return (uint)currentBit;
        }
        #endregion // methods

    }

}
