namespace JaldaNex.FlexRay.FilterBlock.Utils
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    using JaldaNex.Database;
    using JaldaNex.DatabaseUtils;
    using Vector.COMdbLib;

    /// <summary>
    /// A static helper method class.
    /// </summary>
    internal class Helper
    {
        #region Constructor(s)

        /// <summary>Initializes a new instance of the <see cref="Helper" /> class.</summary>
        private Helper()
        {
            //// hidden
        }
        #endregion

        #region Method(s)

        /// <summary>
        /// Parses a frame timing identifier.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="slotId">Slot identifier.</param>
        /// <param name="baseCycle">Base cycle value.</param>
        /// <param name="cycleRep">Cycle rep.</param>
        /// <param name="channeMask">Channe mask.</param>
        internal static void ParseFrameTiming(int id, out int slotId, out int baseCycle, out int cycleRep, out int channeMask)
        {
            // Bit layout of a timing identifier: bits 0-15 slot, bits 16-21 base cycle, bits 22-23
            // channel mask, bits 24-31 cycle repetition. For example, 0x04410005 gives slot 5,
            // base cycle 1, channel mask 1 and cycle repetition 4.
            slotId = id & 0xFFFF;
            baseCycle = (id >> 16) & 0x3F;
            channeMask = (id >> 22) & 0x03;
            // A cycle repetition of 128 or more sets the sign bit of id, but the mask applied
            // after the arithmetic shift still yields 0-255.
            cycleRep = (id >> 24) & 0xFF;
        }

        /// <summary>
        /// Creates a new frame identifer based on the given arguments.
        /// </summary>
        /// <param name="slotId">Slot identifier.</param>
        /// <param name="baseCycle">Base cycle.</param>
        /// <param name="cycleRep">Cycle rep.</param>
        /// <param name="channeMask">Channe mask.</param>
        /// <returns>The new frame identifier.</returns>
        internal static int CreateFrameIdentifier(int slotId, int baseCycle, int cycleRep, int channeMask)
        {
            // Inverse of ParseFrameTiming. The inputs are neither masked nor range checked, so an
            // out-of-range value spills into the neighbouring fields. For example, slot 5, base
            // cycle 1, cycle repetition 4 and mask 1 give 0x04410005.
            int frameIdentifier = 0;
            frameIdentifier = slotId;

            int tmpTmg = baseCycle << 16;
            frameIdentifier |= tmpTmg;

            int tmpMsk = channeMask << 22;
            frameIdentifier |= tmpMsk;

            // A cycle repetition of 128 or more makes the result negative. It still parses back
            // correctly through the masks.
            int tmpRepetition = (cycleRep << 24);
            frameIdentifier |= tmpRepetition;

            return frameIdentifier;
        }

        /// <summary>
        /// Gets the display text of the frame.
        /// </summary>
        /// <param name="item">This configured item.</param>
        /// <returns>A string which represents the display text of the frame.</returns>
        internal static string GetDisplayText(IConfiguredFrameFilter item)
        {
            if (item == null)
            {
                return @"-";
            }

            // Without a name or a database connection, the timing text is shown so the row is
            // never blank.
            if (item.Name.Length == 0 || item.HasDBConnection == false)
            {
                return item.Timing;
            }

            return item.Name;
        }

        /// <summary>
        /// Initializes the context menu edit.
        /// </summary>
        /// <param name="view">A given filter control.</param>
        /// <param name="menuStrip">The menu strip instance.</param>
        /// <param name="e">A <see cref="CancelEventArgs" /> instance containing the event data.</param>
        internal static void InitializeContextMenuEdit(IFilterControlView view, ContextMenuStrip menuStrip, CancelEventArgs e)
        {
            List<IMenuCommand> list = new List<IMenuCommand>();
            view.GetCommands(list, CommandMenuType.ContextMenu, MenuGroup.Edit);

            // Cancelling suppresses an empty context menu when the view offers no edit commands.
            if (list.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = false;
            MenuCommands.InitializeContextMenu(menuStrip, list);
        }

        /// <summary>
        /// Gets the data table row from grid row handle.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="rowHandle">The row handle.</param>
        /// <returns>An instance of type <see cref="IConfiguredFilter"/>.</returns>
        private static IConfiguredFilter GetDataTableRowFromGridRowHandle(GridView gridView, int rowHandle)
        {
            return gridView.GetRow(rowHandle) as IConfiguredFilter;
        }

        /// <summary>
        /// Gets the selected grid row items and the currently focused item.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <returns>The list of selected and focused items.</returns>
        internal static List<IConfiguredFilter> GetSelectedAndFocusedGridRowItems(GridView gridView)
        {
            List<IConfiguredFilter> ret = new List<IConfiguredFilter>();

            // The focused row is included even when it is not selected, so a command acts on the
            // row under the cursor.
            foreach (int rowHandle in GetSelectedAndFocusedRowHandlesInternal(gridView))
            {
                IConfiguredFilter dataRow = GetDataTableRowFromGridRowHandle(gridView, rowHandle);
                // Rows that are not configured filters, or that have no row object, are skipped.
                if (dataRow != null)
                {
                    ret.Add(dataRow);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the selected grid row items.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <returns>The list of selected items.</returns>
        internal static List<IConfiguredFilter> GetSelectedGridRowItems(GridView gridView)
        {
            List<IConfiguredFilter> ret = new List<IConfiguredFilter>();
            foreach (int rowHandle in GetSelectedRowHandlesInternal(gridView))
            {
                IConfiguredFilter dataRow = GetDataTableRowFromGridRowHandle(gridView, rowHandle);
                if (dataRow != null)
                {
                    ret.Add(dataRow);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the selected and focused rows handles.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <returns>The list of selected and focused rows handles.</returns>
        private static ICollection<int> GetSelectedAndFocusedRowHandlesInternal(GridView gridView)
        {
            if (gridView == null)
            {
                return new List<int>();
            }

            // The dictionary removes duplicates, so a focused row that is also selected appears
            // only once. Negative handles such as group rows are excluded.
            Dictionary<int, int> handles = new Dictionary<int, int>();

            foreach (var row in gridView.GetSelectedRows())
            {
                if (row >= 0)
                {
                    handles[row] = row;
                }
            }

            if (gridView.FocusedRowHandle >= 0)
            {
                handles[gridView.FocusedRowHandle] = gridView.FocusedRowHandle;
            }

            // Keys are not sorted, so callers must not rely on row order.
            return handles.Keys;
        }

        /// <summary>
        /// Gets the selected rows identifier.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <returns>The list of selected rows handles.</returns>
        private static ICollection<int> GetSelectedRowHandlesInternal(GridView gridView)
        {
            if (gridView == null)
            {
                return new List<int>();
            }

            Dictionary<int, int> handles = new Dictionary<int, int>();

            foreach (var row in gridView.GetSelectedRows())
            {
                if (row >= 0)
                {
                    handles[row] = row;
                }
            }

            return handles.Keys;
        }

        /// <summary>
        /// Gets the selected rows count.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <returns>The amount of selected rows.</returns>
        internal static int GetSelectedRowsCount(GridView gridView)
        {
            var rows = GetSelectedRowHandlesInternal(gridView);
            return rows.Count;
        }

        /// <summary>
        /// Gets the target handle after deletion.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <returns>The target row handle.</returns>
        internal static int GetTargetHandleAfterDeletion(GridView gridView)
        {
            // With nothing selected, maxRow stays -1 and the result below is 0.
            int maxRow = -1;
            var selectedRows = GetSelectedRowHandlesInternal(gridView);

            foreach (var row in selectedRows)
            {
                maxRow = row > maxRow ? row : maxRow;
            }

            // Removing the first row keeps the focus on handle 0.
            if (maxRow == 0)
            {
                return 0;
            }

            // When the selection reaches the last row, focus goes to the row just before the
            // block. For example, with 10 rows and rows 8 and 9 selected, the result is 9 - 2 = 7.
            // With a non-contiguous selection, or with every row selected, this can be off or
            // negative.
            if (maxRow == gridView.RowCount - 1)
            {
                return (gridView.RowCount - 1) - selectedRows.Count;
            }

            // This is the row after the highest selected row, shifted up by the number of rows
            // deleted. For example, with rows 2 and 3 selected, the result is 4 - 2 = 2.
            return maxRow + 1 - selectedRows.Count;
        }

        /// <summary>
        /// Gets the row handles of the focused item and the selected rows.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <returns>The list of selected rows handles.</returns>
        internal static ICollection<int> GetSelectedAndFocusedRowsHandles(GridView gridView)
        {
            return GetSelectedAndFocusedRowHandlesInternal(gridView);
        }

        /// <summary>
        /// Checks if a given value is a valid cycle repetition, i.e. a divisor of 64 between 1 and 64.
        /// </summary>
        /// <param name="val">The value to check.</param>
        /// <returns>A <value>true</value> if it is valid; else <value>false</value></returns>
        internal static bool CheckCycleRepetition(int val)
        {
            // Only the divisors of 64 pass: 1, 2, 4, 8, 16, 32 and 64. Zero and negative values
            // fail before the modulo, so no division by zero can happen.
            return val >= 1 && val <= 64 && 64 % val == 0;
        }

        /// <summary>
        /// Gets a list of <see cref="IFlexRayPDU"/> mapped to the frame with the given timing.
        /// </summary>
        /// <param name="db">A databse instance.</param>
        /// <param name="dbAlias">The alias name.</param>
        /// <param name="timingId">The flexray timing identifier.</param>
        /// <returns>A list of <see cref="IFlexRayPDU"/>.</returns>
        internal static List<IFlexRayPDU> GetMappedPDUs(IDatabase db, string dbAlias, int timingId)
        {
            List<IFlexRayPDU> ret = new List<IFlexRayPDU>();

            // The manager is disposed when the lookup finishes, even if the lookup throws.
            using (DBLibManager dbManager = new DBLibManager(db))
            {
                IFlexRayCluster network = dbManager.GetNetwork(dbAlias) as IFlexRayCluster;
                if (network != null)
                {
                    int slotID, baseCycle, cycleRepetition, channelMask;
                    ParseFrameTiming(timingId, out slotID, out baseCycle, out cycleRepetition, out channelMask);

                    // The two channel-mask bits are cast straight to FlexRayChannel, so the enum
                    // values must match the mask encoding.
                    IFlexRayFrame frame = network.FlexRayFrames.GetFlexRayFrameByTiming(slotID, baseCycle, cycleRepetition, (FlexRayChannel)channelMask);
                    if (frame != null)
                    {
                        foreach (IMappedPDU mPdu in frame.MappedPDUs)
                        {
                            // Mapped data units that are not FlexRay ones are skipped.
                            IFlexRayPDU flexPdu = mPdu.PDU as IFlexRayPDU;
                            if (flexPdu != null)
                            {
                                ret.Add(flexPdu);
                            }
                        }
                    }
                }
            }

            // Returns an empty list when the network or the frame is not found.
            return ret;
        }

        /// <summary>
        /// Asks the user to confirm an item removal.
        /// </summary>
        /// <param name="window">The window, being the parent object, of the mesage box.</param>
        /// <returns>A value indicating the user's decision.</returns>
        internal static bool GetUserConfimationForDeletion(IWin32Window window)
        {
            // Only an explicit Yes counts as confirmation. Closing the box counts as No.
            return DialogResult.Yes == MessageBox.Show(window, TextResources.TEXT_MSG_REMOVE_QUESTION, TextResources.TEXT_FORM_TITLE, MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// Asks the user to confirm an item removal all.
        /// </summary>
        /// <param name="window">The window, being the parent object, of the mesage box.</param>
        /// <returns>A value indicating the user's decision.</returns>
        internal static bool GetUserConfimationForDeletionAll(IWin32Window window)
        {
            return DialogResult.Yes == MessageBox.Show(window, TextResources.TEXT_MSG_REMOVE_ALL_QUESTION, TextResources.TEXT_FORM_TITLE, MessageBoxButtons.YesNo);
        }

        #endregion
    }
}
