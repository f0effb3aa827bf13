using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using System.Text.RegularExpressions;
using JaldaNex.DatabaseUtils;
using Vector.COMdbLib;
using JaldaNex;
using DevExpress.XtraGrid.Views.Base;

namespace JaldaNex.J1587.FilterBlock
{

    /// <summary>
    /// Global enum for direction mode: TX, RX or Both
    /// </summary>
    internal enum DirectionType
    {
        Tx = 0,
        Rx,
        TxRx
    }

    /// <summary>
    /// Global enum for direction, data or remote frames of CAN specific messages
    /// </summary>
    internal enum VCANFlags
    {
        kNO_DIR = 0x00,       // No direction specific messages.
        kRX = 0x01,           // Rx: Receive messages.
        kTX = 0x02,           // Tx: Transmit messages.
        kTXRQ = 0x04,         // Tx request: APP request to transmit messages.
        kData = 0x08,         // Data frames
        kRemote = 0x10,       // Remote frames
    }

    /// <summary>
    /// Global enum for value of direction, data or remote flags
    /// </summary>
    internal enum MessageFlagType
    {
        Yes = 0,
        No = 1,
    }

    /// <summary>
    /// Utility functions of the filter block.
    /// </summary>
    internal class Utils
    {
        /// <summary>Callback, which is used to retrieve a network name for a channel.</summary>
        /// <param name="channel">Application Channel</param>
        /// <returns>Network name</returns>
        internal delegate string GetNetworkName(uint channel);

        /// <summary>
        /// Returns the application channels mapped to the named database; a null manager, empty
        /// name, unknown network or missing mapping all yield an empty list rather than null.
        /// </summary>
        internal static List<ushort> GetAppChannelsForDB(DBLibManager dbLibManager, string dbName)
        {
            List<ushort> channels = new List<ushort>();

            if (null == dbLibManager || String.IsNullOrEmpty(dbName))
            { return channels; }
            IDBNetwork db = dbLibManager.GetNetwork(dbName);

            if (null == db)
            { return channels; }
            AppChannelMapping m = dbLibManager.GetAppChannelMapping(db);

            if (null == m)
            { return channels; }
            // The "as" cast yields null if the mapping returns a collection that is not a
            // List<ushort>, so callers may still see null here.
            return m.GetAllAppChannelNumbers() as List<ushort>;
        }

        /// <summary>
        /// A network counts as J1708 only when its "BusType" string attribute is found and equals
        /// "J1708" exactly; case and surrounding spaces matter.
        /// </summary>
        internal static bool IsJ1708DB(IDBNetwork net)
        {
            IAttributeAccess attribAccess = net.Attributes;
            string value = "";

            if (attribAccess.GetStringValue("BusType", ref value) == AttributeResult.ValueFound &&
                value == "J1708")
            { return true; }

            return false;
        }

