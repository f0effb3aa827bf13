/*
 * Models one LIN schedule table as a node in the model tree, holding its name, its table type and
 * an ordered list of slots. Index, ActiveSlots, CycleTime, Network and Node are computed from the
 * parent chain and the slots on each read, and are not serialized. RefreshDatabaseConnection links
 * a database table to the database schedule table of the same name. It then resizes the slot list
 * to match that table and has every slot refresh itself, so the table must be refreshed before its
 * slots. A database table reports every property as read-only.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters;
using JaldaNex.Serialization;
using Vector.COMdbLib;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    [Versionable(1, 0, 0)]
    [Serializable()]
    internal class ScheduleTableDataModel : RuntimeConfigurationEntry, IScheduleTable
    {
        #region Properties
        [LocalizableCategory("Category_ScheduleTableProperties")]
        [LocalizableDisplayName("DisplayName_Name")]
        public string Name
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        [IgnoreDataMember()]
        [LocalizableDisplayName("DisplayName_TableIndex")]
        [LocalizableCategory("Category_ScheduleTableProperties")]
        public int Index
        {
            get
            {
                // The index of a ScheduleTable is its position inside of the model-tree
                // This information is only known by the ScheduleTable container
                IPropertyListContainer scheduleTableContainer = (Parent as IPropertyListContainer);
                // Returns -1 while the table has no list-container parent, for example before it
                // is added or after it is removed.
                return (scheduleTableContainer != null) ? scheduleTableContainer.IndexOf(this) : -1;
            }
        }

        [LocalizableCategory("Category_ScheduleTableProperties")]
        [LocalizableDisplayName("DisplayName_ActiveSlots")]
        [IgnoreDataMember()]
        public string ActiveSlots
        {
            get
            {
                // Inactive slots count in the denominator, so three active slots out of four give
                // 3/4.
                return string.Format("{0}/{1}", Slots.Where(s => s.Active).Count(), Slots.Count);
            }
        }

        [LocalizableCategory("Category_ScheduleTableProperties")]
        [LocalizableDisplayName("DisplayName_CycleTime")]
        [TypeConverter(typeof(DoubleTypeConverter))]
        [IgnoreDataMember()]
        public double CycleTime
        {
            get
            {
                // Sums the delays of every slot, active or not: slots of 10, 10 and 20 give 40,
                // and an empty table gives 0.
                return Slots.Sum(s => s.Delay);
            }
        }

        [Browsable(false)]
        public ScheduleTableType Type 
        {
            get { return GetPropertyValue<ScheduleTableType>(); }
            // The setter is protected, so the type is fixed by the constructor or by
            // deserialization.
            protected set { SetPropertyValue(value); }
        }

        [Browsable(false)]
        public ISlotList Slots
        {
            get { return GetPropertyValue<ISlotList>(); }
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
        public  Interfaces.INode Node
        {
            get 
            {
                INetwork network = Network;
                // Null when the table is not under a network.
                return (network == null) ? null : network.GetMasterNode();
            }
        }

        [IgnoreDataMember()]
        [Browsable(false)]
        public override InteractiveSchedulerEntryType EntryType
        {
            get { return InteractiveSchedulerEntryType.ScheduleTable; }
        }

        #endregion

        #region Methods

        public ScheduleTableDataModel()
            : this(string.Empty, ScheduleTableType.UserDefinedTable)
        {
        }

        /// <summary>
        /// Starts with an empty SlotList; slots are added later by the user or by
        /// RefreshDatabaseConnection.
        /// </summary>
        public ScheduleTableDataModel(string name, ScheduleTableType type)
            : base(1)
        {
            Name = name;
            Type = type;

            Slots = new SlotList();
        }

        protected ScheduleTableDataModel(SerializationInfo info, StreamingContext context)
            : base (info, context, 1)
        { }



        /// <summary>
        /// Only a database table on a network with a valid database connection is looked up, by
        /// name; user-defined or detached tables are always unlinked.
        /// </summary>
        public override void RefreshDatabaseConnection()
        {
            // Search database object
            if (Type == ScheduleTableType.DatabaseTable && Network != null && Network.IsDatabaseConnectionValid)
            {
                DatabaseObject = (Network.DatabaseObject as ILINBus).LINScheduleTables.GetLINScheduleTableByName(Name);
                IsConnectedToDatabaseObject = (DatabaseObject != null);
            }
            else
            {
                DatabaseObject = null;
                IsConnectedToDatabaseObject = false;
            }

            // Slots are trimmed and padded at the end, so each slot's Index lines up with the
            // database slot at the same position. With 5 local slots and 3 in the database, the
            // last two are removed and disposed; with 2 local and 4 in the database, two default
            // slots are appended.
            if (IsDatabaseConnectionValid)
            {
                ILINScheduleTable databaseScheduleTable = (ILINScheduleTable)DatabaseObject;

                Name = databaseScheduleTable.Name;

                while (Slots.Count > databaseScheduleTable.Slots.Count)
                {
                    ISlot slot = Slots.Last();
                    Slots.Remove(slot);

                    slot.Dispose();
                }

                while (Slots.Count < databaseScheduleTable.Slots.Count)
                {
                    // There are less slots in my network slot container, so add a new slot
                    // The data will be filled inside of the refresh-method (see last lines of the method)
                    Slots.Add(new SlotDataModel());
                }
            }

            // Runs for every table type, because each slot decides its own link from this table's
            // DatabaseObject and its own Index, which is why the resize has to come first.
            foreach (ISlot slot in Slots)
            {
                slot.RefreshDatabaseConnection();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Dispose membervariable before calling dispose of base class, because calling SetPropertyValue(...)
            // after DisposePropertyAndSetToNull(...) will raise an OnPropertyChanged event and an exception will be
            // thrown because of trying to access a disposed object inside of ModelNodeViewAdapter.AdjustPropertyGridItem(...)
            if (disposing)
            {
                // Disposes the slot list and nulls the property while this object is still intact.
                DisposePropertyAndSetToNull(this, t => t.Slots, true);
            }

            base.Dispose(disposing);
        }

        public override bool IsPropertyReadOnly(string propertyName)
        {
            // Return true if the table is a database table
            // No modification of a database table is possible
            return (Type == ScheduleTableType.DatabaseTable) || base.IsPropertyReadOnly(propertyName);
        }
        #endregion
    }
}
