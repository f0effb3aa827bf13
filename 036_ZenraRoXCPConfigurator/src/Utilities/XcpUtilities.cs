using McModule = Vector.McModule;
using System;
using Vector.Common.Forms;          // VectorOpenFileDialog
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Public;
using System.Windows.Forms;         // MessageBox
using System.Net;                   // IPAddress
using System.IO;
using System.Globalization;
using ZenraRo.XCPConfigurator.Properties;


namespace ZenraRo.XCPConfigurator.Utilities
{
    #region XcpUtilities

    /// <summary>
    /// Utility class with common functions.
    /// </summary>
    internal class XcpUtilities
    {
        /// <summary>
        /// Converts the <see cref="Vector.McModule.EnumSeverity"/> enums to <see cref="JaldaNex.IWriteWindow.ESeverity"/> writewindow enums.
        /// </summary>
        /// <param name="severity">The <see cref="Vector.McModule.EnumSeverity"/> enum to convert.</param>
        /// <returns>The converted write window severity.</returns>
        internal static JaldaNex.IWriteWindow.ESeverity ConvertEnum(Vector.McModule.EnumSeverity severity)
        {
            // Severities with no mapping fall back to the enum default value.
            JaldaNex.IWriteWindow.ESeverity wwSeverity = default(JaldaNex.IWriteWindow.ESeverity);
            switch (severity)
            {
                case Vector.McModule.EnumSeverity.ERROR_:
                {
                    wwSeverity = JaldaNex.IWriteWindow.ESeverity.severityError;
                    break;
                }
                case Vector.McModule.EnumSeverity.SEVERE:
                {
                    wwSeverity = JaldaNex.IWriteWindow.ESeverity.severitySevere;
                    break;
                }
                case Vector.McModule.EnumSeverity.WARNING:
                {
                    wwSeverity = JaldaNex.IWriteWindow.ESeverity.severityWarning;
                    break;
                }
                case Vector.McModule.EnumSeverity.INFO:
                {
                    wwSeverity = JaldaNex.IWriteWindow.ESeverity.severityInfo;
                    break;
                }
                default:
                {
                    wwSeverity = default(JaldaNex.IWriteWindow.ESeverity);
                    break;
                }
            }
            return wwSeverity;
        }

        /// <summary>
        /// Checks the content of the given string for its type.
        /// </summary>
        /// <param name="host">The string to check its type.</param>
        /// <returns>The content type of the string.</returns>
        internal static HostType GetHostType(string host)
        {
            // Any input not recognised as IPv4, IPv6 or DNS name, including an empty string,
            // yields Unknown.
            UriHostNameType hostNameType = Uri.CheckHostName(host);
            if (hostNameType == UriHostNameType.IPv4)
            {
                return HostType.IPv4;
            }
            if (hostNameType == UriHostNameType.IPv6)
            {
                return HostType.IPv6;
            }
            if (hostNameType == UriHostNameType.Dns)
            {
                return HostType.ComputerName;
            }
            return HostType.Unknown;
        }

        /// <summary>
        /// Opens a file dialog to import a A2L file from the user.
        /// </summary>
        /// <returns>An array with the selected file as absolute paths.</returns>
        internal static string[] GetA2LFilesFromUser(bool replaceA2L)
        {
            VectorOpenFileDialog vOpenFileDialog = new VectorOpenFileDialog();
            vOpenFileDialog.Filter = Resources.StrA2lFileFilter;
            vOpenFileDialog.FilterIndex = 1;
            vOpenFileDialog.RestoreDirectory = true;
            vOpenFileDialog.CheckFileExists = true;
            vOpenFileDialog.CheckPathExists = true;
            // Replacing allows a single file only; adding allows several files.
            vOpenFileDialog.Multiselect = !replaceA2L;

            if (vOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string strExt = Path.GetExtension(vOpenFileDialog.FileName);
                strExt = strExt.ToLowerInvariant();
                // Returns all selected names; with multiselect off this holds one entry.
                return vOpenFileDialog.FileNames;
            }
            // else short cut for break
            return new string[0];
        }