        /// <summary>
        /// Resolves a symbol to its frame ID and application channel. Succeeds only for a J1708
        /// database on a CAN bus whose frame has a "VFrameFormat" of 3. On failure the outputs keep
        /// their defaults: id 0, channel 1, empty names.
        /// </summary>
        internal static bool ResolveSymbol(DBLibManager dbLibManager, SymbolSelectionItem item, out uint id, out uint channel,
            out string dbName, out string nwName, GetNetworkName getNetworkName)
        {
            id = 0;
            channel = 1;
            dbName = "";
            nwName = "";

            if (null == dbLibManager || null == item)
            { return false; }
            IDBNetwork db = dbLibManager.GetNetwork(item.DatabaseName);

            if (null == db || !(db is ICANBus) || !IsJ1708DB(db))
            { return false; }
            IFrameOrPDU frame = db.FrameOrPDUs.GetFrameOrPDUByName(item.MessageName);

            if (null == frame)
            { return false; }

            double value = 0.0;
            AttributeResult res = AttributeResult.ValueNotFound;
            IAttributeDefinition def = frame.Attributes.AllAttributeDefinitions.GetAttributeDefinitionByName("VFrameFormat");

            // Without a bus-level "VFrameFormat" definition the frame is treated as format 3, so
            // such databases are not rejected here.
            if (null == def || def.ObjectType != COMdbLibObjectType.aotBusDB)
            
            {
                value = 3.0;
                res = AttributeResult.ValueFound;
            }
            else if (!frame.Attributes.IsAttributeDefault("VFrameFormat"))
            {
                IAttributeValue val = frame.Attributes.AttributeValues.GetAttributeValueByName("VFrameFormat");
                value = val.NumberValue;
                res = AttributeResult.ValueFound;
            }
            else
            { res = frame.Attributes.GetNumberValue("VFrameFormat", ref value); }

            if (res != AttributeResult.ValueFound || value != 3)
            { return false; }
            id = frame.ID;
            AppChannelMapping m = dbLibManager.GetAppChannelMapping(db);
            // Like the other lookups, a missing mapping or list makes the resolution fail.
            List<ushort> channels = (null == m) ? null : m.GetAllAppChannelNumbers() as List<ushort>;

            if (null == channels)
            {
                id = 0;
                return false;
            }
            channels.Sort();

            // The lowest mapped channel is the fallback when no network name is given or none of
            // the channels matches it.
            if (channels.Count > 0)
            { channel = channels[0]; }

            // if a network name is specified, we search for the channel according to the network name
            if (!String.IsNullOrEmpty(item.NetworkName))
            {
                string nnn;
                foreach (ushort chan in channels)
                {
                    // The callback is called once per channel, in ascending order, until the first
                    // match; the first matching channel wins.
                    nnn = getNetworkName(chan);

                    if (nnn == item.NetworkName)
                    {
                        channel = chan;
                        break;
                    }
                }
            }

            dbName = item.DatabaseName;
            nwName = item.NetworkName;
            return true;
        }

