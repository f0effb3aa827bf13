/*
 * Holds a network's schedule tables in order and filters them by ScheduleTableType. When a saved
 * list is loaded, only tables that are not user-defined are kept and the others are disposed, so
 * user-defined tables never survive deserialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
	[Versionable(1, 0, 0)]
	[Serializable()]
    internal class ScheduleTableList : SerializablePropertyListContainer<IScheduleTable>, IScheduleTableList
	{
        #region Properties

        [Browsable(false)]
        [IgnoreDataMember()]
        public INetwork Network
        {
            get { return FindParentWhichImplementsInterface<INetwork>(); }
        }

        [Browsable(false)]
        [IgnoreDataMember()]
        public INode Node
        {
            get 
            {
                INetwork network = Network;
                // Null when the list has no INetwork ancestor.
                return (network == null) ? null : network.GetMasterNode();
            }
        }

        #endregion

        #region Methods
        public ScheduleTableList()
            : base()
        { }

        /// <summary>
        /// Runs after the base has restored every stored table, so the filter below sees the full
        /// loaded list.
        /// </summary>
        protected ScheduleTableList(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Remove all user-defined ScheduleTables
            // To delete them we need an extra loop
            // It is not possible to call Remove(...) inside of the loop of DoForEach(...) because the
			// collection would be changed inside of the loop
            IScheduleTable[] scheduleTablesToDelete = this.Where(s => s.Type == ScheduleTableType.UserDefinedTable).ToArray();

            foreach (IScheduleTable scheduleTable in scheduleTablesToDelete)
            {
                // A table is disposed only when Remove reports that it was actually removed.
                if (this.Remove(scheduleTable))
                {
                    scheduleTable.Dispose();
                }
            }
        }

        public IList<IScheduleTable> GetScheduleTablesByType(ScheduleTableType type)
        {
            // Returns a new list, which is empty when no table has that type, so callers can
            // change it without touching this container.
            return this.Where(s => s.Type == type).ToList();
        }
		#endregion
	}
}