        /// <summary>
        /// Opens a file dialog to import a XCP file from the user.
        /// </summary>
        /// <returns>An array with the selected file as absolute path.</returns>
        internal static string[] GetXcpFileFromUser()
        {
            VectorOpenFileDialog vOpenFileDialog = new VectorOpenFileDialog();
            vOpenFileDialog.Filter = Resources.StrXcpFileFilter;
            vOpenFileDialog.FilterIndex = 1;
            vOpenFileDialog.RestoreDirectory = true;
            vOpenFileDialog.CheckFileExists = true;
            vOpenFileDialog.CheckPathExists = true;
            vOpenFileDialog.Multiselect = false;

            if (vOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string strExt = Path.GetExtension(vOpenFileDialog.FileName);
                strExt = strExt.ToLowerInvariant();
                return vOpenFileDialog.FileNames;
            }

            // else short cut for break
            return new string[0];
        }

        /// <summary>
        /// Opens a file dialog to import a CANape file from the user.
        /// </summary>
        /// <returns>A string with the selected file as absolute path.</returns>
        internal static string GetCANapeFileFromUser()
        {
            VectorOpenFileDialog vOpenFileDialog = new VectorOpenFileDialog();
            vOpenFileDialog.Filter = Resources.StrCANapeFileFilter;
            vOpenFileDialog.FilterIndex = 1;
            vOpenFileDialog.RestoreDirectory = true;
            vOpenFileDialog.CheckFileExists = true;
            vOpenFileDialog.CheckPathExists = true;
            vOpenFileDialog.Multiselect = false;

            if (vOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Cancel or an empty selection both return an empty string, never null.
                if (vOpenFileDialog.FileNames.Length > 0)
                {
                    return vOpenFileDialog.FileNames[0];
                }
                // else short cut for break
            }

            // else short cut for break
            return string.Empty;
        }

        /// <summary>
        /// Opens a file dialog to import a configuration file from the user.
        /// </summary>
        /// <returns>A string array with the selected files as absolute paths.</returns>
        internal static string[] GetMeasurementGroupImportFileFromUser()
        {
            VectorOpenFileDialog vOpenFileDialog = new VectorOpenFileDialog();
            vOpenFileDialog.Filter = Resources.StrLabCfgVsfFileFilterImport;
            vOpenFileDialog.FilterIndex = 1;
            vOpenFileDialog.RestoreDirectory = true;
            vOpenFileDialog.CheckFileExists = true;
            vOpenFileDialog.CheckPathExists = true;
            vOpenFileDialog.Multiselect = true;
            if (vOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                return vOpenFileDialog.FileNames;
            }

            return new string[0];
        }

