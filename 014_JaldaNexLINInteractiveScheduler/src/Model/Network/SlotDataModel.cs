/*
 * Models one slot of a schedule table: whether it is active, its slot type, its delay and the
 * frame it carries. Index, Network, ScheduleTable and Node are computed from the parent chain on
 * each read and are not serialized. RefreshDatabaseConnection links the slot to the database slot
 * at the same position in the parent table's database object and copies the type and delay from
 * it. It then refreshes the frame and turns free-format slots whose third data byte is 178 into
 * read-by-identifier slots. In a database table only Active can be edited, and only with
 * scheduler-control permission.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters;
using JaldaNex.Serialization;
using Vector.COMdbLib;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class SlotDataModel : RuntimeConfigurationEntry, ISlot
    {
        #region Properties

        [LocalizableCategory("Category_SlotProperties")]
        [LocalizableDisplayName("DisplayName_SlotIndex")]
        [IgnoreDataMember()]
        public int Index
        {
            get 
            {
                // The index of a slot is its position inside of the model-tree
                // This information is only known by the slot container
                IPropertyListContainer slotContainer = (Parent as IPropertyListContainer);
                // Returns -1 while the slot is outside a list container; otherwise this index
                // selects the database slot in RefreshDatabaseConnection.
                return (slotContainer != null) ? slotContainer.IndexOf(this) : -1; 
            }
        }

        [LocalizableCategory("Category_SlotProperties")]
        [LocalizableDisplayName("DisplayName_Active")]
        public bool Active
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        [LocalizableCategory("Category_SlotProperties")]
        [LocalizableDisplayName("DisplayName_SlotType")]
        [TypeConverter(typeof(LocalizableEnumTypeConverter<SlotType>))]
        public SlotType Type
        {
            get { return GetPropertyValue<SlotType>(); }
            set { SetPropertyValue(value); }
        }

        [LocalizableCategory("Category_SlotProperties")]
        [LocalizableDisplayName("DisplayName_Delay")]
        [TypeConverter(typeof(DoubleTypeConverter))]
        public double Delay
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        [LocalizableCategory("Category_FrameProperties")]
        [LocalizableDisplayName("DisplayName_Frame")]
        [TypeConverter(typeof(NestedPropertyListObjectConverter))]
        public Interfaces.IFrame Frame
        {
            get { return GetPropertyValue<Interfaces.IFrame>(); }
            protected set { SetPropertyValue(value); }
        }

        [IgnoreDataMember()]
        [Browsable(false)]
        public INetwork Network
        {
            get { return FindParentWhichImplementsInterface<INetwork>(); }
        }

        [IgnoreDataMember()]
        [Browsable(false)]
        public IScheduleTable ScheduleTable
        {
            get { return FindParentWhichImplementsInterface<IScheduleTable>(); }
        }

        [IgnoreDataMember()]
        [Browsable(false)]
        public Interfaces.INode Node
        {
            get 
            {
                INetwork network = Network;
                // Null when the slot is not under a network.
                return (network == null) ? null : network.GetMasterNode();
            }
        }

        [IgnoreDataMember()]
        [Browsable(false)]
        public override InteractiveSchedulerEntryType EntryType
        {
            get { return InteractiveSchedulerEntryType.ScheduleTableSlot; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Defaults for a new slot are active, unconditional frame slot, delay 10 and a fresh
        /// frame; the parent table appends such slots when padding its list to the database size.
        /// </summary>
        public SlotDataModel()
            : base(1)
        {
            Active = true;
            Type = SlotType.UnconditionalFrameSlot;
            Delay = 10;
            Frame = new FrameDataModel();
        }

        protected SlotDataModel(SerializationInfo info, StreamingContext context)
            : base (info, context, 1)
        { }

        /// <summary>
        /// The parent table must be refreshed first, because its DatabaseObject and connection
        /// state are read here.
        /// </summary>
        public override void RefreshDatabaseConnection()
        {
            // Search database object
            if (ScheduleTable != null && ScheduleTable.IsDatabaseConnectionValid)
            {
                ILINScheduleTable scheduleTable = ScheduleTable.DatabaseObject as ILINScheduleTable;

                // Matching is by position, so slot 2 of the list links to database slot 2; an
                // Index at or past the database slot count leaves the slot unlinked.
                if (scheduleTable != null && Index < scheduleTable.Slots.Count)
                {
                    DatabaseObject = scheduleTable.Slots[(uint)Index];
                    IsConnectedToDatabaseObject = (DatabaseObject != null);
                }
                else
                {
                    DatabaseObject = null;
                    IsConnectedToDatabaseObject = false;
                }
            }
            else
            {
                DatabaseObject = null;
                IsConnectedToDatabaseObject = false;
            }

            if (IsDatabaseConnectionValid && DatabaseObject is ILINScheduleTableSlot)
            {
                ILINScheduleTableSlot slot = (ILINScheduleTableSlot)DatabaseObject;

                // The database slot type value is cast numerically onto SlotType.
                SlotType type = (SlotType)slot.SlotType;

                byte[] rData = slot.GetDataBytes();

                // The length check keeps rData[2] in range; a four-byte free-format payload with
                // 178 in its third byte becomes a read-by-identifier slot.
                if (type == SlotType.FreeFormatSlot && rData.Length >= 3)
                {
                    if (rData[2] == 178) // value of public enum "READBYIDENTIFIER_REQ_SID" from CANoeLinEx is 178
                    {
                        type = SlotType.ReadByIdentifierSlot;
                    }
                }

                Type = type; // Type is stored as read-only, but initialised here
                Delay = slot.SlotDelay;
            }

            // Runs whether or not the slot is linked, so the frame refreshes its own database link
            // every time.
            Frame.RefreshDatabaseConnection();

            // Repeats the read-by-identifier check on the frame's raw data, which also covers
            // slots whose type was not taken from the database.
            if (Type == SlotType.FreeFormatSlot && Frame.RawData[2] == 178)
            {
                Type = SlotType.ReadByIdentifierSlot;
            }

        }

        protected override void Dispose(bool disposing)
        {            
            // Dispose membervariable before calling dispose of base class, because calling SetPropertyValue(...)
            // after DisposePropertyAndSetToNull(...) will raise an OnPropertyChanged event and an exception will be
            // thrown because of trying to access a disposed object inside of ModelNodeViewAdapter.AdjustPropertyGridItem(...)
            if (disposing)
            {
                // Dispose Frame
                DisposePropertyAndSetToNull(this, t => t.Frame, true);
            }

            base.Dispose(disposing);
        }

        public override bool IsPropertyReadOnly(string propertyName)
        {
            IScheduleTable scheduleTable = ScheduleTable;

            // A detached slot is fully read-only; in a database table every property except Active
            // is read-only, so a request for Delay returns true at once.
            if(scheduleTable == null || (scheduleTable.Type == ScheduleTableType.DatabaseTable && propertyName != "Active" ))
            {
                return true;
            }
            
            // In the remaining cases the base rules apply, every property is read-only without a
            // network, and Active also needs CanControlScheduler; Active in a database table
            // reaches only this check.
            return base.IsPropertyReadOnly(propertyName)
                    || scheduleTable.Network == null
                    || (propertyName == "Active" && !scheduleTable.Network.Permissions.CanControlScheduler);
        }
        #endregion
    }
}
