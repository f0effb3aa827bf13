/*
 * Converts an ARINC429Word to and from a serialization record, then rebuilds the word after
 * loading. On save, the internal constructor keeps the word and generator access. GetObjectData
 * writes the word fields and each payload byte, plus the database entry and per-signal settings
 * when the word has a database entry, and finally a frame type code. On load, the deserialization
 * constructor reads that frame type first and then fills mFrameProperties, mFramePayload,
 * FrameDBEntry and mSignalSettings. Callers then use GetDeserializedFrame with a DatabaseAdapter
 * to build the word, and RestoreSignalSettingsAndGeneratorsTo to push the stored signal settings
 * onto it.
 */
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Util;
using JaldaNex.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System;

namespace JaldaNex.A429.IG.Model.Persistence
{
    /// <summary>
    /// Utility class that helps in serializing a FrameModel.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 2)]
    internal class FramePersistor : ISerializable
    {
        [SuppressMessage("Microsoft.Maintainability", "CA1502")] // avoid too complex method
        public FramePersistor(SerializationInfo info, StreamingContext context)
        {
            // The frame type is read before anything else because it decides which keys exist.
            // RawCAN records carry only word properties and payload, while DatabaseCAN records
            // also carry FrameDBEntry and SignalSettings. Invalid, or any other value, ends in the
            // default branch and throws.
            mFrameType = (PersistentFrameType)info.GetUInt32(PersistenceNames.FrameType);
            switch (mFrameType)
            {
                case PersistentFrameType.RawCAN:
                    ReadCANFrameProperties(info, context);
                    break;

                case PersistentFrameType.DatabaseCAN:
                    // Database info is read first; it sets FrameDBEntry and mSignalSettings, which
                    // ReadCANFrameProperties leaves untouched.
                    ReadDatabaseFrameInfo(info, context);
                    ReadCANFrameProperties(info, context);
                    break;

                default:
                    throw new InvalidOperationException("Cannot load data for invalid frame type!");
            }

            // RawCAN records hold no signal settings, and the cast in ReadDatabaseFrameInfo yields
            // null for a value of another type. An empty collection here lets
            // RestoreSignalSettingsAndGeneratorsTo iterate without a null check.
            if (mSignalSettings == null)
            {
                mSignalSettings = new DataCollection<SignalSettingsPersistor>();
            }
        }

        /// <summary>
        /// Save-side constructor: mFrameProperties and mFramePayload stay null here, because only
        /// the deserialization constructor fills them.
        /// </summary>
        internal FramePersistor(ARINC429Word frame, INativeSignalGeneratorAccess signalGeneratorAccess)
        {
            mFrame = frame;
            mSignalGeneratorAccess = signalGeneratorAccess;
            mSignalSettings = new DataCollection<SignalSettingsPersistor>();
        }

        /// <summary>
        /// Read from DatabaseCAN records by the deserialization constructor, or created by
        /// GetDeserializedFrame for RawCAN records; null before either runs.
        /// </summary>
        internal DatabaseFrameEntry FrameDBEntry { get; private set; }

        /// <summary>
        /// Builds the word from the stored properties and payload. A stored entry is initialized
        /// against dbAdapter, and if it then has a database connection the frame ID in
        /// mFrameProperties is updated from it. Without a stored entry, one is created from the
        /// channel and the frame ID that includes the identifier-extension bit. Both paths set
        /// FrameDBEntry before FrameFactory.CreateFrame receives it together with the properties
        /// and payload.
        /// </summary>
        internal ARINC429Word GetDeserializedFrame(DatabaseAdapter dbAdapter)
        {
            if (FrameDBEntry != null)
            {
                // update the used DB entry with active/inactive status for that DB
                FrameDBEntry.Initialize(dbAdapter);

                // update the dataframe, if a CAN-DB is available, so the currecnt settings reflect 
                // the DB-Information
                if (FrameDBEntry.HasDbConnection)
                {
                    mFrameProperties.UpdateCANFrameIDFromDB(FrameDBEntry);
                }
            }
            else
            {
                FrameDBEntry = dbAdapter.CreateDBEntryForFrame(this.mFrameProperties.Channel, this.mFrameProperties.GetCANFrameIDWithIdentifierExtensionBit());
            }

            ARINC429Word resultingFrame = FrameFactory.CreateFrame(FrameDBEntry, mFrameProperties, mFramePayload);

            return resultingFrame;
        }