        /// <summary>
        /// Opens a file dialog to export the configuration to a file selected by the user.
        /// </summary>
        /// <returns>A string with the selected file as absolute paths.</returns>
        internal static string GetMeasurementGroupExportFileFromUser()
        {
            VectorSaveFileDialog vSaveFileDialog = new VectorSaveFileDialog();
            vSaveFileDialog.Filter = Resources.StrLabCfgVsfFileFilterExport;
            vSaveFileDialog.FilterIndex = 1;
            vSaveFileDialog.RestoreDirectory = true;
            // The file may not exist yet, since it is created by the export.
            vSaveFileDialog.CheckFileExists = false;
            vSaveFileDialog.CheckPathExists = true;
            if (vSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return vSaveFileDialog.FileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Displays an error message box for the given exception.
        /// </summary>
        /// <param name="e">The exception to display.</param>
        internal static void ShowErrorMsgBox(Exception e)
        {
            MessageBox.Show(e.Message, Resources.StrMsgBoxErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
	    
        /// <summary>
        /// Displays an info message box for the given text.
        /// </summary>
        /// <param name="strText">Message to display.</param>
        internal static void ShowInfoMsgBox(string strText)
        {
            MessageBox.Show(strText, Resources.StrMsgBoxInfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Displays an error message box for the given text.
        /// </summary>
        /// <param name="strText">Message to display.</param>
        internal static void ShowErrorMsgBox(string strText)
        {
            MessageBox.Show(strText, Resources.StrMsgBoxErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Displays a question message box for the given text.
        /// </summary>
        /// <param name="strText">Message to display.</param>
        /// <returns>The clicked message box button.</returns>
        internal static DialogResult ShowQuestionMsgBox(string strText)
        {
            return MessageBox.Show(strText, Resources.StrDefaultCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Indicates whether the CAN ID is an extended ID or not.
        /// </summary>
        /// <param name="nId">The CAN ID to check.</param>
        /// <returns>True, if the ID is an extended ID.</returns>
        internal static bool IsExtendedCanId(UInt32 nId)
        {
            // Bit 31 marks an extended ID; the test holds when setting that bit changes nothing.
            // Example: 0x8000_0123 is extended, 0x123 is not.
            return ((nId | 0x8000_0000u) == nId);
        }

        /// <summary>
        /// Sets the CAN ID flag for extended CAN IDs.
        /// </summary>
        /// <param name="nStandardId">Standard CAN ID.</param>
        /// <returns>Extended CAN ID.</returns>
        internal static UInt32 ConvertToExtendedCanId(UInt32 nStandardId)
        {
            // Idempotent: an ID that already has bit 31 set is returned unchanged.
            return (nStandardId | 0x8000_0000u);
        }

        /// <summary>
        /// Removes the CAN ID flag for extended CAN IDs.
        /// </summary>
        /// <param name="nExtId">Extended CAN ID.</param>
        /// <returns>Standard CAN ID.</returns>
        internal static UInt32 ConvertToStandardCanId(UInt32 nExtId)
        {
            // XOR toggles bit 31, so passing an ID without the flag sets it instead. Example:
            // 0x8000_0123 gives 0x123, but 0x123 gives 0x8000_0123.
            return (nExtId ^ 0x8000_0000u);
        }

        /// <summary>
        /// Returns evaluated value for the given string.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="canId">Evaluated CAN ID.</param>
        /// <returns>True, if the input string can be used to evaluate the value.</returns>
        internal static bool GetIdFromString(String input, ref UInt32 canId)
        {
            bool isHex = false;
            int idOffset = 0;
            int idLength = 0;
            UInt32 isExtended = 0;
            // Only a lower-case "0x" prefix selects hex; "0X" falls to the decimal branch and then
            // fails to parse.
            if (input.StartsWith("0x"))
            {
                isHex = true;
                idOffset = 2;
            }
            // A trailing "x" or "X" marks an extended ID and is cut off. Example: "0x123x" parses
            // hex "123" to 0x8000_0123; "291x" gives the same value.
            if (input.EndsWith("x") || input.EndsWith("X"))
            {
                // For "0x" alone the length is 0 and for "0xx" it is also 0, so both fail below.
                idLength = input.Length - idOffset - 1;
                isExtended = 0x8000_0000;
            }
            else
            {
                idLength = input.Length - idOffset;
            }
            if (idLength < 1)
            {
                return false;
            }

            string strId = input.Substring(idOffset, idLength);
            if (isHex)
            {
                UInt32 nId = 0;
                if (UInt32.TryParse(strId, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out nId))
                {
                    // A parsed value that already has bit 31 set stays extended even without the
                    // "x" suffix.
                    canId = nId | isExtended;
                    return true;
                }
            }
            else
            {
                UInt32 nId = 0;
                // Decimal parsing uses the current culture, unlike the hex branch.
                if (UInt32.TryParse(strId, out nId))
                {
                    canId = nId | isExtended;
                    return true;
                }
            }
            // On failure canId is left unchanged.
            return false;
        }

        /// <summary>
        /// Returns a hex string for the given CAN ID.
        /// </summary>
        /// <param name="id">CAN ID to get the hex string for.</param>
        /// <returns>Hex string of the CAN ID.</returns>
        internal static string GetIdHexString(UInt32 id)
        {
            bool isExtended = ((id & 0x8000_0000) != 0);
            if (isExtended)
            {
                // Bit 31 is removed before formatting and shown as an "x" suffix. Example:
                // 0x8000_0123 gives "0x123x", which GetIdFromString reads back to the same value.
                UInt32 stdId = id & 0x7FFF_FFFF;
                string idString = GetValueAsHexString(stdId);
                return idString + "x";
            }
            return GetValueAsHexString(id);
        }

        /// <summary>
        /// Returns a decimal string for the given CAN ID.
        /// </summary>
        /// <param name="id">CAN ID to get the decimal representation for.</param>
        /// <returns>Decimal string of the CAN ID.</returns>
        internal static string GetCanIdDecString(UInt32 id)
        {
            bool isExtended = ((id & 0x8000_0000) != 0);
            if (isExtended)
            {
                // Example: 0x8000_0123 gives "291x".
                return (id & 0x7FFF_FFFF).ToString() + "x";
            }
            return id.ToString();
        }

        /// <summary>
        /// Returns string with the value in hex. (e.g. "0x12AB")
        /// </summary>
        /// <param name="val">Value to get the hex string for.</param>
        /// <returns>Hex string of the value.</returns>
        internal static string GetValueAsHexString(UInt32 val)
        {
            string strHexValue = string.Empty;
            try
            {
                // Convert.ToString with base 16 gives lower-case digits without leading zeros; 0
                // gives "0x0".
                string hexString = Convert.ToString(val, 16);
                strHexValue = "0x" + hexString.ToUpperInvariant();
            }
            catch (ArgumentException)
            {
                // empty, since the string will be empty
            }
            return strHexValue;
        }

        /// <summary>
        /// Returns evaluated value for the given string.
        /// </summary>
        /// <param name="inputString">Input string.</param>
        /// <param name="decValue">Evaluated value.</param>
        /// <returns>True, if the input string can be used to evaluate the value.</returns>
        internal static bool GetValueFromHexOrDecString(string inputString, ref UInt32 decValue)
        {
            bool isHex = false;
            int idOffset = 0;
            int idLength = 0;
            // Same prefix rule as GetIdFromString, but without the extended suffix handling.
            if (inputString.StartsWith("0x"))
            {
                isHex = true;
                idOffset = 2;
            }
            idLength = inputString.Length - idOffset;
            if (idLength < 1)
            {
                return false;
            }

            string strValue = inputString.Substring(idOffset, idLength);
            if (isHex)
            {
                // On a failed parse the out parameter sets decValue to 0, so the caller's value is
                // not preserved.
                if (UInt32.TryParse(strValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out decValue))
                {
                    return true;
                }
            }
            else
            {
                if (UInt32.TryParse(strValue, out decValue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a <see cref="Vector.McModule.EnumXcpTransportType"/> for the given <see cref="VProtocolType"/>.
        /// </summary>
        /// <param name="t">The <see cref="VProtocolType"/> to get the <see cref="Vector.McModule.EnumXcpTransportType"/> for.</param>
        /// <returns>The <see cref="Vector.McModule.EnumXcpTransportType"/>.</returns>
        internal static Vector.McModule.EnumXcpTransportType GetMcTransportType(VProtocolType t)
        {
            // CAN is the fallback for unlisted types and for an Ethernet type that is not a
            // VProtocolTypeEthernet.
            Vector.McModule.EnumXcpTransportType transportType = Vector.McModule.EnumXcpTransportType.CAN;
            switch (t.XcpType)
            {
                case XcpType.CcpOnCan:
                {
                    transportType = Vector.McModule.EnumXcpTransportType.CAN;
                    break;
                }
                case XcpType.XcpOnCan:
                {
                    transportType = Vector.McModule.EnumXcpTransportType.CAN;
                    break;
                }
                case XcpType.XcpOnEthernet:
                {
                    VProtocolTypeEthernet protType = t as VProtocolTypeEthernet;
                    if (protType != null)
                    {
                        // TCP maps to TCP_IP, every other IP type to UDP_IP.
                        transportType = (protType.IpType == IPType.TCP) ? Vector.McModule.EnumXcpTransportType.TCP_IP : Vector.McModule.EnumXcpTransportType.UDP_IP;
                    }
                    break;
                }
                case XcpType.XcpOnFlexRay:
                {
                    transportType = Vector.McModule.EnumXcpTransportType.FlexRay;
                    break;
                }
                case XcpType.XcpOnLin:
                {
                    transportType = Vector.McModule.EnumXcpTransportType.LIN;
                    break;
                }
            }
            return transportType;
        }
        
        /// <summary>
        /// Returns a valid name with all not letter or digit chars replaced with '_'.
        /// </summary>
        /// <param name="name">Name to convert</param>
        /// <returns>Valid name</returns>
        internal static string ConvertToValidName(string name)
        {
            char[] chars = name.ToCharArray();
            // Each character is checked with Char.IsLetterOrDigit, so letters outside ASCII are
            // kept. Example: "a-b c" gives "a_b_c".
            for (int i = 0; i < name.Length; i++)
            {
                if (!Char.IsLetterOrDigit(chars[i]))
                {
                    chars[i] = '_';
                }
            }
            return new string(chars);
        }

        #region HostType

        /// <summary>
        /// Different kind of contents of a string.
        /// </summary>
        internal enum HostType
        {
            IPv4 = 0,
            IPv6 = 1,
            /// <summary>
            /// Value 2 is not used; stored or compared values must keep these numbers.
            /// </summary>
            ComputerName = 3,
            Unknown = 4
        }

        #endregion
    }

    #endregion


    #region IpAddressDescription

    internal class IpAddressDescription
    {
        /// <summary>
        /// UInt16 is used so values above 255 and the invalid marker UInt16.MaxValue can be held
        /// and rejected by IsValidIpAddress.
        /// </summary>
        private UInt16 mnTripple1;
        private UInt16 mnTripple2;
        private UInt16 mnTripple3;
        private UInt16 mnTripple4;

        public UInt16 Tripple1 { get { return mnTripple1; } }
        public UInt16 Tripple2 { get { return mnTripple2; } }
        public UInt16 Tripple3 { get { return mnTripple3; } }
        public UInt16 Tripple4 { get { return mnTripple4; } }

        /// <summary>
        /// Public constructor of <see cref="IpAddressDescription"/>.
        /// </summary>
        /// <param name="strIpAddress">The Ip address string.</param>
        public IpAddressDescription(string strIpAddress)
        {
            // Starts invalid so every early return in the parser leaves the address invalid.
            SetInvalid();
            SetIpAddressTripples(strIpAddress);
        }

        public override string ToString()
        {
            // An invalid address prints as "65535.65535.65535.65535".
            return mnTripple1.ToString() + "." + mnTripple2.ToString() + "." + mnTripple3.ToString() + "." + mnTripple4.ToString();
        }

        public bool IsValidIpAddress()
        {
            // Any part above 255 marks the whole address invalid, including parts set to
            // UInt16.MaxValue on parse failure.
            if (mnTripple1 > 255 || mnTripple2 > 255 || mnTripple3 > 255 || mnTripple4 > 255)
            {
                return false;
            }
            return true;
        }

        private void SetInvalid()
        {
            mnTripple1 = UInt16.MaxValue;
            mnTripple2 = UInt16.MaxValue;
            mnTripple3 = UInt16.MaxValue;
            mnTripple4 = UInt16.MaxValue;
        }

        /// <summary>
        /// Splits an IP address into tripples.
        /// </summary>
        /// <param name="strIpAddress">The IP address to split.</param>
        private void SetIpAddressTripples(string strIpAddress)
        {

            foreach (char ch in strIpAddress)
            {
                // Only digits and dots are accepted; signs, spaces and IPv6 text make the address
                // invalid.
                if ((ch < '0' || ch > '9') && ch != '.')
                {
                    SetInvalid();
                    return;

                }
            }

            string[] arrParts = strIpAddress.Split(new string[] { "." }, StringSplitOptions.None);
            // Exactly three dots are required. Example: "192.168.1" is invalid.
            if (arrParts.Length != 4)
            {
                SetInvalid();
                return;
            }

            SetTrippleValue(out mnTripple1, arrParts[0]);
            SetTrippleValue(out mnTripple2, arrParts[1]);
            SetTrippleValue(out mnTripple3, arrParts[2]);
            SetTrippleValue(out mnTripple4, arrParts[3]);
        }

        /// <summary>
        /// Sets the given tripple value based on the given text string.
        /// </summary>
        /// <param name="nTripple">The tripple value to set.</param>
        /// <param name="strTrippleValue">The text string.</param>
        private void SetTrippleValue(out UInt16 nTripple, string strTrippleValue)
        {
            // An empty part counts as 0, so "10..0.1" reads as 10.0.0.1.
            string strValue = (strTrippleValue == string.Empty ? "0" : strTrippleValue);

            UInt16 nResult = 0;
            if (UInt16.TryParse(strValue, out nResult))
            {
                nTripple = nResult;
            }
            else
            {
                // Digits that overflow UInt16, such as "70000", fall back to the invalid marker.
                nTripple = UInt16.MaxValue;
            }
        }


    }
    #endregion


}
