using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using JaldaNex.DatabaseUtils;

namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// Helper functions of the CAN filter block: ID and channel texts, direction and message flags,
    /// database channels and the grid and menu helpers the filter views share.
    /// </summary>
    internal class Utils
    {
        /// <summary>
        /// Gets the network name of an application channel.
        /// </summary>
        internal delegate string GetNetworkName(uint channel);

        /// <summary>
        /// Prevent instances.
        /// </summary>
        private Utils()
        {
        }

        #region Channels

        /// <summary>
        /// Parses a channel text ("CAN 2", "2"); only positive numbers are valid, and the any-channel
        /// entry gives the wildcard channel.
        /// </summary>
        internal static bool TryParseChannelNumber(string text, out int channel)
        {
            if (text == Misc.ResourceStringCache.anyChannelText)
            {
                channel = ApplicationChannel.CHANNEL_WILDCARD;
                return true;
            }
            channel = (int)GetChannelFromText(text);
            return channel > 0;
        }

        /// <summary>
        /// Gets the channel number of a channel text ("CAN 2", "2"); 0 if the text holds none.
        /// </summary>
        internal static uint GetChannelFromText(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return 0;
            }
            string digits = text.Trim();
            int start = digits.Length;
            while (start > 0 && Char.IsDigit(digits[start - 1]))
            {
                start--;
            }
            uint channel;
            if (!UInt32.TryParse(digits.Substring(start), NumberStyles.None, CultureInfo.InvariantCulture, out channel))
            {
                return 0;
            }
            return channel;
        }

        /// <summary>
        /// Gets the application channels that are assigned to the database <paramref name="dbName"/>.
        /// </summary>
        internal static List<ushort> GetAppChannelsForDB(DBLibManager dbLibManager, string dbName)
        {
            List<ushort> channels = new List<ushort>();
            if (null == dbLibManager || String.IsNullOrEmpty(dbName))
            {
                return channels;
            }
            IList<JaldaNex.Database.IDatabaseFile> files = dbLibManager.GetDatabaseFiles();
            for (int i = 0; files != null && i < files.Count; i++)
            {
                if (IsDatabase(files[i], dbName))
                {
                    channels.Add((ushort)(i + 1));
                }
            }
            return channels;
        }

        /// <summary>
        /// Resolves the channel of a database object: the first channel of its database, or the
        /// channel whose network name is <paramref name="nwName"/>.
        /// </summary>
        internal static void ResolveChannel(DBLibManager dbLibManager, string dbName, string nwName,
            out uint channel, GetNetworkName getNetworkName)
        {
            channel = 1;
            List<ushort> channels = GetAppChannelsForDB(dbLibManager, dbName);
            if (channels.Count == 0)
            {
                return;
            }
            channels.Sort();
            channel = channels[0];

            // if a network name is specified, we search for the channel according to the network name
            if (!String.IsNullOrEmpty(nwName))
            {
                foreach (ushort chan in channels)
                {
                    if (getNetworkName(chan) == nwName)
                    {
                        channel = chan;
                        break;
                    }
                }
            }
        }

        private static bool IsDatabase(JaldaNex.Database.IDatabaseFile file, string dbName)
        {
            return String.Equals(file.Name, dbName, StringComparison.OrdinalIgnoreCase)
                || String.Equals(Path.GetFileNameWithoutExtension(file.Path ?? ""), dbName, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Identifiers

        /// <summary>
        /// Gets the text of a CAN ID: hexadecimal or decimal, an extended ID ends with "x".
        /// </summary>
        internal static string GetIDAsText(uint id, bool isHexMode)
        {
            bool xtd = CANId.IsXtd(id);
            uint raw = id & ~CANId.XtdFlag;
            string text = isHexMode ? raw.ToString("X", CultureInfo.InvariantCulture) : raw.ToString(CultureInfo.InvariantCulture);
            return xtd ? text + "x" : text;
        }

        /// <summary>
        /// Gets the text of the ID of a frame; a database frame shows it the same way.
        /// </summary>
        internal static string GetMsgIdAsText(uint id, bool hasDBConnection, bool isHexMode)
        {
            return GetIDAsText(id, isHexMode);
        }

        /// <summary>
        /// Parses an ID text of the raw-ID dialogs: hexadecimal with "0x" or "h", else decimal;
        /// "x" at the end marks an extended ID.
        /// </summary>
        internal static bool GetValidIdText(string text, out uint id)
        {
            id = 0;
            if (String.IsNullOrEmpty(text))
            {
                return false;
            }
            string t = text.Trim();
            bool hex = false;
            if (t.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                hex = true;
                t = t.Substring(2);
            }
            else if (t.EndsWith("h", StringComparison.OrdinalIgnoreCase))
            {
                hex = true;
                t = t.Substring(0, t.Length - 1);
            }
            return ParseId(t, hex, out id);
        }

        /// <summary>
        /// Parses an ID text in the current number display (hexadecimal or decimal).
        /// </summary>
        internal static bool GetValidIdFromHexDecText(string text, bool isHexMode, out uint id)
        {
            id = 0;
            if (String.IsNullOrEmpty(text))
            {
                return false;
            }
            return ParseId(text.Trim(), isHexMode, out id);
        }

        /// <summary>
        /// Parses an ID range text "ID1-ID2" in the current number display; ID1 must not exceed ID2
        /// and both must be standard or both extended.
        /// </summary>
        internal static bool GetValidIdRangeFromHexDecText(string text, bool isHexMode, out uint id1, out uint id2)
        {
            id1 = 0;
            id2 = 0;
            if (String.IsNullOrEmpty(text))
            {
                return false;
            }
            string[] parts = text.Split('-');
            if (parts.Length != 2
                || !GetValidIdFromHexDecText(parts[0], isHexMode, out id1)
                || !GetValidIdFromHexDecText(parts[1], isHexMode, out id2))
            {
                return false;
            }
            return CANId.IsXtd(id1) == CANId.IsXtd(id2) && id1 <= id2;
        }

        private static bool ParseId(string text, bool hex, out uint id)
        {
            id = 0;
            bool xtd = false;
            if (text.EndsWith("x", StringComparison.OrdinalIgnoreCase))
            {
                xtd = true;
                text = text.Substring(0, text.Length - 1);
            }
            uint raw;
            if (!UInt32.TryParse(text, hex ? NumberStyles.AllowHexSpecifier : NumberStyles.None, CultureInfo.InvariantCulture, out raw))
            {
                return false;
            }
            if (raw > (xtd ? 0x1FFFFFFFu : 0x7FFu))
            {
                return false;
            }
            id = xtd ? raw | CANId.XtdFlag : raw;
            return true;
        }

        /// <summary>
        /// Gets the text of a GMLan field; uint.MaxValue (no value) gives an empty text.
        /// </summary>
        internal static string GetGMLanNumberAsText(uint value, bool isHexMode)
        {
            if (value == uint.MaxValue)
            {
                return "";
            }
            return isHexMode ? value.ToString("X", CultureInfo.InvariantCulture) : value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses the text of a GMLan field; an empty text gives uint.MaxValue (no value).
        /// </summary>
        internal static bool GetGMLanTextAsNumber(string text, bool isHexMode, out uint value)
        {
            value = uint.MaxValue;
            if (String.IsNullOrEmpty(text) || text.Trim().Length == 0)
            {
                return true;
            }
            return UInt32.TryParse(text.Trim(), isHexMode ? NumberStyles.AllowHexSpecifier : NumberStyles.None, CultureInfo.InvariantCulture, out value);
        }

        #endregion

        #region Flags

        /// <summary>
        /// If neither the Rx nor the Tx bit is set, the result is TxRx.
        /// </summary>
        internal static DirectionType GetDirFlagValue(uint dirFlags)
        {
            bool rx = (dirFlags & (uint)VDirFlags.kRX) != 0;
            bool tx = (dirFlags & (uint)VDirFlags.kTX) != 0;

            if (rx && !tx) { return DirectionType.Rx; }
            if (tx && !rx) { return DirectionType.Tx; }
            return DirectionType.TxRx;
        }

        /// <summary>
        /// Gets the Rx/Tx bits of a direction.
        /// </summary>
        internal static uint SetDirFlagValue(DirectionType type)
        {
            switch (type)
            {
                case DirectionType.Tx:
                    return (uint)VDirFlags.kTX;
                case DirectionType.Rx:
                    return (uint)VDirFlags.kRX;
                default:
                    return (uint)(VDirFlags.kRX | VDirFlags.kTX);
            }
        }

        /// <summary>
        /// Gets the diagnostics setting: Yes diagnostics frames, No none, Ignore as the filter mode
        /// passes (pass filter: diagnostics frames are not passed by themselves).
        /// </summary>
        internal static uint SetDiagFlagValue(FlagType flag, bool isPassFilter)
        {
            switch (flag)
            {
                case FlagType.Yes:
                    return (uint)VDiagnosticsFlags.kDiag;
                case FlagType.No:
                    return (uint)VDiagnosticsFlags.kNoDiag;
                default:
                    return isPassFilter ? (uint)VDiagnosticsFlags.kNoDiag : (uint)VDiagnosticsFlags.kDiag;
            }
        }

        /// <summary>
        /// Only the data, remote and Tx request flags are checked bitwise; any other flag is always
        /// reported as Yes.
        /// </summary>
        internal static MessageFlagType GetFlagValueType(uint dirFlags, VDirFlags wantedFlag)
        {
            if (VDirFlags.kData == wantedFlag || VDirFlags.kRemote == wantedFlag || VDirFlags.kTXRQ == wantedFlag)
            {
                return (dirFlags & (uint)wantedFlag) != 0 ? MessageFlagType.Yes : MessageFlagType.No;
            }
            return MessageFlagType.Yes;
        }

        /// <summary>
        /// Only the data, remote and Tx request bits are set or cleared; for any other flag the
        /// input is returned unchanged.
        /// </summary>
        internal static uint SetFlagValueType(uint dirFlags, VDirFlags wantedFlag, MessageFlagType flagValue)
        {
            if (VDirFlags.kData == wantedFlag || VDirFlags.kRemote == wantedFlag || VDirFlags.kTXRQ == wantedFlag)
            {
                if (flagValue == MessageFlagType.Yes)
                {
                    dirFlags |= (uint)wantedFlag;
                }
                else
                {
                    dirFlags &= ~(uint)wantedFlag;
                }
            }
            return dirFlags;
        }

        #endregion

        #region Views

        /// <summary>
        /// Asks the user to confirm the deletion of the selected filters.
        /// </summary>
        internal static bool GetUserConfimationForDeletion(IWin32Window window)
        {
            return DialogResult.Yes == MessageBox.Show(window, TextResources.CMD_DELETE, TextResources.TEXT_FORM_TITLE, MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// Initializes the context menu of a filter view with its "Edit" commands; an empty menu is
        /// not shown.
        /// </summary>
        internal static void InitializeContextMenuEdit(IFilterControlView view, ContextMenuStrip menuStrip, System.ComponentModel.CancelEventArgs e)
        {
            List<IMenuCommand> filterActions = new List<IMenuCommand>();

            view.GetCommands(filterActions, CommandMenuType.ContextMenu, CommandMenuGroup.Edit);

            if (filterActions.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = false;
            MenuCommands.InitializeContextMenu(menuStrip, filterActions);
        }

        /// <summary>
        /// Gets the filters of the selected rows, or of the focused row if none is selected.
        /// </summary>
        internal static List<IConfiguredFilter> GetSelectedOrFocusedGridRowItems(GridView gridView)
        {
            List<IConfiguredFilter> items = new List<IConfiguredFilter>();

            int[] selectedRows = gridView.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                selectedRows = new int[] { gridView.FocusedRowHandle };
            }

            foreach (int rowHandle in selectedRows)
            {
                IConfiguredFilter rowData = gridView.GetRow(rowHandle) as IConfiguredFilter;
                if (null != rowData)
                {
                    items.Add(rowData);
                }
            }
            return items;
        }

        #endregion
    }
}