        /// <summary>
        /// Matches each stored setting to a signal of frame by SignalName; a setting whose signal
        /// is not found (GetFrameSignal returns null) is skipped without error.
        /// </summary>
        internal void RestoreSignalSettingsAndGeneratorsTo(ARINC429Word frame, INativeSignalGeneratorAccess signalGeneratorAccess)
        {
            FrameSignalBase frameSignal;

            foreach (SignalSettingsPersistor setting in mSignalSettings)
            {
                frameSignal = frame.GetFrameSignal(setting.SignalName);
                if (frameSignal != null)
                {
                    setting.RestoreSignalSettingsAndGeneratorTo(frameSignal, signalGeneratorAccess);
                }
            }
        }

        #region Reading from a FrameModel

        private void ReadCANFrameProperties(SerializationInfo info, StreamingContext context)
        {
            // A fresh properties object is filled and only then assigned, so mFrameProperties is
            // not left partly filled if a read throws.
            A429WordProperties frameProperties = new A429WordProperties();
            ReadARINC429WordInformation(frameProperties, info, context);
            mFrameProperties = frameProperties;
        }

        private void ReadARINC429WordInformation(A429WordProperties framePropertiesAsBase, SerializationInfo info, StreamingContext context)
        {
            framePropertiesAsBase.Name = info.GetString(PersistenceNames.FrameName);
            framePropertiesAsBase.UserComment = info.GetString(PersistenceNames.UserComment);
            framePropertiesAsBase.UseChannelDefaults = info.GetBoolean(PersistenceNames.UseChannelDefaults);
            // GetObjectData adds Parity, SSMTypeRaw and SDITypeRaw as enum values; here they are
            // read back through integer getters and cast to their enums.
            framePropertiesAsBase.Parity = (A429Parity)info.GetInt32(PersistenceNames.Parity);
            framePropertiesAsBase.GapTime = info.GetDouble(PersistenceNames.GapTime);
            // The label is stored under the key named CANID, and the write side uses the same key,
            // so renaming it on one side only breaks loading.
            framePropertiesAsBase.Label = info.GetUInt32(PersistenceNames.CANID);
            // Channel is stored as an object, so it is read with GetValue and an explicit type
            // rather than a primitive getter.
            framePropertiesAsBase.Channel = (ApplicationChannel)info.GetValue(PersistenceNames.Channel, typeof(ApplicationChannel));
            framePropertiesAsBase.SSMTypeRaw = (RawSSMType)info.GetUInt32(PersistenceNames.RawSSMTypeCode);
            framePropertiesAsBase.SDITypeRaw = (RawSDIType)info.GetUInt32(PersistenceNames.RawSDITypeCode);

            // Data
            int payloadLength = info.GetInt32(PersistenceNames.PayloadLength);
            // Each byte has its own key, formed by appending its index to PayloadByte; for
            // example, index 2 is read from "PayloadByte2". A stored length of 0 gives an empty
            // array.
            mFramePayload = new byte[payloadLength];
            for (int i = 0; i < payloadLength; i++)
            {
                mFramePayload[i] = info.GetByte(PersistenceNames.PayloadByte + i);
            }

            // ignore warnings about serialization version
            info.ReadSerializationVersion(typeof(FramePersistor));
        }

        private void ReadDatabaseFrameInfo(SerializationInfo info, StreamingContext context)
        {
            // Both as-casts leave the target null if the stored value has another type; the
            // constructor afterwards replaces a null settings collection with an empty one.
            FrameDBEntry = info.GetValue(PersistenceNames.FrameDBEntry, typeof(DatabaseFrameEntry)) as DatabaseFrameEntry;
            mSignalSettings = info.GetValue(PersistenceNames.SignalSettings, typeof(DataCollection<SignalSettingsPersistor>)) as DataCollection<SignalSettingsPersistor>;
        }

        /// <summary>
        /// Key strings shared by reading and writing; changing a value makes records saved under
        /// the old key unreadable for that field.
        /// </summary>
        private static class PersistenceNames
        {
            internal static readonly string FrameName = "FrameName";
            internal static readonly string UserComment = "UserComment";
            internal static readonly string Parity = "Parity";
            internal static readonly string GapTime = "GapTime";
            internal static readonly string UseChannelDefaults = "UseChannelDefaults";
            internal static readonly string CANID = "CANID";
            internal static readonly string Channel = "Channel";
            internal static readonly string RawSSMTypeCode = "SSMTypeRaw";
            internal static readonly string RawSDITypeCode = "SDITypeRaw";
            internal static readonly string PayloadLength = "PayloadLength";
            internal static readonly string PayloadByte = "PayloadByte";
            internal static readonly string FrameType = "FrameType";
            internal static readonly string FrameDBEntry = "FrameDBEntry";
            internal static readonly string SignalSettings = "SignalSettings";
        }

