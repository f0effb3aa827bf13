namespace ZenraRo.LIN.StressIG
{
    using System;
    using Vector.COMdbLib;

    /// <summary>
    /// Value of one database signal of a symbolic frame entry; not serialized, rebuilt from the database by
    /// FrameData.ResolveSymbolically.
    /// </summary>
    internal class SignalData : IStressEntryBaseData
    {
        private StressIGData mHostIG;
        private StressEntryData mHostEntry;

        /// <summary>
        /// The signal's mapping in the database frame; converts between raw and physical values.
        /// </summary>
        private IMappedSignal mMappedSignal;

        private string mName;
        private ulong mRawValue;

        public StressEntryData HostEntry { get { return mHostEntry; } }
        public StressIGData HostIG { get { return mHostIG; } }

        public void SetHostReferences(StressIGData hostIG, StressEntryData hostEntry)
        {
            mHostIG = hostIG;
            mHostEntry = hostEntry;
        }

        public SignalData()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public SignalData(SignalData orgData)
        {
            mHostIG = orgData.HostIG;
            mHostEntry = orgData.HostEntry;
            mMappedSignal = orgData.mMappedSignal;
            mName = orgData.Name;
            mRawValue = orgData.RawValue;
        }

        /// <summary>
        /// Takes name and layout from the database signal; the value comes from the frame's data bytes.
        /// </summary>
        public void InitializeFromDb(IMappedSignal mappedSignal)
        {
            mMappedSignal = mappedSignal;
            mName = mappedSignal.Signal.Name;
        }

        public string Name { get { return mName; } }

        /// <summary>
        /// Bit position of the signal in the frame.
        /// </summary>
        public int Offset { get { return mMappedSignal != null ? mMappedSignal.StartBit : 0; } }

        /// <summary>
        /// Length in bits.
        /// </summary>
        public int Length { get { return mMappedSignal != null ? mMappedSignal.Signal.BitCount : 0; } }

        public ulong RawValue
        {
            get { return mRawValue; }
            set { mRawValue = value; }
        }

        /// <summary>
        /// The physical value of the raw value; setting it stores the matching raw value.
        /// </summary>
        public double PhysicalValue
        {
            get
            {
                if (mMappedSignal == null)
                {
                    return mRawValue;
                }
                byte[] buffer = new byte[FrameData.kMaxFrameLengthTrans];
                long raw = 0;
                double phys = 0.0;
                mMappedSignal.SignalRuntimeValue.SetRawValueInt64(buffer, (Int64)mRawValue);
                mMappedSignal.SignalRuntimeValue.GetRawPhysValuesInt64(buffer, ref raw, ref phys);
                return phys;
            }
            set
            {
                mRawValue = (mMappedSignal == null) ? (ulong)value : (ulong)mMappedSignal.SignalRuntimeValue.PhysToRaw(value);
            }
        }
    }
}
