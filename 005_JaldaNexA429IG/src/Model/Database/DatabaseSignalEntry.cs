namespace JaldaNex.A429.IG.Model.Database
{
    using Model.SignalModel;
    using System;
    using System.Collections.Generic;
    using Util;
    using Vector.COMdbLib;

    /// <summary>
    /// A database signal entry.
    /// </summary>
    internal class DatabaseSignalEntry : IEquatable<DatabaseSignalEntry>
    {
        #region fields

        private IMappedSignal mCOMdbLibEntry = null;

        private uint mUniqueKey;

        private uint mUniqueKeyOfMultiplexor;

        private DatabaseSignalID mDatabaseSignalID;
        #endregion

        #region methods

        #region private methods

        /// <summary>
        /// Mirrors a bit position inside its byte, so bit 0 becomes 7 and bit 7 becomes 0. For
        /// example, start bit 10 is bit 2 of byte 1: byte=1, maxBit=7, diff=3, and the result is
        /// 16-3=13, which is bit 5 of byte 1.
        /// </summary>
        private static int GetInverseStartBit(uint startBitToInverse)
        {
            int tmpInversedStartBit = 0;

            // there are 8 bits per byte
            int byteToInverse = (int)startBitToInverse / 8;

            // For byte 0 this is -1, so the formula also works for the first byte: start 0 gives
            // diff 1 and result 8-1=7.
            int maxBitInByteToInverse = byteToInverse * 8 - 1;

            int bitDifferenceFromStartToMasBit = (int)startBitToInverse - maxBitInByteToInverse;

            tmpInversedStartBit = (byteToInverse + 1) * 8 - bitDifferenceFromStartToMasBit;

            return tmpInversedStartBit;
        }

        /// <summary>
        /// Number of payload bytes needed to hold the signal, rounded up. It is 0 when the bit
        /// count is 0.
        /// </summary>
        private static int GetRequiredPayloadLengthInBytes(IMappedSignal comDbLibEntry)
        {
            int reqPayloadLengthInBytes = 0;
            if (comDbLibEntry.Signal.Bitcount > 0)
            {
                int endBit = 0;
                if (((IField)comDbLibEntry).IsMotorola)
                {
                    // Motorola positions are mirrored first, so the end bit is counted in the same
                    // ascending order as Intel positions.
                    endBit = GetInverseStartBit(((IField)comDbLibEntry).Startbit);
                }
                else
                {
                    endBit = (int)((IField)comDbLibEntry).Startbit;
                }

                // The sum is cast to long before dividing, so adding the bit count cannot overflow
                // int. For example, an Intel signal at bit 12 with 8 bits needs 20/8.0=2.5, which
                // rounds up to 3 bytes.
                reqPayloadLengthInBytes = (int)Math.Ceiling(((long)(endBit + comDbLibEntry.Signal.Bitcount)) / 8.0);
            }
            return reqPayloadLengthInBytes;
        }
        #endregion

        #endregion

        #region constructors

        /// <summary>
        /// The database entry is kept, because the value accessor and the multiplexor checks query
        /// it later.
        /// </summary>
        internal DatabaseSignalEntry(IMappedSignal comDbLibEntry, DatabaseFrameID dataBaseFrameID)
        {
            mCOMdbLibEntry = comDbLibEntry;
            GetDatabaseInformation(mCOMdbLibEntry, dataBaseFrameID);
        }

        #endregion

        #region initialization

        private void GetDatabaseInformation(IMappedSignal comDbLibEntry, DatabaseFrameID dataBaseFrameID)
        {
            // For Motorola signals, the start bit is mirrored, shifted by length-1 and mirrored
            // back. For example, start 7 with 8 bits gives 7→0, then 0+7=7, then 7→0, so the
            // stored start is 0.
            if (((IField)comDbLibEntry).IsMotorola)
            {
                StartBit = comDbLibEntry.Signal.Bitcount - 1 + (uint)GetInverseStartBit(((IField)comDbLibEntry).Startbit);
                StartBit = (uint)GetInverseStartBit(StartBit);
            }
            else
            {
                StartBit = ((IField)comDbLibEntry).Startbit;
            }

            // The signal's own cycle time takes precedence. The frame cycle time is only used when
            // the signal has none, and the value stays null if neither exists.
            CycleTime = DatabaseAttributeAccess.GetDBAttributeByName(comDbLibEntry.Signal.Attributes, "GenSigCycleTime");

            if (!CycleTime.HasValue)
            {
                CycleTime = DatabaseAttributeAccess.GetDBAttributeByName(comDbLibEntry.FrameOrPDU.Attributes, "GenMsgCycleTime");
            }

            DatabaseMaximum = comDbLibEntry.Signal.Max;

            DatabaseMinimum = comDbLibEntry.Signal.Min;

            double maxPhysicalValue = SignalValueAccessorBase.GetMaxPhysicalValueAsDouble(comDbLibEntry);
            double minPhysicalValue = SignalValueAccessorBase.GetMinPhysicalValueAsDouble(comDbLibEntry);
            MaximumAllowedPhysicalValue = Math.Max(maxPhysicalValue, minPhysicalValue);
            MinimumAllowedPhysicalValue = Math.Min(maxPhysicalValue, minPhysicalValue);

            ValueType = comDbLibEntry.Signal.ValueType;

            LengthInBits = comDbLibEntry.Signal.Bitcount;

            // Database and node names come from the frame ID. Frame, signal and network names come
            // from the database entry itself.
            mDatabaseSignalID = new DatabaseSignalID(dataBaseFrameID.DatabaseName, dataBaseFrameID.NodeName, comDbLibEntry.FrameOrPDU.Name, comDbLibEntry.Signal.Name, ((Vector.COMdbLib.IDBNetwork)comDbLibEntry.Signal.DBNetwork).Name);

            Comment = comDbLibEntry.Signal.Comment;

            PhysicalValueUnit = comDbLibEntry.Signal.GetHeuristicalUnit();

            PhysicalValueFormulaFactor = comDbLibEntry.Signal.GetHeuristicalFactor();

            PhysicalValueFormulaOffset = comDbLibEntry.Signal.GetHeuristicalOffset();

            RequiredPayloadLengthInBytes = (uint)GetRequiredPayloadLengthInBytes(comDbLibEntry);

            mUniqueKey = mCOMdbLibEntry.UniqueKey;

            HasValueTable = mCOMdbLibEntry.Signal.HasTextualEncodings;

            // create all multiplexor relations here
            IsMultiplexor = mCOMdbLibEntry.IsMultiplexor;
            IsMultiplexed = mCOMdbLibEntry.IsMultiplexed;
            // Stays 0 when there is no multiplexor. IsMultiplexedBy checks IsMultiplexed first, so
            // this default is not compared on its own.
            if (mCOMdbLibEntry.Multiplexor != null)
            {
                mUniqueKeyOfMultiplexor = mCOMdbLibEntry.Multiplexor.UniqueKey;
            }

            // ValueTable stays null when the signal has no textual encodings, so callers must
            // check HasValueTable first.
            if (HasValueTable)
            {
                ValueTable = new List<SignalValueTableEntry>();

                foreach (ITextualEncoding textualEncoding in mCOMdbLibEntry.Signal.TextualEncodingAccess.TextualEncodings.GetTextualEncodingsSortedByIndex(true))
                {
                    // Entries are added in index order, and each keeps only its text and its upper
                    // bound.
                    ValueTable.Add(new SignalValueTableEntry(textualEncoding.Text, textualEncoding.UpperBound));
                }
            }

            // Set last, so the entry only counts as valid once every field above has been filled.
            IsValid = true;
        }

        #endregion
       
        /// <summary>
        /// Returns null once the entry has been invalidated, because the database entry it needs
        /// has been released.
        /// </summary>
        internal SignalValueAccessorBase CreateSignalValueAccessor()
        {
            if (IsValid)
            {
                return SignalValueAccessorBase.CreateSignalAccessor(mCOMdbLibEntry);
            }
            return null;
        }

        internal double PhysicalValueFormulaFactor { get; set; }

        internal double PhysicalValueFormulaOffset { get; set; }

        /// <summary>
        /// Gets or sets the maximum of the database entry as reported by the database
        /// </summary>
        internal double DatabaseMaximum { get; set; }

        /// <summary>
        /// Gets or sets the minimum of the database entry as reported by the database
        /// </summary>
        internal double DatabaseMinimum { get; set; }

        /// <summary>
        /// Gets or sets the maximum of the database entry as reported by the database or the maximum effectively allowed
        /// if the signal
        /// is part of a composite signal
        /// </summary>
        internal double MaximumAllowedPhysicalValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum of the database entry as reported by the database or the minimum effectively allowed
        /// if the signal
        /// is part of a composite signal
        /// </summary>
        internal double MinimumAllowedPhysicalValue { get; set; }

        /// <summary>
        /// Gets or sets the cycle time of the database signal or the frame the signal is a part of (in this order).
        /// If no cycle time is there null is used.
        /// </summary>
        internal double? CycleTime { get; set; }

        /// <summary>
        /// Makes this entry permanently unusable and notifies subscribers. There is no way to make
        /// it valid again.
        /// </summary>
        internal void Invalidate()
        {
            OnDataBaseSignalEntryInvalidated();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this signal entry in multiplexor or not
        /// </summary>
        internal bool IsMultiplexor
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this signal entry in multiplexed or not. 
        /// This does not mean that the signal is enabled in the current multiplexed mode.
        /// </summary>
        internal bool IsMultiplexed
        {
            get;
            private set;
        }

        internal bool IsMultiplexedBy(DatabaseSignalEntry comDbLibEntry)
        {
            // Multiplexors are matched by database unique key, not by name.
            return IsMultiplexed && comDbLibEntry.mUniqueKey == mUniqueKeyOfMultiplexor;
        }

        /// <summary>
        /// Checks whether the value of this signal-entry is the multiplexor valid for the frame-payload.
        /// If this signal-entry is not a multiplexor (flag-signal) or 
        /// the Signal is invalid (IsValid = false), false is returned.
        /// </summary>
        /// <param name="payload">
        /// The Payload.
        /// </param>
        /// <returns>
        /// True if the value of this signal-entry is the multiplexor valid for the frame-payload,
        /// false if not.
        /// </returns>
        internal bool HasValidMultiplexorValue(byte[] payload)
        {
            // IsValid is checked before the database entry is used, because invalidation sets that
            // entry to null.
            return IsMultiplexor && IsValid && mCOMdbLibEntry.IsValidMultiplexorSignal(payload, (uint)payload.Length);
        }

        /// <summary>
        /// Determines if this signal is active for a certain multiplexor value
        /// </summary>
        /// <param name="value">the value to check</param>
        /// <returns>true if the signal is active for the value, false otherwise</returns>
        internal bool IsActiveForMultiplexorValue(uint value)
        {
            // The IsValid check comes before the call, for the same reason: after invalidation the
            // entry is null.
            return IsMultiplexed && IsValid && mCOMdbLibEntry.IsMultiplexedByValue(value);
        }
       
        #region properties

        internal bool HasValueTable
        {
            get;
            private set;
        }

        internal List<SignalValueTableEntry> ValueTable
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the signal entry is valid (not affected by a remote database change) or not.
        /// </summary>
        internal bool IsValid { get; private set; }

        /// <summary>
        /// Gets or sets the required payload length in bytes.
        /// </summary>
        internal uint RequiredPayloadLengthInBytes { get; private set; }

        /// <summary>
        /// Gets or sets the signalEntry startBit.
        /// </summary>
        internal uint StartBit { get; private set;  }

        /// <summary>
        /// Gets or sets the SignalEntry LengthInBits.
        /// </summary>
        internal uint LengthInBits { get; private set; }

        internal string Name
        {
            get
            {
                return mDatabaseSignalID.SignalName;
            }
        }

        /// <summary>
        /// Gets or sets the SignalEntry comment.
        /// </summary>
        internal string Comment { get; private set; }

        internal string PhysicalValueUnit { get; private set; }

        internal RuntimeValueType ValueType { get; private set; }

        #endregion

        #region events

        /// <summary>
        /// Occurs when [data base signal entry invalidated].
        /// </summary>
        internal event EventHandler DataBaseSignalEntryInvalidated;

        #endregion

        #region event handling


        /// <summary>
        /// Called when [data base signal entry invalidated].
        /// </summary>
        private void OnDataBaseSignalEntryInvalidated()
        {
            // The state is cleared before the event is raised, so handlers already see the entry
            // as invalid.
            IsValid = false;
            mCOMdbLibEntry = null;

            if (DataBaseSignalEntryInvalidated != null)
            {
                DataBaseSignalEntryInvalidated(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Implementation of IEquatable<DatabaseSignalEntry>

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(DatabaseSignalEntry other)
        {
            // Equality depends only on the signal ID, so two entries built from the same database
            // signal are equal.
            return mDatabaseSignalID.Equals(other.mDatabaseSignalID);

        }

        #endregion

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            DatabaseSignalEntry other = obj as DatabaseSignalEntry;
            return other != null && Equals(other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Consistent with Equals, because both rely on the signal ID.
            return mDatabaseSignalID.GetHashCode();
        }
    }
}
