/*
 * Binds one database signal entry to a frame payload byte array. The signal's raw and physical
 * values are read and written in that array through an accessor that the entry creates. The signal
 * subscribes to the entry's invalidation event, and on invalidation the accessor is set to null.
 * Value operations require a valid entry and a long enough payload and otherwise throw
 * InvalidOperationException, while step sizes and the number format fall back to cached fields. A
 * cached last raw value keeps the shown value available and can be written back by
 * RecoverLastRawValue after IsActive reports that a multiplexed signal became active. Changes to
 * step sizes or generator settings raise PropertiesChanged.
 */
using System;
using System.Collections.Generic;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.Model.SignalModel
{
    /// <summary>
    /// The base class for all variants(!) of the ARINC 429 IG frame signals. In the first release
    /// the variants were different behavior of the multiplexed signals
    /// </summary>
    internal abstract class FrameSignalBase
    {
        /// <summary>
        /// Throws ArgumentNullException if either argument is null, then builds the accessor,
        /// caches both step sizes from it and seeds the last raw value from the payload.
        /// </summary>
        protected FrameSignalBase(DatabaseSignalEntry dbEntry, byte[] framePayload)
        {
            if (dbEntry == null || framePayload == null)
            {
                throw new ArgumentNullException();
            }

            this.mDBEntry = dbEntry;
            // The entry now holds a reference to this signal until Invalidate unsubscribes.
            this.mDBEntry.DataBaseSignalEntryInvalidated += OnInvalidateDBEntry;
            this.SignalValueAccessor = mDBEntry.CreateSignalValueAccessor();
            this.FramePayload = framePayload;
            // While the connection is valid this reads the accessor; otherwise it returns
            // mPhysicalStepSize, which is still null at this point.
            this.mPhysicalStepSize = this.GetPhysicalStepSizeAsString();
            this.mRawStepSize = this.GetRawStepSizeAsString();
            // If the payload reads as an empty string, SetLastRawValue falls back to the database
            // default value.
            this.SetLastRawValue(this.SignalValueAccessor.GetRawValueAsString(framePayload));
        }

        /// <summary>
        /// The copy shares the original's database entry but gets its own accessor. It then pushes
        /// the original's step sizes into that accessor, deep-copies the generator and takes over
        /// the cached last raw value.
        /// </summary>
        protected FrameSignalBase(FrameSignalBase original, byte[] framePayload)
        {
            if (original == null || framePayload == null)
            {
                throw new ArgumentNullException();
            }

            this.FramePayload = framePayload;
            this.mDBEntry = original.mDBEntry;
            this.mDBEntry.DataBaseSignalEntryInvalidated += OnInvalidateDBEntry;
            this.SignalValueAccessor = this.mDBEntry.CreateSignalValueAccessor();
            this.mPhysicalStepSize = original.GetPhysicalStepSizeAsString();
            // SetPhysicalStepSize throws when the connection is invalid. No handler can be
            // subscribed yet, so its PropertiesChanged call reaches nobody.
            this.SetPhysicalStepSize(this.mPhysicalStepSize);
            this.mRawStepSize = original.GetRawStepSizeAsString();
            // The original's raw step size is converted from the original's number format into
            // this accessor's format.
            this.SetRawStepSize(this.mRawStepSize, original.UseHexadecimalNumberFormat);

            if (original.ValueGenerator != null)
            {
                this.mValueGenerator = (SignalGeneratorWrapper)original.ValueGenerator.DeepCopy();
            }
            else
            {
                this.mValueGenerator = null;
            }

            // The multiplexor is taken by reference, so the copy points at the original's
            // multiplexor signal and not at a copy of it.
            this.mMultiplexedSignal = original.Multiplexor;
            SetLastRawValue(original.GetLastRawValue());
        }

        /// <summary>
        /// The entry is kept, so Name and the other entry-backed properties still work, but
        /// UseHexadecimalNumberFormat now uses only mIsNumberFormatHex.
        /// </summary>
        internal void Invalidate()
        {
            this.mDBEntry.DataBaseSignalEntryInvalidated -= OnInvalidateDBEntry;
            this.SignalValueAccessor = null;
        }

        internal JaldaNex.SignalGenerators.SymbolDBInfo CreateSymbolDBInfoForUserDefinedSignalGeneratorDialog()
        {
            var generatorDialogSymbolInfo = new JaldaNex.SignalGenerators.SymbolDBInfo();
            generatorDialogSymbolInfo.Factor = this.mDBEntry.PhysicalValueFormulaFactor;
            generatorDialogSymbolInfo.Offset = this.mDBEntry.PhysicalValueFormulaOffset;
            generatorDialogSymbolInfo.Unit = this.mDBEntry.PhysicalValueUnit;
            generatorDialogSymbolInfo.RangeMax = this.mDBEntry.DatabaseMaximum;
            generatorDialogSymbolInfo.RangeMin = this.mDBEntry.DatabaseMinimum;
            generatorDialogSymbolInfo.TypeMax = this.mDBEntry.MaximumAllowedPhysicalValue;
            generatorDialogSymbolInfo.TypeMin = this.mDBEntry.MinimumAllowedPhysicalValue;
            // Database limits are used if either one is nonzero. For example, a minimum of -5 with
            // a maximum of 0 selects the database limits, while 0 and 0 selects the type limits.
            var isLimitSetInDatabase = (generatorDialogSymbolInfo.RangeMax != 0 ||
                                       generatorDialogSymbolInfo.RangeMin != 0);
            generatorDialogSymbolInfo.MinMaxType = isLimitSetInDatabase ?
                JaldaNex.SignalGenerators.RangeMinMaxType.UseMinMaxFromDB : JaldaNex.SignalGenerators.RangeMinMaxType.UseTypeLimits;
            generatorDialogSymbolInfo.IsCyclic = this.mDBEntry.CycleTime != null;

            if (generatorDialogSymbolInfo.IsCyclic)
            {
                // The cycle time is set only when the entry has one and is narrowed to int.
                generatorDialogSymbolInfo.CircleTime = (int)(Int64)this.mDBEntry.CycleTime.Value;
            }

            switch (this.mDBEntry.ValueType)
            {
                case Vector.COMdbLib.RuntimeValueType.rvtPhys:
                    generatorDialogSymbolInfo.Type = JaldaNex.SignalGenerators.SymbolValueType.SymDBValTypeReal;
                    break;
                case Vector.COMdbLib.RuntimeValueType.rvtBit:
                    generatorDialogSymbolInfo.Type = JaldaNex.SignalGenerators.SymbolValueType.SymDBValTypeBinary;
                    break;
                case Vector.COMdbLib.RuntimeValueType.rvtState:
                    generatorDialogSymbolInfo.Type = JaldaNex.SignalGenerators.SymbolValueType.SymDBValTypeEnum;
                    break;
                case Vector.COMdbLib.RuntimeValueType.rvtRaw:
                // Raw and any unlisted value type both map to pure binary.
                default:
                    generatorDialogSymbolInfo.Type = JaldaNex.SignalGenerators.SymbolValueType.SymDBValTypePureBin;
                    break;
            }

            // Without an accessor InitValue is left untouched; with one but no default value it
            // becomes 0.
            if (this.SignalValueAccessor != null)
            {
                var defaultValueAsDouble = this.SignalValueAccessor.GetDefaultValueAsDouble();

                if (defaultValueAsDouble != null)
                {
                    generatorDialogSymbolInfo.InitValue = defaultValueAsDouble.Value;
                }
                else
                {
                    generatorDialogSymbolInfo.InitValue = 0;
                }
            }

            return generatorDialogSymbolInfo;
        }

        /// <summary>
        /// Getter for the value accessor to the payload. Protected to be accessable in derived
        /// classes. The accessor holds no payload data (only the DB connection) and can therefore
        /// be used to signals based on different payloads
        /// </summary>
        protected JaldaNex.A429.IG.Model.Database.SignalValueAccessorBase SignalValueAccessor { get; private set; }

        /// <summary>
        /// The payload in which the signal accesses values.
        /// </summary>
        protected byte[] FramePayload { get; private set; }

        private void OnInvalidateDBEntry(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Signals without a multiplexor are always active and leave the change flags untouched.
        /// For a multiplexed signal, the multiplexor's raw value is read from this signal's payload
        /// and checked against the entry. The result is recorded in mWasActive and
        /// mActiveHasChanged for RecoverLastRawValue.
        /// </summary>
        internal virtual bool IsActive()
        {
            if (mMultiplexedSignal != null)
            {
                if (mMultiplexedSignal.HasValidMultiplexorValue())
                {
                    var isActive = this.DBEntry.IsActiveForMultiplexorValue(this.mMultiplexedSignal.GetMultiplexorValueForPayload(this.FramePayload));
                    mActiveHasChanged = (mWasActive != isActive);
                    this.mWasActive = isActive;
                    return isActive;
                }
                else
                {
                    mActiveHasChanged = !mWasActive;
                    this.mWasActive = false;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This replaces the array the signal works on. The cache is refreshed from the new payload
        /// only if it is long enough and the connection is valid; otherwise the previous cached
        /// value stays.
        /// </summary>
        internal void ConnectToPayload(byte[] framePayload)
        {
            if(framePayload == null)
            {
                throw new ArgumentNullException();
            }

            this.FramePayload = framePayload;
            if(this.IsDataBaseAndPayloadValid)
            {
                this.SetLastRawValue(this.GetRawValueAsString());
            }
        }

        /// <summary>
        /// Returns the array itself, so writes to it change what this signal reads.
        /// </summary>
        internal byte[] GetPayload()
        {
            return this.FramePayload;
        }

        /// <summary>
        /// Unlike the copy constructor, the generator is not deep-copied here: the new wrapper
        /// shares the source's generator, so both signals drive one instance. SetRawStepSize throws
        /// if this signal has no valid connection.
        /// </summary>
        internal void CopySettingsFrom(FrameSignalBase signal)
        {
            this.SetRawStepSize(signal.GetRawStepSizeAsString(), signal.UseHexadecimalNumberFormat);
            this.SetPhysicalStepSize(signal.GetPhysicalStepSizeAsString());
            SetLastRawValue(signal.GetLastRawValue());
            if (signal.ValueGenerator != null)
            {
                this.mValueGenerator = new SignalGeneratorWrapper(signal.ValueGenerator);
            }
            else
            {
                this.mValueGenerator = null;
            }
        }

        /// <summary>
        /// The default value is written into destination, not into FramePayload, but validity is
        /// judged on this signal's own payload. Both failure paths show the same warning dialog and
        /// return false.
        /// </summary>
        internal bool WriteDefaultValueToArray(byte[] destination)
        {
            bool valueWritten = false;

            if (this.IsDataBaseAndPayloadValid)
            {
                valueWritten = this.SignalValueAccessor.WriteDefaultValueToArray(destination);

                if(!valueWritten)
                {
                    CANwinHelpProvider.ShowWarnInfoDialog("WarnOnPayloadToSmallForDefaultValue", String.Format(Properties.Resources.SetDefaultValueFailed, this.Name));
                }
            }
            else
            {
                CANwinHelpProvider.ShowWarnInfoDialog("WarnOnPayloadToSmallForDefaultValue", String.Format(Properties.Resources.SetDefaultValueFailed, this.Name));
            }

            return valueWritten;
        }

        internal string GetRawValueAsString()
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                // Reading refreshes the cache as a side effect, and the payload is then read a
                // second time for the return value.
                this.SetLastRawValue(this.SignalValueAccessor.GetRawValueAsString(this.FramePayload));

                return this.SignalValueAccessor.GetRawValueAsString(this.FramePayload);
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        internal bool IsValidRawValue(String newValue)
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                return this.SignalValueAccessor.IsValidRawValue(newValue);
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        internal bool IsValidRawStepSize(String newValue)
        {
            // Step-size checks touch no payload, so they need only the database connection and not
            // the payload length.
            if (this.IsDataBaseConnectionValid)
            {
                return this.SignalValueAccessor.IsValidRawStepSize(newValue);
            }
            else
            {
                throw new InvalidOperationException("Cannot check step size for signal without database connection: " + this.Name);
            }
        }

        internal virtual bool SetRawValue(String newRawValue)
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                // The cache takes newRawValue before the accessor writes it and keeps it whatever
                // the write returns.
                this.SetLastRawValue(newRawValue);
                return this.SignalValueAccessor.SetRawValue(this.FramePayload, newRawValue);
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        /// <summary>
        /// isHexValue tells which format the value is written in; it is converted to the accessor's
        /// current format before being applied. The cached field and the event change only if the
        /// accessor accepts the result.
        /// </summary>
        internal bool SetRawStepSize(String value, bool isHexValue)
        {
            if (this.IsDataBaseConnectionValid)
            {
                String valueToSet = String.Empty;
                this.SignalValueAccessor.ConvertToCurrentNumberFormat(value, isHexValue, out valueToSet);
                var returnValue = this.SignalValueAccessor.SetRawStepSize(valueToSet);

                if (returnValue)
                {
                    this.mRawStepSize = valueToSet;
                    this.OnPropertiesChanged(EventArgs.Empty);
                }

                return returnValue;
            }
            else
            {
                throw new InvalidOperationException("Cannot set step size for signal without database connection: " + this.Name);
            }
        }

        /// <summary>
        /// Returns the accessor's value while connected, otherwise the string cached by the last
        /// accepted set or number-format switch.
        /// </summary>
        internal String GetRawStepSizeAsString()
        {
            if (this.IsDataBaseConnectionValid)
            {
                return this.SignalValueAccessor.GetRawStepSizeString();
            }

            return this.mRawStepSize;
        }

        internal String GetPhysicalValueAsString()
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                return this.SignalValueAccessor.GetPhysicalValueAsString(this.FramePayload);
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        internal String GetPhysicalStepSizeAsString()
        {
            if (this.IsDataBaseConnectionValid)
            {
                return this.SignalValueAccessor.GetPhysicalStepSizeString();
            }

            return this.mPhysicalStepSize;
        }

        internal bool IsValidPhysicalStepSize(String newValue)
        {
            if (this.IsDataBaseConnectionValid)
            {
                return this.SignalValueAccessor.IsValidPhysicalStepSize(newValue);
            }
            else
            {
                throw new InvalidOperationException("Cannot check step size for signal without database connection: " + this.Name);
            }
        }

        internal bool SetPhysicalStepSize(String value)
        {
            if (this.IsDataBaseConnectionValid)
            {
                var returnValue = this.SignalValueAccessor.SetPhysicalStepSize(value);
                
                if (returnValue)
                {
                    this.mPhysicalStepSize = value;
                    this.OnPropertiesChanged(EventArgs.Empty);
                }

                return returnValue;
            }
            else
            {
                throw new InvalidOperationException("Cannot set step size for signal without database connection: " + this.Name);
            }
        }

        internal bool IsPhysicalValueWithinLimits(String newValue)
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                return this.SignalValueAccessor.IsPhysicalValueWithinLimits(newValue);
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        internal virtual bool SetPhysicalValue(String newPhysicalValue)
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                var returnValue = this.SignalValueAccessor.SetPhysicalValue(this.FramePayload, newPhysicalValue);

                if (returnValue)
                {
                    // After a successful write the cache stores the raw form of the new value, not
                    // the physical string that was passed in.
                    this.SetLastRawValue(this.GetRawValueAsString());
                }

                return returnValue;
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        internal virtual bool IncreaseRawValue()
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                // The accessor changes the value in the payload, and the cache is refreshed only
                // when it reports success; the three sibling methods follow the same pattern.
                var returnValue = this.SignalValueAccessor.IncreaseRawValue(this.FramePayload);

                if(returnValue)
                {
                    this.SetLastRawValue(this.SignalValueAccessor.GetRawValueAsString(this.FramePayload));
                }

                return returnValue;
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        internal virtual bool DecreaseRawValue()
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                var returnValue = this.SignalValueAccessor.DecreaseRawValue(this.FramePayload);

                if (returnValue)
                {
                    this.SetLastRawValue(this.SignalValueAccessor.GetRawValueAsString(this.FramePayload));
                }

                return returnValue;
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        internal virtual bool IncreasePhysicalValue()
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                var returnValue = this.SignalValueAccessor.IncreasePhysicalValue(this.FramePayload);

                if (returnValue)
                {
                    this.SetLastRawValue(this.SignalValueAccessor.GetRawValueAsString(this.FramePayload));
                }

                return returnValue;
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        internal virtual bool DecreasePhysicalValue()
        {
            if (this.IsDataBaseAndPayloadValid)
            {
                var returnValue = this.SignalValueAccessor.DecreasePhysicalValue(this.FramePayload);

                if (returnValue)
                {
                    this.SetLastRawValue(this.SignalValueAccessor.GetRawValueAsString(this.FramePayload));
                }

                return returnValue;
            }
            else
            {
                throw new InvalidOperationException("Cannot access invalidated database signal: " + this.Name);
            }
        }

        /// <summary>
        /// The cached value is written only when the latest IsActive call saw a change and the
        /// signal is now active, so IsActive must be called first. The payload length is not
        /// checked here.
        /// </summary>
        internal void RecoverLastRawValue(byte[] payload)
        {
            if (mActiveHasChanged && mWasActive && this.IsDataBaseConnectionValid)
            {
                SignalValueAccessor.SetRawValue(payload, GetLastRawValue());
            }
        }

        /// <summary>
        /// A non-empty value replaces the cache and an empty value is ignored. The one exception is
        /// when the cache is also empty and the connection is valid: the cache then takes the
        /// default value converted to a string, which is empty if there is no default.
        /// </summary>
        internal void SetLastRawValue(String lastRawValue)
        {
            if (String.IsNullOrEmpty(lastRawValue) && String.IsNullOrEmpty(mLastRawValue) &&
                IsDataBaseConnectionValid)
	        {
                mLastRawValue = Convert.ToString(this.SignalValueAccessor.GetDefaultValueAsDouble());
	        }
            else if (!String.IsNullOrEmpty(lastRawValue))
            {
                this.mLastRawValue = lastRawValue;
            }
        }

        /// <summary>
        /// When the cache is empty and the connection is valid, this writes the default value into
        /// FramePayload and caches the raw string read back. A read can therefore change the
        /// payload.
        /// </summary>
        internal String GetLastRawValue()
        {
            if (String.IsNullOrEmpty(mLastRawValue) && this.IsDataBaseConnectionValid)
            {
                this.SignalValueAccessor.WriteDefaultValueToArray(this.FramePayload);
                mLastRawValue = SignalValueAccessor.GetRawValueAsString(this.FramePayload);
            }

            return mLastRawValue;
        }

        /// <summary>
        /// Called on the multiplexor signal; it checks against the multiplexor's own payload.
        /// </summary>
        internal Boolean HasValidMultiplexorValue()
        {
            return this.DBEntry.HasValidMultiplexorValue(this.FramePayload);
        }

        /// <summary>
        /// IsActive passes the multiplexed signal's payload here, so the multiplexor's accessor
        /// reads its bits from that array.
        /// </summary>
        internal UInt32 GetMultiplexorValueForPayload(byte[] payload)
        {
            return this.SignalValueAccessor.GetRawValueAsUint(payload);
        }

        internal UInt32 GetMultiplexorValueForPayload()
        {
            return this.SignalValueAccessor.GetRawValueAsUint(this.FramePayload);
        }

        internal string ConvertToCurrentNumberFormat(string input, bool isHexFormat)
        {
            String returnValue = String.Empty;
            // The conversion's success flag is ignored, and the caller gets whatever the out
            // parameter holds.
            this.SignalValueAccessor.ConvertToCurrentNumberFormat(input, isHexFormat, out returnValue);
            return returnValue;
        }

        /// <summary>
        /// Reads as false without a generator, and setting it without a generator does nothing,
        /// including raising no event.
        /// </summary>
        internal bool StartAtMeasurementStart
        {
            get
            {
                return mValueGenerator != null && mValueGenerator.AutomaticStart;
            }
            set
            {
                if (mValueGenerator != null)
                {
                    mValueGenerator.AutomaticStart = value;
                    OnPropertiesChanged(EventArgs.Empty);
                }
            }
        }

        internal SignalGenerators.GeneratorStatus ValueGeneratorState
        {
            get
            {
                if (mValueGenerator != null)
                {
                    return mValueGenerator.State;
                }
                return SignalGenerators.GeneratorStatus.Undefined;
            }
            set
            {
                if (mValueGenerator != null)
                {
                    mValueGenerator.State = value;
                    OnPropertiesChanged(EventArgs.Empty);
                }
            }
        }

        internal SignalGenerators.GeneratorType ValueGeneratorType
        {
            get
            {
                if (mValueGenerator != null)
                {
                    return mValueGenerator.Type;
                }

                return SignalGenerators.GeneratorType.NoGenerator;
            }
        }

        internal SignalGeneratorWrapper ValueGenerator
        {
            get
            {
                return mValueGenerator;
            }
            set
            {
                mValueGenerator = value;
                OnPropertiesChanged(EventArgs.Empty);
            }
        }

        internal bool HasValueTable
        {
            get
            {
                return mDBEntry.HasValueTable;
            }
        }

        internal List<SignalValueTableEntry> ValueTable
        {
            get
            {
                return mDBEntry.ValueTable;
            }
        }

        /// <summary>
        /// Without an accessor only the local flag changes. With one, the accessor switches format
        /// and the cached last raw value and raw step size are converted from the old format. A
        /// failed conversion throws InvalidOperationException. The cached strings are converted
        /// only when the payload is valid; otherwise they stay in the old format.
        /// </summary>
        internal Boolean UseHexadecimalNumberFormat
        {
            get
            {
                if (this.SignalValueAccessor == null)
                {
                    return mIsNumberFormatHex;
                }

                return this.SignalValueAccessor.UseHexadecimalNumberFormat;
            }
            set
            {
                if (this.SignalValueAccessor == null)
                {
                    this.mIsNumberFormatHex = value;
                    return;
                }

                // after setting the value convert the cached values if we have data access
                Boolean oldNumberFormat = this.SignalValueAccessor.UseHexadecimalNumberFormat;
                this.SignalValueAccessor.UseHexadecimalNumberFormat = value;
                this.mIsNumberFormatHex = value;

                if (this.IsDataBaseAndPayloadValid)
                {
                    if (!String.IsNullOrEmpty(mLastRawValue))
                    {
                        if (!this.SignalValueAccessor.ConvertToCurrentNumberFormat(mLastRawValue, oldNumberFormat, out mLastRawValue))
                        {
                            throw new InvalidOperationException("mLastRawValue is not valid!");
                        }
                    }

                    if (!String.IsNullOrEmpty(mRawStepSize))
                    {
                        if (!this.SignalValueAccessor.ConvertToCurrentNumberFormat(mRawStepSize, oldNumberFormat, out mRawStepSize))
                        {
                            throw new InvalidOperationException("mLastRawValue is not valid!");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires both that an entry is present and that the entry reports itself valid.
        /// </summary>
        internal Boolean IsDataBaseConnectionValid
        {
            get
            {
                return this.mDBEntry != null && this.mDBEntry.IsValid;
            }
        }

        private Boolean IsPayloadLengthValid()
        {
            // A longer payload is accepted. For example, if 4 bytes are required, a 4-byte payload
            // passes and a 3-byte one fails.
            return this.FramePayload.Length >= this.mDBEntry.RequiredPayloadLengthInBytes;
        }

        internal Boolean IsDataBaseAndPayloadValid
        {
            get
            {
                return this.IsDataBaseConnectionValid && this.IsPayloadLengthValid();
            }
        }

        internal DatabaseSignalEntry DBEntry
        {
            get
            {
                return this.mDBEntry;
            }
        }

        internal bool IsMultiplexor
        {
            get { return this.mDBEntry.IsMultiplexor; }
        }

        internal bool IsMultiplexed
        {
            get { return this.mDBEntry.IsMultiplexed; }
        }

        internal UInt32 StartBit
        {
            get
            {
                return this.mDBEntry.StartBit;
            }
        }

        internal UInt32 LengthInBits
        {
            get
            {
                return this.mDBEntry.LengthInBits;
            }
        }

        internal String Name
        {
            get
            {
                return this.mDBEntry.Name;
            }
        }

        internal String DatabaseComment
        {
            get
            {
                return this.mDBEntry.Comment;
            }
        }

        internal String Unit
        {
            get
            {
                return this.mDBEntry.PhysicalValueUnit;
            }
        }

        /// <summary>
        /// Event fired when a property of the signal changed. For examply if the signal generator
        /// is replaced by another signal generator type or a cyclic value is chenged this particular
        /// signal is in a changed state.
        /// </summary>
        internal event EventHandler PropertiesChanged;

        protected virtual void OnPropertiesChanged(EventArgs e)
        {
            // The event is raised only when there are subscribers.
            if (PropertiesChanged != null)
            {
                PropertiesChanged(this, e);
            }
        }

        /// <summary>
        /// The multiplexor reference is only set for multiplexed signals.
        /// </summary>
        public FrameSignalBase Multiplexor 
        {
            get { return this.mMultiplexedSignal; }
            set { mMultiplexedSignal = value; } 
        }

        private static readonly String mInvalidatedSignalError = "You tried to use a DatabaseSignalEntry after it was invalidated!";
        
        private SignalGeneratorWrapper mValueGenerator;
        private DatabaseSignalEntry mDBEntry;
        private String mRawStepSize;
        private String mPhysicalStepSize;
        /// <summary>
        /// Holds the signal exposed as Multiplexor; IsActive reads it.
        /// </summary>
        private FrameSignalBase mMultiplexedSignal;
        /// <summary>
        /// Set by IsActive and read by RecoverLastRawValue.
        /// </summary>
        private bool mActiveHasChanged;
        private bool mWasActive;
        /// <summary>
        /// this member variable si used to cache the last raw value. this is required so that
        /// we can show the values after the generator disabled it.
        /// </summary>
        private String mLastRawValue;
        /// <summary>
        /// This is the number format reported and stored while the accessor is null.
        /// </summary>
        private bool mIsNumberFormatHex;

    }
}
