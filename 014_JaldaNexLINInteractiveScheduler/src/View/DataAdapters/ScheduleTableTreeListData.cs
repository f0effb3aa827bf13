/*
 * Wraps either one schedule table or one slot as a single tree-list row, and exposes Name,
 * FrameId, Active, Type, Delay, Index and an image index for binding. Exactly one of the two model
 * objects is held, and every property branches on which one it is. Table rows get fixed defaults
 * for the slot-only properties and ignore writes to them. Edits are not applied to the model
 * directly: setters hand the frame, slot or table together with the new value to
 * SendChangePropertyValueCommand. The constructor assigns both fields before it calls
 * RegisterEventHandler.
 */
using System;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;

namespace JaldaNex.LIN.InteractiveScheduler.View.DataAdapters
{
    internal class ScheduleTableTreeListData : BaseTreeListData, IActivatable
    {
        /// <summary>
        /// Exactly one of ScheduleTableData and SlotData is non-null; the constructor enforces this
        /// and nothing here reassigns them.
        /// </summary>
        public IScheduleTable ScheduleTableData { get; private set; }
        public ISlot SlotData { get; private set; }

        /// <summary>
        /// Gets the image index of the row.
        /// </summary>
        /// <value>
        /// The image index.
        /// </value>
        public int ImageIndex
        {
            get
            {
                // Slot rows use image 2. Table rows use 0 for a database table and 1 for any other
                // table type.
                if (ScheduleTableData == null)
                {
                    return 2;
                }

                return ScheduleTableData.Type == ScheduleTableType.DatabaseTable ? 0 : 1;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Name
        {
            get
            {
                // A slot row shows its frame's name, so the setter below renames the frame rather
                // than the slot.
                return SlotData == null ? ScheduleTableData.Name : SlotData.Frame.Name;
            }

            set
            {
                // The change goes to the slot's frame for slot rows and to the table for table
                // rows, matching the getter.
                if (SlotData != null)
                {
                    SendChangePropertyValueCommand(SlotData.Frame, value);
                }
                else
                {
                    SendChangePropertyValueCommand(ScheduleTableData, value);
                }
            }
        }

        /// <summary>
        /// Gets the index within the parent.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int Index
        {
            get
            {
                // Gives the wrapped object's position in its parent. Returns -1 when the parent is
                // null or is not an IPropertyListContainer.
                IPropertyListContainer parentPropertyListContainer = GetDataObject().Parent as IPropertyListContainer;
                if (parentPropertyListContainer == null)
                {
                    return -1;
                }

                return parentPropertyListContainer.IndexOf(GetDataObject());
            }
        }

        public byte FrameId
        {
            get
            {
                // Table rows report frame id 0 and ignore writes.
                return SlotData == null ? (byte) 0 : SlotData.Frame.FrameId;
            }

            set
            {
                if (SlotData == null)
                {
                    return;
                }

                SendChangePropertyValueCommand(SlotData.Frame, value);
            }
        }

        public bool Active
        {
            get
            {
                // Table rows always report true, and writes to them are dropped.
                return SlotData == null ? true : SlotData.Active;
            }

            set
            {
                if (SlotData == null)
                {
                    return;
                }

                SendChangePropertyValueCommand(SlotData, value);
            }
        }

        public SlotType Type
        {
            get
            {
                // Table rows report UnconditionalFrameSlot and ignore writes.
                return SlotData == null ? SlotType.UnconditionalFrameSlot : SlotData.Type;
            }

            set
            {
                if (SlotData == null)
                {
                    return;
                }

                SendChangePropertyValueCommand(SlotData, value);
            }
        }

        public double Delay
        {
            get
            {
                // Table rows report a delay of 0.0 and ignore writes.
                return SlotData == null ? 0.0 : SlotData.Delay;
            }

            set
            {
                if (SlotData == null)
                {
                    return;
                }

                SendChangePropertyValueCommand(SlotData, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleTableTreeListData"/> class.
        /// Exactly one of <see cref="IScheduleTable"/> and <see cref="ISlot"/> must be given.
        /// </summary>
        /// <param name="treeList">The parent TreeList control.</param>
        /// <param name="scheduleTableData">The <see cref="IScheduleTable"/> data object.</param>
        /// <param name="slotData">The <see cref="ISlot"/> data object.</param>
        public ScheduleTableTreeListData(ExtendedTreeList treeList, IScheduleTable scheduleTableData, ISlot slotData)
            : base(treeList)
        {
            // The two null tests are equal when both arguments are null or both are set. So
            // (table, null) and (null, slot) pass, while (null, null) and (table, slot) throw.
            if ((scheduleTableData == null) == (slotData == null))
            {
                throw new ArgumentException("Exactly one argument must not be null.");
            }

            ScheduleTableData = scheduleTableData;
            SlotData = slotData;

            RegisterEventHandler();
        }

        protected override ICloneableObject GetDataObject()
        {
            // The cast gives both operands of ?? a common type. The result is whichever of the two
            // objects is set.
            return (ICloneableObject) ScheduleTableData ?? SlotData;
        }

        protected override void OnDataObjectPropertyChanged(ExtendedPropertyChangedEventArgs e)
        {
            // For a table row, change events raised by its children are not passed to the base
            // handler. A slot row's events and a table's own events always reach it.
            bool examinedOnChildPropertyChange = ScheduleTableData != null && e.IsChildEvent;
            if (!examinedOnChildPropertyChange)
            {
                base.OnDataObjectPropertyChanged(e);
            }
        }

        public override int ParentID
        {
            get
            {
                // Table rows and slots without a parent return 0; any other slot returns its
                // parent's ParentID.
                return SlotData == null || SlotData.Parent == null ? 0 : SlotData.Parent.ParentID;
            }
        }

        public override bool IsPropertyReadOnly(string propertyName)
        {
            // On a table row only Name is editable; every other property name reports read-only.
            if (ScheduleTableData != null)
            {
                return propertyName != nameof(Name);
            }

            // A sporadic slot's frame id is always read-only, before the frame is consulted.
            if (SlotData != null && SlotData.Type == SlotType.SporadicFrameSlot && propertyName == nameof(FrameId))
            {
                return true;
            }

            // FrameId and Name write to the frame, so for other slots with a frame the frame's own
            // read-only rule decides. Everything else falls to the base.
            if (SlotData != null && SlotData.Frame != null)
            {
                if (propertyName == nameof(FrameId) || propertyName == nameof(Name))
                {
                    return SlotData.Frame.IsPropertyReadOnly(propertyName);
                }
            }

            return base.IsPropertyReadOnly(propertyName);
        }
    }
}
