/*
 * Keeps a flat set of tree list entries in step with a schedule table list: one entry per schedule
 * table, followed by one per slot of that table. The constructor subscribes to the table list, and
 * each added table subscribes to its slot list; the handlers add or remove entries for added or
 * deleted items. Dispose undoes these subscriptions and removes the table entries, so a disposed
 * adapter stops reacting to model changes.
 */
using System.ComponentModel;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;

namespace JaldaNex.LIN.InteractiveScheduler.View.DataAdapters
{
  /// <summary> Handles the data object list to display schedule table entries in the tree list.</summary>
  internal class ScheduleTableTreeListDataAdapter : BaseDataAdapter<ScheduleTableTreeListData>
  {
    private readonly IScheduleTableList mScheduleTables;

    public ScheduleTableTreeListDataAdapter(ExtendedTreeList treeList, IScheduleTableList scheduleTables)
      : base(treeList)
    {
      if (scheduleTables == null)
      {
        throw new System.ArgumentNullException("scheduleTables");
      }

      mScheduleTables = scheduleTables;
      // The handler is attached before the existing tables are walked; tables added later arrive
      // only through it.
      mScheduleTables.ListChanged += ScheduleTablesListChanged;
      foreach (IScheduleTable sheduleTable in mScheduleTables)
      {
        AddScheduleTableToList(sheduleTable);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        mScheduleTables.ListChanged -= ScheduleTablesListChanged;
        foreach (var shedule in mScheduleTables)
        {
          RemoveScheduleTableFromList(shedule);
        }
      }
    }

    private void AddScheduleTableToList(IScheduleTable table)
    {
      // The slot list is hooked before its current slots are added; a table entry carries the
      // table and no slot, a slot entry the slot and no table.
      table.Slots.ListChanged += SlotsListChanged;
      Add(new ScheduleTableTreeListData(TreeList, table, null));

      foreach (var slot in table.Slots)
      {
        AddSlotToList(slot);
      }
    }

    private void RemoveScheduleTableFromList(IScheduleTable table)
    {
      // Unhooking here keeps slot changes of a removed table from adding entries to this adapter.
      table.Slots.ListChanged -= SlotsListChanged;
      RemoveNetworkTreeItemsOfElement(table);
    }

    private void AddSlotToList(ISlot slot)
    {
        Add(new ScheduleTableTreeListData(TreeList, null, slot));
    }
    private void RemoveSlotFromList(ISlot slot)
    {
      RemoveNetworkTreeItemsOfElement(slot);
    }

    #region Event handling

    private void ScheduleTablesListChanged(object sender, ListChangedEventArgs e)
    {
      PropertyListContainerChangedEventArgs args = e as PropertyListContainerChangedEventArgs;
      // Events without container args or for other item types are ignored, and only ItemAdded and
      // ItemDeleted change the entries; any other change type falls through the switch untouched.
      if ((args == null) || !(args.ListItem is IScheduleTable))
      {
        return;
      }

      switch (e.ListChangedType)
      {
        case ListChangedType.ItemAdded: // New item added
          AddScheduleTableToList((IScheduleTable) args.ListItem);
          break;
        case ListChangedType.ItemDeleted: // Item Removed
          RemoveScheduleTableFromList((IScheduleTable) args.ListItem);
          break;
      }
    }

    private void SlotsListChanged(object sender, ListChangedEventArgs e)
    {
      PropertyListContainerChangedEventArgs args = e as PropertyListContainerChangedEventArgs;
      // Same filter as for tables: only slot items in container events are handled.
      if ((args == null) || !(args.ListItem is ISlot))
      {
        return;
      }

      switch (e.ListChangedType)
      {
        case ListChangedType.ItemAdded: // New item added
          AddSlotToList((ISlot) args.ListItem);
          break;
        case ListChangedType.ItemDeleted: // Item Removed
          RemoveSlotFromList((ISlot) args.ListItem);
          break;
      }
    }

    #endregion
  }
}
