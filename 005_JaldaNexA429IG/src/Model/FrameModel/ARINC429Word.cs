/*
 * Models one ARINC 429 word as a 4-byte payload plus an A429WordProperties object, with an
 * optional database frame entry and per-signal objects bound to the payload array. Each property
 * setter writes through to the properties object and raises FramePropertiesChanged with the
 * matching flag. Each read of FramePayload rewrites byte 0 with the label and, when a parity rule
 * applies, bit 7 of byte 3 with the parity bit. Attaching or changing the database entry rebuilds
 * the signal dictionary, carries settings over from matching old signals, and resyncs name and
 * label from the database.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JaldaNex.Bus;
using JaldaNex.Viewer;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.Controller;

namespace JaldaNex.A429.IG.Model.FrameModel
{
    internal class ARINC429Word
    {
        /// <summary>
        /// The 32-bit word: byte 0 holds the low 8 bits of the label and bit 7 of byte 3 the parity
        /// bit. Frame signals hold a reference to this array, so replacing it requires reconnecting
        /// them.
        /// </summary>
        private byte[] mFramePayload;
        private A429WordProperties mFrameProperties;
        private DatabaseFrameEntry mDBEntry;
        /// <summary>
        /// Signals keyed by their database entry; UpdateSignals replaces the whole dictionary
        /// object rather than editing it.
        /// </summary>
        private Dictionary<DatabaseSignalEntry, FrameSignalBase> mSignals = new Dictionary<DatabaseSignalEntry, FrameSignalBase>();
        /// <summary>
        /// Each reader refetches this from the settings provider before use, so it always reflects
        /// the channel at that moment.
        /// </summary>
        private Util.A429ChannelSettings mLastChSettings = null;

        /// <summary>
        /// After chaining, the word moves to the first active transmit channel and adopts that
        /// channel's parity and gap when settings exist. UseChannelDefaults is set last, so the
        /// stored parity is still there if channel defaults are later turned off.
        /// </summary>
        public ARINC429Word()
            : this(new A429WordProperties())
        {
            Channel = new ApplicationChannel(Util.A429ChannelSettingsProvider.Instance.FindFirstActiveTxChannel(), JaldaNex.Bus.BusType.BusType_ARINC429);
            mLastChSettings = Util.A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
            if (mLastChSettings != null)
            {
                this.Parity = mLastChSettings.Parity;
                this.GapTime = mLastChSettings.Gap;
            }
            UseChannelDefaults = true;
        }

        /// <summary>
        /// Swaps in the whole properties object through FrameProperties, which raises a
        /// properties-changed event.
        /// </summary>
        public void SetFrameProperties(A429WordProperties newProperties)
        {
            FrameProperties = newProperties;
        }

        public ARINC429Word(A429WordProperties properties)
            : this(properties, null, null)
        { }

        public ARINC429Word(A429WordProperties properties, DatabaseFrameEntry dbEntry, byte[] payload)
        {
                if (properties == null)
                {
                    throw new ArgumentNullException("properties");
                }

                mFrameProperties = properties;

                // An ARINC 429 word is 32 bits, so a fresh payload is 4 bytes.
                uint maxPayloadLength = 4;

                if (payload == null)
                {
                    // Initialize with the maximum size.
                    mFramePayload = new Byte[maxPayloadLength];
                }
                else
                {
                    // The caller's array is kept by reference, not copied, and its length is not
                    // checked; SetParityBit only acts on exactly 4 bytes.
                    mFramePayload = payload;
                }

            // Store the label as first byte of the payload.
            mFramePayload[0] = (byte)Label;

            if (dbEntry != null)
            {
                // Must come before the defaults are written, because it builds the signals that
                // SetDefaultPayloadFromDb walks.
                SetFrameDBEntry(dbEntry);

                //Update properties, which are only known on runtime and not serialized
                properties.DBCSendCycleMin = dbEntry.DBCSendCycleMin;
                properties.DBCSendCycleMax = dbEntry.DBCSendCycleMax;

                // A caller-supplied payload is kept as given; only a freshly allocated one
                // receives database defaults.
                if (payload == null)
                {
                    //dbEntry could have been injected or changed afterwards so we have to write the defaults
                    SetDefaultPayloadFromDb();
                }
            }
        }

        // Copy constructor
        public ARINC429Word(ARINC429Word other, A429WordProperties properties, DatabaseFrameEntry dbEntry)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            mFrameProperties = properties;

            //Deep copy of value type members
            this.mFramePayload = new byte[other.mFramePayload.Length];
            other.mFramePayload.CopyTo(mFramePayload, 0);

            // With a null entry this returns at once, since mDBEntry is still null; otherwise it
            // subscribes and builds signals over the copied payload.
            SetFrameDBEntry(dbEntry);

            // Any signal of other whose database entry also keys a newly built signal hands its
            // settings to that signal.
            UpdateSignals(other.GetFrameSignalDictionary());
        }

        /// <summary>
        /// The setter notifies listeners, while the constructors assign mFrameProperties directly
        /// and raise nothing.
        /// </summary>
        protected A429WordProperties FrameProperties
        {
            get
            {
                return mFrameProperties;
            }

            set
            {
                mFrameProperties = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        /// <summary>
        /// Lets callers edit a detached copy without touching this word; the copy can be applied
        /// back with SetFrameProperties.
        /// </summary>
        internal A429WordProperties GetCopyOfProperties()
        {
            return FrameProperties.DeepCopy();
        }



        internal bool IsDatabaseFrame()
        {
            return FrameDBEntry != null;
        }

        /// <summary>
        /// Checks whether the database entry, if there is one, is connected and has a valid data length.
        /// </summary>
        internal bool IsDatabaseConnectionOk()
        {
            return FrameDBEntry == null || (FrameDBEntry.HasDbConnection && !FrameDBEntry.InvalidDatabaseDataLength);
        }

        internal bool ArePropertyValuesValid()
        {
            // Only the label is checked.
            return ModelValidator.ValidateCANID(mFrameProperties.Label);
        }

        /// <summary>
        /// Base words always send their payload; derived types may return false.
        /// </summary>
        internal virtual bool TransmitsPayload()
        {
            return true;
        }

        /// <summary>
        /// Sets or clears bit 7 of byte 3, the word's top bit; e.g. 0x12 becomes 0x92 when set and
        /// returns to 0x12 when cleared. A null array, or any length other than 4, is left
        /// untouched.
        /// </summary>
        internal void SetParityBit(bool parityBit, byte[] payload)
        {
            if (payload != null && payload.Length == 4)
            {
                byte byte3 = payload[3];
                if (parityBit)
                {
                    byte3 = (byte)(byte3 | 0x80);
                }
                else
                {
                    byte3 = (byte)(byte3 & 0x7F);
                }

                payload[3] = byte3;
            }
        }

        internal bool GetParityBit(byte? byte3)
        {

            // Without an argument, byte 3 is read through FramePayload, which first recomputes
            // parity, so the result reflects the current rule rather than whatever bit was stored.
            var parityBit = ((byte3 ?? FramePayload[3]) & (byte)0x80) >> 7;

            return parityBit != 0;
        }

        /// <summary>
        /// if UseChannelDefaults == true I need parity bit setting of channel attribute, because on transmitting frame we use channel settings
        /// </summary>
        internal bool? CalcNeededParity(bool? odd = null, byte[] payload = null)
        {
            var odd2 = (Parity == A429Parity.Odd); // if we have odd or even parity we do not need to check channel but can evaluate directly
            A429Parity? parity2;

            // An explicit odd argument overrides everything. Otherwise Odd and Even are used
            // directly, and Disabled gives null. Any other value, such as the Hardware value
            // Parity reports under channel defaults, defers to the active transmit channel. That
            // gives null when the channel has no parity, is Disabled or has the enum's zero value.
            if (!odd.HasValue)
            {
                if (!odd2 && Parity != A429Parity.Even)
                {
                    if (Parity == A429Parity.Disabled)
                    {
                        return null;
                    }
                    //check channel
                    parity2 = ChannelParity;

                    if (!parity2.HasValue) return null;

                    if (parity2.Value == A429Parity.Disabled)
                    {
                        return null;
                    }
                    else if (parity2.Value == default(A429Parity))
                    {
                        return null;
                    }

                    // Only a channel set to Odd selects odd parity; any remaining channel value
                    // computes even parity.
                    odd2 = parity2.Value == A429Parity.Odd; //now we have odd or even parity
                }
            }
            else odd2 = odd.Value;

            // Bytes are assembled little-endian: byte 0 forms bits 0–7 and byte 3 bits 24–31.
            uint u = 0;

            var buffer = payload ?? FramePayload;

            u = buffer[0];
            u += (uint)(buffer[1] << 8);
            u += (uint)(buffer[2] << 16);
            u += (uint)(buffer[3] << 24);

            uint parity = 0;
            // Counts the ones in bits 0–30, skipping bit 31 where the parity bit sits.
            for (int i = 0; i < 31; i++)
            {
                parity += (u >> i) & 1;
            }

            // Returns the parity bit that completes the rule: under odd parity a set bit is needed
            // when the count is even. E.g. label 1 with the other bytes 0 gives a count of 1, so
            // odd returns false (the total is already odd) and even returns true.
            if (odd2)
            {
                return (parity & 1) == 0;
            }
            else
            {
                return (parity & 1) == 1;
            }
        }

        internal byte[] FramePayload
        {
            get
            {
                // Make sure that the label is the first byte of the payload always.
                mFramePayload[0] = (byte)Label;

                // The stored array is changed on every read. The returned array is the live
                // buffer, so writes into it change this word without raising any event.
                var neededParity = CalcNeededParity(null, mFramePayload);

                if (neededParity.HasValue)
                {
                    SetParityBit(neededParity.Value, mFramePayload);
                }

                return mFramePayload;
            }

            set
            {
                // Set the payload
                mFramePayload = new byte[value.Length];
                // The caller's array is not retained, so later changes to it do not reach this
                // word; any length is accepted.
                value.CopyTo(mFramePayload, 0); //value as memory source, load value into mFramePayload at pos 0
                mFramePayload[0] = (byte)Label; // Make sure that the label is the first byte of the payload
                // With no payload argument, CalcNeededParity reads through the FramePayload
                // getter, which has already written label and parity into the new array.
                var neededParity = CalcNeededParity(null);

                if (neededParity.HasValue)
                {
                    SetParityBit(neededParity.Value, mFramePayload);
                }

                // The pointers in the frame signals must be renewed because the reference to mFramePayload is changed
                foreach (var frameSignal in mSignals.Values)
                {
                    frameSignal.ConnectToPayload(mFramePayload);
                }

                // Only the payload flag is set here.
                OnFramePropertiesChanged(new FrameChangedEventArgs(false, true, false));
            }
        }

        internal ApplicationChannel Channel
        {
            get
            {
                return FrameProperties.Channel;
            }
            set
            {
                FrameProperties.Channel = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal string Name
        {
            get
            {
                return FrameProperties.Name;
            }
            set
            {
                FrameProperties.Name = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal string UserComment
        {
            get
            {
                return FrameProperties.UserComment;
            }
            set
            {
                FrameProperties.UserComment = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal bool UseChannelDefaults
        {
            get
            {
                return (FrameProperties.UseChannelDefaults);
            }

            set
            {
                FrameProperties.UseChannelDefaults = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal A429Parity Parity
        {
            get
            {
                // Under channel defaults this reports Hardware regardless of the stored value,
                // which makes CalcNeededParity consult the channel.
                if (UseChannelDefaults)
                {
                    return A429Parity.Hardware;
                }

                // Otherwise return the stored value
                return FrameProperties.Parity;
            }

            set
            {
                FrameProperties.Parity = value;
                // Refetches the channel settings so they match the channel in use when parity
                // changes.
                mLastChSettings = Util.A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal A429Parity? ChannelParity
        {
            get
            {
                // Non-null only when settings exist and the channel is both active and
                // transmitting.
                mLastChSettings = Util.A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);

                if (mLastChSettings != null)
                {
                    if (mLastChSettings.ChannelActive && mLastChSettings.TxChannel)
                    {
                        return mLastChSettings.Parity;
                    }
                }
                
                return null;
            }
        }

        internal double GapTime
        {
            get
            {
                return FrameProperties.GapTime;
            }

            set
            {
                FrameProperties.GapTime = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal long GapTimeNano
        {
            get
            {
                return FrameProperties.GapTimeNano;
            }
        }

        /// <summary>
        /// Empty when the word has no database entry.
        /// </summary>
        internal string DatabaseComment
        {
            get
            {
                string comment = string.Empty;

                if (FrameDBEntry != null)
                {
                    comment = FrameDBEntry.Comment;
                }

                return comment;
            }
        }

        internal double GapTimeDisplay
        {
            get
            {
                mLastChSettings = Util.A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
                // The converted gap is divided by 1000 for display, so a converted value of 4500
                // shows as 4.5.
                return CANUtilities.A429Gap2NanoSeconds(GapTime, mLastChSettings, UseChannelDefaults)/1000d;
            }
        }

        internal uint Label
        {
            get
            {
                return FrameProperties.Label;
            }

            set
            {
                // Only the properties change here; payload byte 0 picks up the new label on the
                // next FramePayload read.
                FrameProperties.Label = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal RawSSMType SSMTypeRaw
        {
            get
            {
                return FrameProperties.SSMTypeRaw;
            }
            set
            {
                FrameProperties.SSMTypeRaw = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal RawSDIType SDITypeRaw
        {
            get
            {
                return FrameProperties.SDITypeRaw;
            }
            set
            {
                FrameProperties.SDITypeRaw = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal double? DBCSendCycleMin
        {
            get
            {
                return FrameProperties.DBCSendCycleMin;
            }
            set
            {
                FrameProperties.DBCSendCycleMin = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal double? DBCSendCycleMax
        {
            get
            {
                return FrameProperties.DBCSendCycleMax;
            }
            set
            {
                FrameProperties.DBCSendCycleMax = value;
                OnFramePropertiesChanged(new FrameChangedEventArgs(true, false, false));
            }
        }

        internal void UpdateDBConnection(DatabaseAdapter dbAdapter)
        {
            // Does nothing when the word has no database entry.
            if (FrameDBEntry != null)
            {
                FrameDBEntry.UpdateDBConnection(dbAdapter);
            }
        }

        internal DatabaseFrameEntry FrameDBEntry
        {
            get
            {
                return mDBEntry;
            }
        }

        internal void SetFrameDBEntry(DatabaseFrameEntry newEntry)
        {
            // Reassigning the same entry, including null to null, returns without rebuilding or
            // raising an event.
            if (mDBEntry == newEntry)
            {
                return;
            }

            var foundInvalidDbEntry = false;
            var needersPropertyUpdate = false;

            if (mDBEntry != null)
            {
                mDBEntry.DatabaseEntryChanged -= FrameDbEntryChanged;
                // Records that an entry was attached before, so that detaching it can be handled
                // below.
                foundInvalidDbEntry = true;
            }
            mDBEntry = newEntry;

            if (mDBEntry != null)
            {
                mDBEntry.DatabaseEntryChanged += FrameDbEntryChanged;
            }
            else if (foundInvalidDbEntry)
            {
                // Detaching an earlier entry clears Name and reports a property change.
                needersPropertyUpdate = true;
                //Reset (clear) FrameProperties with invalid DB-Name
                mFrameProperties.Name = string.Empty;
            }

            // Rebuilds signals for the new entry, or releases all existing signals when it is
            // null.
            UpdateSignals(mSignals);
            // Name is resynced only when the entry is connected.
            needersPropertyUpdate |= mFrameProperties.UpdateReadOnlyDBProperties(FrameDBEntry);

            // The database flag is always set here; the properties flag is set only when Name
            // changed.
            OnFramePropertiesChanged(new FrameChangedEventArgs(needersPropertyUpdate, false, true));
        }

        private void UpdateSignals(Dictionary<DatabaseSignalEntry, FrameSignalBase> oldFrameSignals)
        {
            if (FrameDBEntry == null)
            {
                foreach (var frameSignal in oldFrameSignals.Values)
                {
                    DeleteFrameSignalResources(frameSignal);
                }
                mSignals.Clear();
            }
            else
            {
                // New signals are created over FramePayload, whose getter first refreshes label
                // and parity.
                var newSignals = FrameSignalFactory.CreateSignalsForFrame(mDBEntry, FramePayload);

                if (oldFrameSignals.Count > 0)
                {
                    foreach (var newFrameSignal in oldFrameSignals.Values)
                    {
                        // When an old signal's entry also keys a new signal, its settings move to
                        // the new one; otherwise the old signal's generator and entry are
                        // released.
                        if (oldFrameSignals.ContainsKey(newFrameSignal.DBEntry) && newSignals.ContainsKey(newFrameSignal.DBEntry))
                        {
                            var oldFrameSignal = oldFrameSignals[newFrameSignal.DBEntry];
                            var newFrameSignalInner = newSignals[newFrameSignal.DBEntry];

                            // If the matched signal refers to a different database entry, the old entry is invalidated.
                            if (!object.ReferenceEquals(oldFrameSignal.DBEntry, newFrameSignalInner.DBEntry))
                            {
                                oldFrameSignal.DBEntry.Invalidate();
                            }

                            newFrameSignalInner.CopySettingsFrom(oldFrameSignal);
                            continue;
                        }

                        DeleteFrameSignalResources(newFrameSignal);
                    }
                }

                // Code holding the previous dictionary from GetFrameSignalDictionary keeps the old
                // signals.
                mSignals = newSignals;
            }
        }

        /// <summary>
        /// Deletes the native generator if one exists and invalidates the signal's database entry.
        /// </summary>
        private void DeleteFrameSignalResources(FrameSignalBase signal)
        {
            if (signal.ValueGenerator != null)
            {
                signal.ValueGenerator.DeleteNativeSignalGenerator();
            }
            signal.DBEntry.Invalidate();
        }

        /// <summary>
        /// Handler for DatabaseEntryChanged, subscribed in SetFrameDBEntry. It rebuilds signals,
        /// resyncs name and label, and raises one combined event.
        /// </summary>
        private void FrameDbEntryChanged()
        {
            UpdateSignals(mSignals);

            var needersPropertyUpdate = mFrameProperties.UpdateReadOnlyDBProperties(FrameDBEntry);
            // A label change here goes straight to the properties object, so it is reported only
            // through this event's properties flag.
            needersPropertyUpdate |= mFrameProperties.UpdateCANFrameIDFromDB(FrameDBEntry);
            OnFramePropertiesChanged(new FrameChangedEventArgs(needersPropertyUpdate, false, true));
        }

        internal bool HasDBSDISignal
        {
            get
            {
                // Matches a 2-bit signal starting at bit 8 whose name contains "SDI" in any letter
                // case.
                return (null != this.GetSignalEntries().FirstOrDefault(i => i.StartBit == 8 && i.LengthInBits == 2 &&
                                                                            i.Name.ToUpperInvariant().Contains("SDI")));
            }
        }

        internal bool HasDBSignals
        {
            get
            {
                // GetSignalEntries returns an empty collection when there is no entry, so null
                // occurs only if the entry's Signals is null.
                var dbEntries = this.GetSignalEntries();
                if (dbEntries == null)
                {
                    return false;
                }
                return dbEntries.Count > 0;
            }
        }

        internal bool HasDBSSMSignal
        {
            get
            {
                // Matches a 2-bit signal starting at bit 29 whose name contains "SSM" in any
                // letter case.
                return (null != this.GetSignalEntries().FirstOrDefault(i => i.StartBit == 29 && i.LengthInBits == 2 &&
                                                                            i.Name.ToUpperInvariant().Contains("SSM")));
            }
        }

        internal ReadOnlyCollection<DatabaseSignalEntry> GetSignalEntries()
        {
            if (mDBEntry != null)
            {
                return mDBEntry.Signals;
            }
            else
            {
                // A new empty collection is built on each call.
                return new ReadOnlyCollection<DatabaseSignalEntry>(new List<DatabaseSignalEntry>());
            }
        }

        internal FrameSignalBase GetFrameSignal(DatabaseSignalEntry entry)
        {
            try
            {
                return mSignals[entry];
            }

            catch (Exception ex)
            {
                // A null entry, or an entry with no signal, yields null; every other exception is
                // rethrown.
                if (ex is ArgumentNullException || ex is KeyNotFoundException)
                {
                    return null;
                }

                throw ex;
            }
        }

        internal FrameSignalBase GetFrameSignal(string signalName)
        {
            // Returns the first signal with that name, or null if there is none.
            return mSignals.Values.FirstOrDefault(signal => signal.Name == signalName);
        }

        internal Dictionary<DatabaseSignalEntry, FrameSignalBase>.ValueCollection GetAllFrameSignals()
        {
            return mSignals.Values;
        }

        internal Dictionary<DatabaseSignalEntry, FrameSignalBase> GetFrameSignalDictionary()
        {
            // Returns the live dictionary rather than a copy.
            return mSignals;
        }

        internal FrameSignalBase CreateFrameSignalCopy(DatabaseSignalEntry entry, byte[] payload)
        {
            // Null when no signal exists for the entry.
            FrameSignalBase frameSignal = GetFrameSignal(entry);

            if (frameSignal != null)
            {
                return FrameSignalFactory.CreateFrameSignalCopy(frameSignal, payload);
            }

            return null;
        }

        protected void SetDefaultPayloadFromDb()
        {
            // Write the default values to the payload
            if (mDBEntry != null)
            {
                foreach (FrameSignalBase frameSignal in mSignals.Values)
                {
                    // Each signal writes its default into the live buffer returned by
                    // FramePayload, so the defaults land in this word's payload.
                    frameSignal.WriteDefaultValueToArray(FramePayload);
                }
            }
        }

        /// <summary>
        /// Raised with flags saying whether properties, payload or the database entry changed.
        /// </summary>
        internal event EventHandler<FrameChangedEventArgs> FramePropertiesChanged;

        protected virtual void OnFramePropertiesChanged(FrameChangedEventArgs e)
        {
            // Without subscribers nothing happens.
            if (FramePropertiesChanged != null)
            {
                FramePropertiesChanged(this, e);
            }
        }
    }
}
