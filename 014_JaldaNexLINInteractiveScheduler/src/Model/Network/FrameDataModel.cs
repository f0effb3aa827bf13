using System;
using System.Linq;
using System.ComponentModel;
using Vector.COMdbLib;
using JaldaNex.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using System.Linq.Expressions;
using JaldaNex.LIN.InteractiveScheduler.Utilities;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    /// <summary>
    /// Implementation of frame interface.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    class FrameDataModel :
        RuntimeConfigurationEntry,
        Interfaces.IFrame
    {
        #region Properties

        #region Properties in Frame Properties category.

        /// <summary>
        /// Name of the frame.
        /// </summary>
        [LocalizableDisplayName("DisplayName_Name")]
        [LocalizableCategory("Category_FrameProperties")]
        public string Name
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Flag which determines whether the message shall be send or not.
        /// </summary>
        [LocalizableDisplayName("DisplayName_Active")]
        [LocalizableCategory("Category_FrameProperties")]
        public bool Active
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// ID of the frame.
        /// </summary>
        [LocalizableDisplayName("DisplayName_FrameId")]
        [LocalizableCategory("Category_FrameProperties")]
        [TypeConverter(typeof(DecHexTypeConverter))]
        public byte FrameId
        {
            get { return GetPropertyValue<byte>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// DLC (Data Length Code) of the frame.
        /// </summary>
        [LocalizableDisplayName("DisplayName_Dlc")]
        [LocalizableCategory("Category_FrameProperties")]
        [TypeConverter(typeof(LocalizableEnumTypeConverter<DataLengthCode>))]
        public DataLengthCode Dlc
        {
            get { return GetPropertyValue<DataLengthCode>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// How the frame is sent.
        /// </summary>
        [LocalizableDisplayName("DisplayName_SendType")]
        [LocalizableCategory("Category_FrameProperties")]
        [TypeConverter(typeof(LocalizableEnumTypeConverter<FrameSendType>))]
        public FrameSendType SendType
        {
            get { return GetPropertyValue<FrameSendType>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Checksum model of the frame.
        /// </summary>
        [LocalizableDisplayName("DisplayName_ChecksumModel")]
        [LocalizableCategory("Category_FrameProperties")]
        [TypeConverter(typeof(LocalizableEnumTypeConverter<ChecksumModel>))]
        public ChecksumModel ChecksumModel
        {
            get { return GetPropertyValue<ChecksumModel>(); }
            set { SetPropertyValue(value); }
        }        

        /// <summary>
        /// Trigger which triggers the send of the message.
        /// </summary>
        [LocalizableDisplayName("DisplayName_Trigger")]
        [LocalizableCategory("Category_FrameProperties")]
        public IFrameTrigger Trigger
        {
            get { return GetPropertyValue<IFrameTrigger>(); }
            set { SetPropertyValue(value); }
        }

        #endregion

        #region Non-browsable properties


        /// <summary>
        /// Type of the frame.
        /// </summary>
        [Browsable(false)]
        public FrameType Type
        {
            get { return GetPropertyValue<FrameType>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Raw data of the frame.
        /// </summary>
        [Browsable(false)]
        public IFrameRawData RawData
        {
            get { return GetPropertyValue<IFrameRawData>(); }
            protected set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Signals provided by this frame.
        /// </summary>
        [Browsable(false)]
        public ISignalList SignalList
        {
            get { return GetPropertyValue<ISignalList>(); }
            protected set { SetPropertyValue(value); }
        }

        #endregion

        #region Non-persistent properties

        /// <summary>
        /// Network the frame belongs to.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.Serialization.IgnoreDataMember]
        public INetwork Network
        {
            get { return FindParentWhichImplementsInterface<INetwork>(); }
        }

        /// <summary>
        /// Node the frame belongs to.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.Serialization.IgnoreDataMember]
        public Interfaces.INode Node
        {
            get { return Parent is INodeMember ? (Parent as INodeMember).Node : null; }
        }

        #endregion



        /// <summary>
        /// Type of the entry.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.Serialization.IgnoreDataMember]
        public override InteractiveSchedulerEntryType EntryType
        {
            get
            {
                return InteractiveSchedulerEntryType.Frame;
            }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public FrameDataModel()
            : base()
        {
            // Defaults for a new frame: active, 8 data bytes, sent as a response, unconditional
            // type.
            Active = true;
            Dlc = DataLengthCode.Dlc8;
            SendType = FrameSendType.Response;
            Trigger = new FrameTriggerDataModel();
            Type = FrameType.UnconditionalFrame;

            // Create raw data object.
            RawData = new FrameRawDataDataModel(null);

            // Create signal list object.
            SignalList = new SignalList();
        }

        /// <summary>
        /// Constructor used for de-serialization purposes.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected FrameDataModel(
             System.Runtime.Serialization.SerializationInfo info,
             System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Method to get a message payload of the frame.
        /// </summary>
        /// <returns>Current message payload.</returns>
        public JaldaNex.Miscellaneous.InteractiveGenerator.IMessagePayload GetPayload()
        {
            // A fresh payload object is built from RawData on every call.
            return new MessagePayload(RawData);
        }

        /// <summary>
        /// Method to re-read all values from the database.
        /// </summary>
        public override void RefreshDatabaseConnection()
        {
            var scheduleTableSlot = Parent as ISlot;

            // Get the corresponding message database object.
            if ((scheduleTableSlot != null) && (scheduleTableSlot.IsDatabaseConnectionValid))
            {
                // A frame placed in a valid schedule table slot takes its database frame from that
                // slot, which wins over a lookup by ID on the network.
                DatabaseObject = (scheduleTableSlot.DatabaseObject as ILINScheduleTableSlot).LINFrame;
            }
            else if ((Network != null) && (Network.IsDatabaseConnectionValid))
            {
                // Network-level frames are looked up by their current FrameId, so changing FrameId
                // before a refresh changes which database frame is picked.
                DatabaseObject = (Network.DatabaseObject as ILINBus).LINFrames.GetLINFrameByID(FrameId);
            }
            else
            {
                // With neither a valid slot nor a valid network, the link to the database object
                // is cleared.
                DatabaseObject = null;
            }

            // IsConnectedToDatabaseObject is only ever set here, never reset, so a frame once
            // connected keeps that flag even after DatabaseObject becomes null.
            if (DatabaseObject != null)
            {
                IsConnectedToDatabaseObject = true;
            }

            // Without a valid connection the values held locally are kept unchanged.
            if (!IsDatabaseConnectionValid)
            {
                return;
            }
            else
            {
                var linFrame = DatabaseObject as ILINFrame;

                Name = linFrame.Name;
                // The database ID is narrowed to a byte to match FrameId, so any bits above the
                // low eight are dropped.
                FrameId = (byte)linFrame.ID;
                // The size goes through byte before the enum cast, so DataLengthCode values must
                // equal the byte length, e.g. a size of 8 maps to the value of Dlc8.
                Dlc = (DataLengthCode)(byte)linFrame.Size;
                Type = (FrameType)linFrame.FrameType;
                ChecksumModel = (ChecksumModel)linFrame.CSModel;

                // Get payload from database. But only if the frame is connected to a valid schedule 
                // table slot. Network level frames don't have signal values.
                if ((scheduleTableSlot != null) && (scheduleTableSlot.IsDatabaseConnectionValid))
                {
                    var dbObject = scheduleTableSlot.DatabaseObject as ILINScheduleTableSlot;
                    var payload = dbObject.GetDataBytes();

                    // At most 8 bytes are copied, and never more than the slot supplies; with a
                    // 4-byte payload, bytes 4 to 7 keep their previous values.
                    for (int i = 0; (i < 8) && (i < payload.Length) ; i++)
                    {
                        RawData[i] = payload[i];
                    }
                }
            }
        }

        #region Disposition

        /// <summary>
        /// Method to dispose resources of this class.
        /// </summary>
        /// <param name="disposing">Flag which determines whether managed ressources shall be disposed as well.</param>
        protected override void Dispose(bool disposing)
        {
            // Trigger, RawData and SignalList are owned by this frame, so they are disposed with
            // it and their properties set to null.
            if (disposing)
            {
                // Dispose properies.
                DisposePropertyAndSetToNull(this, t => t.Trigger, true);
                DisposePropertyAndSetToNull(this, t => t.RawData, true);
                DisposePropertyAndSetToNull(this, t => t.SignalList, true);   
            }

            // Call base class.
            base.Dispose(disposing);
        }

        #endregion
        #region IPropertyList

        /// <summary>
        /// Method to get the names of all properies which shall be visible in the PropertyGrid.
        /// </summary>
        /// <returns>Array of property names.</returns>
        public override string[] GetNamesOfBrowsableProperties()
        {
            var propertyNames = base.GetNamesOfBrowsableProperties().ToList();

            // A sporadic frame hides FrameId, Dlc and ChecksumModel from the PropertyGrid.
            if (Type == FrameType.SporadicFrame)
            {
                propertyNames.RemoveAll(n => (n == "FrameId") ||
                    (n == "Dlc") ||
                    (n == "ChecksumModel"));
            }

            // Inside a slot, Active, SendType and Trigger are hidden, since sending is then driven
            // by the schedule table.
            if (Parent is ISlot)
            {
                propertyNames.RemoveAll(n =>
                    (n == "Active") ||
                    (n == "SendType") ||
                    (n == "Trigger"));
            }

            return propertyNames.ToArray();
        }

        #endregion

        /// <summary>
        /// Method to check whether a given property is readonly.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>True if the property is readonly or false otherwise.</returns>
        public override bool IsPropertyReadOnly(string propertyName)
        {
            var scheduleTableSlot = Parent as ISlot;

            // Every property of a frame inside a database schedule table is read-only, whatever
            // the property name; it is checked before the base class.
            if ((scheduleTableSlot != null) && (scheduleTableSlot.ScheduleTable != null) &&
                (scheduleTableSlot.ScheduleTable.Type == ScheduleTableType.DatabaseTable))
            {
                return true;
            }

            return base.IsPropertyReadOnly(propertyName);
        }
    }
}