        /// <summary>
        /// Same channel selection as ResolveSymbol without the frame lookup; the channel stays 1
        /// whenever the database cannot be resolved or is not J1708.
        /// </summary>
        internal static void ResolveChannel(DBLibManager dbLibManager, string dbName, string nwName,
            out uint channel, GetNetworkName getNetworkName)
        {
            channel = 1;

            if (null == dbLibManager || String.IsNullOrEmpty(dbName))
            { return; }
            IDBNetwork db = dbLibManager.GetNetwork(dbName);

            if (null == db || !(db is ICANBus) || !IsJ1708DB(db))
            { return; }
            AppChannelMapping m = dbLibManager.GetAppChannelMapping(db);
            List<ushort> channels = (null == m) ? null : m.GetAllAppChannelNumbers() as List<ushort>;

            if (null == channels)
            { return; }
            channels.Sort();

            if (channels.Count > 0)
            { channel = channels[0]; }

            // if a network name is specified, we search for the channel according to the network name
            if (!String.IsNullOrEmpty(nwName))
            {
                string nnn;
                foreach (ushort chan in channels)
                {
                    nnn = getNetworkName(chan);

                    if (nnn == nwName)
                    {
                        channel = chan;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A node counts as J1708 only when its "NmStationAddress" is set explicitly; a value that
        /// only comes from the attribute default does not count.
        /// </summary>
        internal static bool IsJ1708Node(DBLibManager dbLibManager, string dbName, string nwName, string nodeName)
        {
            // Unlike the resolvers, dbLibManager is not checked for null here.
            IDBNetwork db = dbLibManager.GetNetwork(dbName);

            if (null == db || !(db is ICANBus) || !IsJ1708DB(db))
            { return false; }
            INode n = db.Nodes.GetNodeByName(nodeName);
            double value = 0.0;

            if (null != n && n.Attributes.GetNumberValue("NmStationAddress", ref value) == AttributeResult.ValueFound &&
                !n.Attributes.IsAttributeDefault("NmStationAddress"))
            { return true; }
            return false;
        }

        internal static string GetChannelStrFromInt(int channel)
        {
            if (channel == ApplicationChannel.CHANNEL_WILDCARD)
            { return "all"; }
            return channel.ToString();
        }

        /// <summary>
        /// The first six characters are skipped as a fixed-length prefix, so shorter input throws.
        /// "all" and unparsable numbers both map to the wildcard channel.
        /// </summary>
        internal static int GetChannelFromString(string channel)
        {
            String channelStr = channel.Substring(6).Trim();
            if (channelStr == "all")
            { return ApplicationChannel.CHANNEL_WILDCARD; }
            try
            { return Convert.ToInt32(channelStr); }
            catch (FormatException)
            { return ApplicationChannel.CHANNEL_WILDCARD; }
        }

        #region Address regular expressions and handling

        /// <summary>Regular expression which matches addresses given as hexadecimal text strings.</summary>
        /// <remarks>The expression contains capturing groups for the "0x" prefix, the address part and the maybe trailing "h".</remarks>
        internal static Regex mReAddr;

        /// <summary>Checks, converts and returns an address text value.</summary>
        /// <param name="text">Text, which should represent an address value</param>
        /// <param name="isHexMode">True, hexadecimal mode is active, false otherwise</param>
        /// <param name="addr">Out parameter: valid address value</param>
        /// <returns>True, value valid and converted, false otherwise</returns>
        internal static bool GetValidAddrFromHexDecText(string text, bool isHexMode, out int addr)
        {
            // The pattern is built lazily on first use and then shared by all callers.
            if (null == mReAddr)
            { mReAddr = new Regex(@"^\s*((?:0x)?)([0-9a-f]+)(h?)\s*$", RegexOptions.IgnoreCase); }
            Match m = mReAddr.Match(text);

            if (m.Success)
            {
                bool hex = isHexMode;
                string svalue = m.Groups[2].Value;

                // A "0x" prefix or an "h" suffix forces hex for this value, whatever the current
                // mode; e.g. "10h" gives 16 even in decimal mode.
                if (0 == string.Compare(m.Groups[1].Value, "0x", true) || 0 == string.Compare(m.Groups[3].Value, "h", true))
                { hex = true; }

                // Addresses must fit one byte, 0 to 255; "100h" parses but is rejected as 256.
                if (Int32.TryParse(svalue, (hex ? NumberStyles.HexNumber : NumberStyles.Integer),
                    FilterBlockComponent.Culture, out addr) && 0 <= addr && addr <= 255)
                { return true; }
            }
            addr = 0;
            return false;
        }

        #endregion

        #region Parameter regular expression and handling

        /// <summary>Regular expression which matches parameter values given as hexadecimal text strings with a parameter prefix.</summary>
        /// <remarks>The expression contains capturing groups for the parameter prefix, the "0x" prefix,
        /// the value part and the maybe trailing "h".</remarks>
        internal static Regex mReParameter;

        /// <summary>Checks, converts and returns a parameter text value.</summary>
        /// <param name="text">Text, which should represent an parameter value</param>
        /// <param name="isHexMode">True, hexadecimal mode is active, false otherwise</param>
        /// <param name="parameter">Out parameter: valid parameter value</param>
        /// <param name="parameterType">Out parameter: typ of parameter</param>
        /// <returns>True, value valid and converted, false otherwise</returns>
        internal static bool GetValidParameterFromHexDecText(string text, bool isHexMode, out uint parameter, out Parameters.ParameterType parameterType)
        {
            parameter = 0;
            parameterType = Parameters.ParameterType.MAX;

            if (null == text || 0 == text.Length)
            { return false; }
            bool hex = isHexMode;

            // The prefix alternation is built once from Parameters.ParameterTypes, so later
            // changes to that table do not reach this cached pattern.
            if (null == mReParameter)
            {
                StringBuilder prefixes = new StringBuilder("");
                bool firstElem = true;

                foreach (Parameters.ParameterTypeDefinition ptd in Parameters.ParameterTypes)
                {
                    if (firstElem)
                    { firstElem = false; }
                    else
                    { prefixes.Append('|'); }
                    prefixes.Append(ptd.mPrefix);
                }
                // A trailing "p" is accepted and ignored. The prefix group may also be empty if
                // one of the prefixes is empty.
                mReParameter = new Regex(@"^\s*(" + prefixes + @")((?:0x)?)([0-9a-f]+)(h?)p?\s*$", RegexOptions.IgnoreCase);
            }
            Match m = mReParameter.Match(text);

            if (m.Success)
            {
                int i = 0;

                // The matched prefix is searched for in the table, ignoring case. A match is
                // assumed to exist because the pattern was built from the same table; the index
                // becomes the ParameterType.
                for (; 
                    !string.Equals(Parameters.ParameterTypes[i].mPrefix, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase); 
                    i++)
                { }
                parameterType = (Parameters.ParameterType)i;
                string svalue = m.Groups[3].Value;

                // if the parameter was given with one of the "hex prefixes" we activate the hex mode!
                if (0 == string.Compare(m.Groups[2].Value, "0x", true) || 0 == string.Compare(m.Groups[4].Value, "h", true))
                { hex = true; }

                // The parameter range is 0 to 1023; e.g. "0x3FF" gives 1023 and "0x400" is
                // rejected.
                if (UInt32.TryParse(svalue, (hex ? NumberStyles.HexNumber : NumberStyles.Integer),
                    FilterBlockComponent.Culture, out parameter) && 0 <= parameter && parameter <= 1023)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Regular expression which matches parameter value ranges given as hexadecimal text strings with a parameter prefix.</summary>
        /// <remarks>The expression contains capturing groups for the parameter prefix, followed by the "0x" prefix,
        /// the value part and the maybe trailing "h" of the first and of the second value.</remarks>
        internal static Regex mReParameterRange;

        /// <summary>Checks, converts and returns a pair of parameter text value.</summary>
        /// <param name="text">Text, which should represent a parameter range (e.g. 1-2)</param>
        /// <param name="isHexMode">True, hexadecimal mode is active, false otherwise</param>
        /// <param name="pgn1">Out parameter: first valid parameter value</param>
        /// <param name="pgn2">Out parameter: second valid parameter value</param>
        /// <param name="parameterType">Out parameter: parameter type</param>
        /// <returns>True, value valid and converted, false otherwise</returns>
        internal static bool GetValidParameterRangeFromHexDecText
            (string text, bool isHexMode,
            out uint pgn1, out uint pgn2, out Parameters.ParameterType parameterType)
        {
            parameterType = Parameters.ParameterType.MAX;
            pgn1 = 0;
            pgn2 = 0;

            if (null == text || 0 == text.Length)
            { return false; }
            bool hex1 = isHexMode;
            bool hex2 = isHexMode;

            if (null == mReParameterRange)
            {
                StringBuilder prefixes = new StringBuilder("");
                bool firstElement = true;

                foreach (Parameters.ParameterTypeDefinition ptd in Parameters.ParameterTypes)
                {
                    if (firstElement)
                    { firstElement = false; }
                    else
                    { prefixes.Append('|'); }
                    prefixes.Append(ptd.mPrefix);
                }
                // Both ends share one prefix, and each end has its own hex markers.
                mReParameterRange = new Regex(@"^\s*(" + prefixes + @")((?:0x)?)([0-9a-f]+)(h?)\s*-\s*((?:0x)?)([0-9a-f]+)(h?)\s*$", RegexOptions.IgnoreCase);
            }
            Match m = mReParameterRange.Match(text);

            if (m.Success)
            {
                int i = 0;

                for (;
                    !string.Equals(Parameters.ParameterTypes[i].mPrefix, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase);
                    i++)
                { }
                parameterType = (Parameters.ParameterType)i;
                string svalue1 = m.Groups[3].Value;

                // if the first parameter was given with one of the "hex prefixes" we activate the hex mode!
                if (0 == string.Compare(m.Groups[2].Value, "0x", true) || 0 == string.Compare(m.Groups[4].Value, "h", true))
                { hex1 = true; }
                string svalue2 = m.Groups[6].Value;

                // if we are in normal mode, but the second parameter was given in one of the "hex prefixes",
                // we only activate the hex mode for the second parameter!
                if (0 == string.Compare(m.Groups[5].Value, "0x", true) || 0 == string.Compare(m.Groups[7].Value, "h", true))
                { hex2 = true; }

                // Each end is limited to 1023, and the range must be strictly ascending: "5-5" and
                // "7-3" both fail.
                if (UInt32.TryParse(svalue1, (hex1 ? NumberStyles.HexNumber : NumberStyles.Integer),
                    FilterBlockComponent.Culture, out pgn1) && 0 <= pgn1 && pgn1 <= 1023)
                {
                    if (UInt32.TryParse(svalue2, (hex2 ? NumberStyles.HexNumber : NumberStyles.Integer),
                        FilterBlockComponent.Culture, out pgn2) && 0 <= pgn2 && pgn2 <= 1023 && pgn1 < pgn2)
                    { return true; }
                }
            }
            return false;
        }

        internal static string GetParameterAsText(int parameter, Parameters.ParameterType parameterType, bool isHexMode)
        {
            // A negative parameter means any value and is shown as "*".
            if (parameter >= 0)
            { return Number2Text((uint)parameter, parameterType, isHexMode); }
            else
            { return (@"*"); }
        }

        private static string Number2Text(uint value, Parameters.ParameterType parameterType, bool isHexMode)
        {
            string res = Parameters.ParameterTypes[(int)parameterType].mPrefix;

            if (isHexMode)
            {
                // In hex mode an "h" is appended only for values above 9, since 0 to 9 read the
                // same in both bases; e.g. 10 gives "Ah" and 9 gives "9".
                string h = (9 >= value ? "" : "h");
                res += value.ToString("X", FilterBlockComponent.Culture) + h;
            }
            else
            { res += value.ToString(FilterBlockComponent.Culture); }
            return res;
        }

        #endregion

        #region Address and Parameter Text functions

        /// <summary>Converts the specified address and mode to its text representation.</summary>
        /// <param name="channel">Channel index. It is not used.</param>
        /// <param name="addr">Address to convert.</param>
        /// <param name="hex">Conversion mode. True, convert as hexadecimal value. False, convert as decimal value.</param>
        /// <returns>Text representation of the specified address.</returns>
        internal static string AddressToText(int channel, int addr, bool hex)
        {
            // A negative address means any value and is shown as "*". Unlike parameters, the "h"
            // suffix is always added in hex mode, so 5 gives "5h".
            if (addr < 0)
            { return (@"*"); }
            else
            { return addr.ToString(hex ? "X" : "d") + (hex ? "h" : ""); }
        }

        /// <summary>Converts the specified address text value to its numerical value.</summary>
        /// <param name="addr">Address to convert.</param>
        /// <param name="hex">Address hex mode. True, address is a hexadecimal value. False, address is a decimal value.</param>
        /// <param name="res">Out parameter: the converted address.</param>
        /// <returns>True, if successful. False, otherwise.</returns>
        internal static bool AddressFromText(string addr, bool hex, ref int res)
        {
            // "*" is the wildcard and is stored as -1, the inverse of AddressToText.
            if (addr == "*")
            {
                res = -1;
                return true;
            }
            // Unlike mReAddr, this pattern is not anchored at the end, so text after the number
            // and a whitespace, such as a trailing name, is accepted. The regex is rebuilt on each
            // call.
            Regex re = new Regex(@"^\s*((?:0x)?)([0-9a-f]+)(h?)(?:\s|$)", RegexOptions.IgnoreCase);
            Match m = re.Match(addr);

            if (m.Success)
            {
                string value = m.Groups[2].Value;

                if (0 == string.Compare(m.Groups[1].Value, "0x", true) || 0 == string.Compare(m.Groups[3].Value, "h", true))
                { hex = true; }
                int result = 0;

                if (Int32.TryParse(value, (hex ? NumberStyles.HexNumber : NumberStyles.Integer),
                    FilterBlockComponent.Culture, out result) && 0 <= result && result <= 255)
                {
                    res = result;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 0 for invalid text, so an invalid entry cannot be told apart from address 0.
        /// </summary>
        internal static int AddressFromText(string addr, bool hex)
        {
            int ret = 0;

            if (false == AddressFromText(addr, hex, ref ret))
            { return 0; }
            return ret;
        }

        #endregion

        internal static bool GetUserConfirmationForDeletion(IWin32Window window)
        {
            return DialogResult.Yes == MessageBox.Show(window, TextResources.TEXT_MSG_REMOVE_QUESTION, TextResources.TEXT_FORM_TITLE, MessageBoxButtons.YesNo);
        }

        /// <summary> Initialize the context menu of the specified filter panel. </summary>
        /// <param name="view"> Filter panel view </param>
        /// <param name="menuStrip"> The menu strip to initialize </param>
        internal static void InitializeContextMenuEdit(IFilterControlView view, ContextMenuStrip menuStrip, System.ComponentModel.CancelEventArgs e)
        {

            List<IMenuCommand> filterActions = new List<IMenuCommand>();

            view.GetCommands(filterActions, "Edit");

            // Cancelling prevents an empty context menu from opening when the view offers no
            // "Edit" commands.
            if (filterActions.Count == 0)
            {
                e.Cancel = true;
                return;//this context menu should not be shown anymore
            }

            e.Cancel = false;
            MenuCommands.InitializeContextMenu(menuStrip, filterActions);
        }

        private static IConfiguredFilter GetDataTableRowFromGridRowHandle(GridView gridView, int rowHandle)
        {
            return gridView.GetRow(rowHandle) as IConfiguredFilter;
        }

        /// <summary>
        /// Get the data rows of the selected items in the Grid Filter panel
        /// (if no row in the grid is selected, the item in the focused row is returned)
        /// </summary>
        /// <param name="gridView"> Grid Filter panel</param>
        /// <returns> List of data rows </returns>
        internal static List<IConfiguredFilter> GetSelectedGridRowItems(GridView gridView)
        {
            List<IConfiguredFilter> items = new List<IConfiguredFilter>();

            int[] selectedRows = gridView.GetSelectedRows();

            // Falls back to the focused row so that commands still act on a row when nothing is
            // selected; invalid handles give no row and are skipped.
            if (selectedRows.Length == 0)
            {
                selectedRows = new int[] { gridView.FocusedRowHandle };
            }

            foreach (int rowHandle in selectedRows)
            {
                IConfiguredFilter rowData = GetDataTableRowFromGridRowHandle(gridView, rowHandle);

                if (null != rowData)
                {
                    items.Add(rowData);
                }
            }

            return items;
        }

        /// <summary>
        /// Shows the checkbox editor in the grid when clicking once in the cell
        /// </summary>
        /// <param name="view"> Grid Filter panel</param>
        /// <param name="e"> Mouse event argument</param>
        internal static void ShowCheckBoxEditorOnMouseDown(GridView view, MouseEventArgs e)
        {
            GridHitInfo hi = view.CalcHitInfo(e.Location);

            //click in a boolean cell
            if (hi.InRowCell && hi.Column.RealColumnEdit is RepositoryItemCheckEdit)
            {
                // Keeps the toggled row in place while the mouse is down.
                // ResortEnabledColumnOnMouseUp sets this back to true.
                view.OptionsBehavior.ImmediateUpdateRowPosition = false; //avoid undesirable resorting

                view.FocusedColumn = hi.Column;

                if (view.FocusedRowHandle != hi.RowHandle)
                {
                    //only selected row is the focused one
                    view.ClearSelection();
                    view.FocusedRowHandle = hi.RowHandle;
                    view.SelectRow(hi.RowHandle);
                }

                // The value is toggled on mouse down, so a single click changes the checkbox
                // without opening the editor first. This assumes the cell holds a bool.
                view.SetFocusedRowCellValue(view.FocusedColumn, !(bool)view.GetFocusedRowCellValue(view.FocusedColumn));
            }
        }

        /// <summary>
        /// Resorts the grid, when the user clicked in a checkbox cell
        /// </summary>
        /// <param name="view"> Grid Filter panel</param>
        /// <param name="e"> Mouse event argument</param>
        internal static void ResortEnabledColumnOnMouseUp(GridView view, MouseEventArgs e)
        {
            //click in a boolean cell
            GridHitInfo hi = view.CalcHitInfo(e.Location);

            if (hi.InRowCell && hi.Column.RealColumnEdit is RepositoryItemCheckEdit)
            {
                // Clearing and then restoring the sort order forces the grid to re-sort the
                // clicked column now that rows may be moved again.
                if (view.RowCount > 1)
                {
                    //resort
                    GridColumn column = hi.Column;

                    if (column.SortOrder != DevExpress.Data.ColumnSortOrder.None)
                    {
                        DevExpress.Data.ColumnSortOrder sortOrder = column.SortOrder;
                        view.ClearSorting();
                        column.SortOrder = sortOrder;
                    }
                }

                //resest "ImmediateUpdateRowPosition"
                view.OptionsBehavior.ImmediateUpdateRowPosition = true;
            }
        }

        /// <summary>
        /// Sets the focusable property of the cells(columns) depending on the content of the row(event)
        /// that has focus
        /// </summary>
        /// <param name="view"> Grid Filter panel</param>
        internal static void SetFocusableColumns(GridView view)
        {
            // Only properties of the focused row decide focusability, so the whole column follows
            // that row. Each column's Tag must hold a FilterColType.
            IConfiguredFilter eventData = view.GetRow(view.FocusedRowHandle) as IConfiguredFilter;

            if (null == eventData)
            {
                return;
            }

            List<IFilterProperty> props = eventData.GetProperties();

            foreach (GridColumn column in view.Columns)
            {
                foreach (IFilterProperty elem in props)
                {
                    if (elem.Type.Equals((FilterColType)column.Tag))
                    {
                        if (elem.ReadOnly)
                        {
                            column.OptionsColumn.AllowFocus = false;
                        }
                        else
                        {
                            column.OptionsColumn.AllowFocus = true;
                        }
                    }
                }
            }
        }

        internal static int GetSelectedAndFocusedRowsCount(GridView gridView)
        {
            ICollection<int> selectedAndFocusedRowHandles = GetSelectedAndFocusedRowHandlesInternal(gridView);
            return selectedAndFocusedRowHandles.Count;
        }

        /// <summary>
        /// Merges the selected rows and the focused row without duplicates. Negative handles, such
        /// as group rows or the new-item row, are left out.
        /// </summary>
        private static ICollection<int> GetSelectedAndFocusedRowHandlesInternal(GridView gridView)
        {
            if (null == gridView)
            {
                return new List<int>();
            }

            Dictionary<int, int> rowHandles = new Dictionary<int, int>();
            int[] selectedRowHandles = gridView.GetSelectedRows();

            foreach (int rowHandle in selectedRowHandles)
            {
                if (rowHandle >= 0)
                {
                    rowHandles[rowHandle] = rowHandle;
                }
            }

            if (gridView.FocusedRowHandle >= 0)
            {
                rowHandles[gridView.FocusedRowHandle] = gridView.FocusedRowHandle;
            }

            return rowHandles.Keys;
        }

        /// <summary>
        /// If neither the Rx nor the Tx bit is set, the result is TxRx, so no direction is treated
        /// as both.
        /// </summary>
        internal static DirectionType GetDirFlagValue(uint dirFlags)
        {
            uint rxValue = dirFlags & (uint)VCANFlags.kRX;
            uint txValue = dirFlags & (uint)VCANFlags.kTX;

            if (rxValue > 0 && txValue > 0) { return DirectionType.TxRx; }
            else if (rxValue > 0) { return DirectionType.Rx; }
            else if (txValue > 0) { return DirectionType.Tx; }

            return DirectionType.TxRx;
        }

        internal static uint SetDirFlagValue(DirectionType type)
        {
            uint rxValue = (uint)VCANFlags.kRX;
            uint txValue = (uint)VCANFlags.kTX;


            switch (type)
            {
                case DirectionType.Tx:
                    return txValue;
                case DirectionType.Rx:
                    return rxValue;
                case DirectionType.TxRx:
                default:
                    return rxValue | txValue;
            }
        }

        /// <summary>
        /// Only the data, remote and Tx request flags are checked bitwise; any other flag is always
        /// reported as Yes.
        /// </summary>
        internal static MessageFlagType GetFlagValueType(uint dirFlags, VCANFlags wantedFlag)
        {
            if (VCANFlags.kData == wantedFlag
                || VCANFlags.kRemote == wantedFlag
                || VCANFlags.kTXRQ == wantedFlag)
            {
                uint wantedValue = dirFlags & (uint)wantedFlag;

                if (wantedValue != 0)
                {
                    return MessageFlagType.Yes;
                }

                return MessageFlagType.No;
            }
            else
            {
                return MessageFlagType.Yes;
            }
        }

        /// <summary>
        /// Only the data, remote and Tx request bits are set or cleared; for any other flag the
        /// input is returned unchanged.
        /// </summary>
        internal static uint SetFlagValueType(uint dirFlags, VCANFlags wantedFlag, MessageFlagType flagValue)
        {
            if (VCANFlags.kData == wantedFlag
                || VCANFlags.kRemote == wantedFlag
                || VCANFlags.kTXRQ == wantedFlag)
            {
                uint wantedValue = (uint)wantedFlag;

                if (flagValue == MessageFlagType.Yes)
                {
                    dirFlags |= wantedValue;
                }
                else if (flagValue == MessageFlagType.No)
                {
                    uint masc = ~wantedValue;
                    dirFlags &= masc;
                }
            }

            return dirFlags;
        }

        /// <summary>Regular expression which matches an display value, that is also used in the symbol selection.</summary>
        internal static Regex mReDispValue;

        /// <summary>Checks the display value (source) for validity and returns it normalized.</summary>
        /// <param name="model">Filter model, which must not be NULL, to get missing information</param>
        /// <param name="newValue">Possible source display value</param>
        /// <param name="canonicalValue">Normalized source display value</param>
        /// <returns>Flag if the value is valid</returns>
        internal static bool GetCanonicalDispValue(FilterModel model, string newValue, out string canonicalValue)
        {
            // Accepts "*", a single word, or "qualifier::word". The model parameter is not used.
            // Valid input is returned without trimming.
            if (null == mReDispValue)
            { mReDispValue = new Regex(@"^\s*(\*|(\w+::)?(\w+))\s*$", RegexOptions.IgnoreCase); }
            Match m = mReDispValue.Match(newValue);

            if (m.Success)
            {
                canonicalValue = newValue;
                return true;
            }
            else
            {
                // Invalid input falls back to the wildcard "*".
                canonicalValue = @"*";
                return false;
            }
        }
    }
}