        #endregion Reading from a FrameModel

        #region Writing into a FrameModel

        /// <summary>
        /// Writes the common word fields and payload for every frame, then the database entry and a
        /// newly built signal-settings collection only when the word has a database entry, and the
        /// frame type last. SerializationInfo looks values up by key, so the type can be written
        /// last even though the reader needs it first.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceNames.FrameName, mFrame.Name);
            info.AddValue(PersistenceNames.UserComment, mFrame.UserComment);
            info.AddValue(PersistenceNames.Parity, mFrame.Parity);
            info.AddValue(PersistenceNames.GapTime, mFrame.GapTime);
            info.AddValue(PersistenceNames.UseChannelDefaults, mFrame.UseChannelDefaults);
            info.AddValue(PersistenceNames.CANID, mFrame.Label);
            info.AddValue(PersistenceNames.Channel, mFrame.Channel);

            info.AddValue(PersistenceNames.RawSSMTypeCode, mFrame.SSMTypeRaw);
            info.AddValue(PersistenceNames.RawSDITypeCode, mFrame.SDITypeRaw);

            info.AddValue(PersistenceNames.PayloadLength, mFrame.FramePayload.Length);
            int i = 0;
            foreach (byte b in mFrame.FramePayload)
            {
                // Mirrors the read loop: byte i goes under PayloadByte followed by i, matching the
                // PayloadLength written just above.
                info.AddValue(PersistenceNames.PayloadByte + i, b);
                i++;
            }

            // Frame Type specific data
            PersistentFrameType frameType = PersistentFrameType.Invalid;
            if (mFrame != null)
            {
                if (mFrame.FrameDBEntry != null)
                {
                    // A database entry marks the record as DatabaseCAN, so the reader will also
                    // look for FrameDBEntry and SignalSettings.
                    frameType = PersistentFrameType.DatabaseCAN;
                }
                else
                {
                    frameType = PersistentFrameType.RawCAN;
                }
            }

            if (mFrame.FrameDBEntry != null)
            {
                info.AddValue(PersistenceNames.FrameDBEntry, mFrame.FrameDBEntry);

                // The collection is rebuilt on each call from the word's current signals; null
                // entries from GetAllFrameSignals are skipped.
                mSignalSettings = new DataCollection<SignalSettingsPersistor>();
                foreach (FrameSignalBase frameSignal in mFrame.GetAllFrameSignals())
                {
                    if (frameSignal != null)
                    {
                        SignalSettingsPersistor signalSetting = new SignalSettingsPersistor(frameSignal, mSignalGeneratorAccess);
                        mSignalSettings.Add(signalSetting);
                    }
                }

                info.AddValue(PersistenceNames.SignalSettings, mSignalSettings);
            }

            // Cast to uint because the deserialization constructor reads this key with GetUInt32.
            info.AddValue(PersistenceNames.FrameType, (uint)frameType);
        }

        #endregion Writing into a FrameModel

        #region data

        /// <summary>
        /// Word to be saved; set only by the save-side constructor.
        /// </summary>
        private ARINC429Word mFrame;

        /// <summary>
        /// Frame type read from the record; set only by the deserialization constructor.
        /// </summary>
        private PersistentFrameType mFrameType;

        /// <summary>
        /// Word properties and payload read from the record; GetDeserializedFrame consumes them.
        /// </summary>
        private A429WordProperties mFrameProperties;
        private byte[] mFramePayload;

        /// <summary>
        /// Read from DatabaseCAN records on load, or rebuilt from mFrame on save.
        /// </summary>
        private DataCollection<SignalSettingsPersistor> mSignalSettings;

        /// <summary>
        /// Handed to every SignalSettingsPersistor created in GetObjectData.
        /// </summary>
        private INativeSignalGeneratorAccess mSignalGeneratorAccess;

        #endregion data

        #region Helper classes

        /// <summary>
        /// The numeric value is what gets stored, so member order fixes the saved codes: Invalid is
        /// 0, RawCAN 1, DatabaseCAN 2.
        /// </summary>
        private enum PersistentFrameType
        {
            Invalid,
            RawCAN,
            DatabaseCAN
        }

        #endregion Helper classes
    }
}
