using System.Collections.Generic;
using System.Globalization;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.View.Presenters
{
    /// <summary>
    /// Presenter Class, manage data for one row in the datagrid.
    /// </summary>
    internal class DataRowPresenter
    {
        /// <summary>
        /// Class containing constants of property names
        /// </summary>
        internal static class PropertyNames
        {
            internal static readonly string DataByte0;
            internal static readonly string DataByte1;
            internal static readonly string DataByte2;
            internal static readonly string DataByte3;

            static PropertyNames()
            {
                // Names are taken from the property expressions, so renaming a property keeps
                // these keys in step with it.
                DataByte0 = ReflectionUtilities.GetMemberName<DataRowPresenter, string>(p => p.DataByte0);
                DataByte1 = ReflectionUtilities.GetMemberName<DataRowPresenter, string>(p => p.DataByte1);
                DataByte2 = ReflectionUtilities.GetMemberName<DataRowPresenter, string>(p => p.DataByte2);
                DataByte3 = ReflectionUtilities.GetMemberName<DataRowPresenter, string>(p => p.DataByte3);
            }
        }

        /// <summary>
        /// Data member
        /// </summary>
        private byte[] mData;

        /// <summary>
        /// static map to the index of a datapoint
        /// </summary>
        private static Dictionary<string, int> mPropertyNameToPosByteArray;

        /// <summary>
        /// Number of datapoints
        /// </summary>
        private int mDataLength;

        /// <summary>
        /// Size of the internal buffer; payloads longer than this cannot be stored.
        /// </summary>
        public static int NUMBER_OF_BYTES = 8;

        /// <summary>
        /// Set of properties names containing invalid input from the user.
        /// </summary>
        private HashSet<string> mInvalidProperties;

        /// <summary>
        /// Assigns byte values to internal member byte array. Array is copied.
        /// </summary>
        /// <param name="data"></param>
        internal void SetData(byte[] data)
        {
            // Copies into the existing buffer without updating mDataLength; data longer than
            // NUMBER_OF_BYTES makes CopyTo throw.
            data.CopyTo(mData, 0);
        }

        /// <summary>
        /// Static constructor to initialize constants.
        /// </summary>
        static DataRowPresenter()
        {
            // Filled after PropertyNames has built its names; Add throws if two names resolve to
            // the same string, so each column name must be distinct.
            mPropertyNameToPosByteArray = new Dictionary<string, int>();
            mPropertyNameToPosByteArray.Add(DataRowPresenter.PropertyNames.DataByte0, 0);
            mPropertyNameToPosByteArray.Add(DataRowPresenter.PropertyNames.DataByte1, 1);
            mPropertyNameToPosByteArray.Add(DataRowPresenter.PropertyNames.DataByte2, 2);
            mPropertyNameToPosByteArray.Add(DataRowPresenter.PropertyNames.DataByte3, 3);
        }

        /// <summary>
        /// Initializes a data row presenter.
        /// </summary>
        internal DataRowPresenter(byte[] data, int rowNumber, bool useHexFormat)
        {
            mData = new byte[DataRowPresenter.NUMBER_OF_BYTES];
            // The length is fixed here from the initial payload and is not changed by SetData, so
            // every later bounds check uses this value.
            mDataLength = data.Length;
            RowNumber = rowNumber;
            UseHexFormat = useHexFormat;
            mInvalidProperties = new HashSet<string>();
            // CopyTo throws if data is longer than NUMBER_OF_BYTES; shorter data leaves the
            // remaining bytes at zero.
            data.CopyTo(mData, 0);
        }

        #region Private methods

        /// <summary>
        /// Converts data store in mData to it's hex string or number format, depending on current data mode. If pos is not smaller than mDataLength, returns '-'
        /// </summary>
        /// <param name="pos">Item position in byte array.</param>
        /// <returns>string data conversion accordingly to current format</returns>
        private string ConvertData(int pos)
        {
            
            // Positions at or beyond the original payload length show "-" even though mData always
            // holds NUMBER_OF_BYTES entries, so the grid only shows the bytes that were given.
            if (pos < mDataLength)
            {
                if (UseHexFormat == false)
                {
                    return string.Format("{0:D}", mData[pos]);
                }
                else
                {
                    // Hex is shown without padding, e.g. 10 becomes "0xA" and 255 becomes "0xFF";
                    // ConvertDataToByte accepts this same form back.
                    return string.Format("0x{0:X}", mData[pos]);
                }

            }
            return "-";
        }

        /// <summary>
        /// Converts a data string to bytes and stores it to mData considering current data mode.
        /// </summary>
        /// <param name="pos">Item position in byte array.</param>
        /// <param name="value">data string to be stored in mData</param>
        private void ConvertDataToByte(int pos, string value)
        {
            NumberStyles ns = NumberStyles.Integer;
            if (UseHexFormat == true)
            {
                ns = NumberStyles.HexNumber;
                // byte.Parse with HexNumber does not accept a "0x" prefix, so the prefix this
                // class writes on display is stripped first, e.g. "0xA" becomes "A", which is 10.
                // Only the lowercase prefix is matched, so "0XA" is passed to byte.Parse as it is.
                if (value.StartsWith("0x"))
                {
                    value = value.Substring(2, value.Length - 2);
                    // A bare "0x" would leave an empty string, which byte.Parse rejects, so it is
                    // read as zero.
                    if (string.IsNullOrEmpty(value) == true)
                        value = "0";
                }
            }

            // byte.Parse throws FormatException for text that is not a number in the current mode
            // and OverflowException for values above 255; when it throws, the stored byte is left
            // unchanged.
            mData[pos] = byte.Parse(value, ns);
        }

        /// <summary>
        /// Determines if a data cell should be read-only (editable) based on the property name and data length.
        /// </summary>
        /// <param name="propertyName">byte number to be analyzed</param>
        /// <returns>true if data should be read-only, false otherwise</returns>
        internal bool ShouldPropertyBeReadOnly(string propertyName)
        {
            // A cell is editable only when the whole payload is writable and its byte lies within
            // the payload length; a name not in the map throws KeyNotFoundException.
            if ((PayloadIsReadOnly == false) && (mPropertyNameToPosByteArray[propertyName] < mDataLength))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Copies the data to the given byte array, starting at the given offset
        /// </summary>
        /// <param name="offset">offset on the array that data should be added</param>
        /// <param name="byteArray">array to add details</param>
        /// <returns>true when operation is successful</returns>
        public bool CopyToByteArray(int offset, byte[] byteArray)
        {
            bool ret = false;
            // Only DataLength bytes are copied, not NUMBER_OF_BYTES. For example, an offset of 4
            // with a length of 4 needs an array of at least 8; otherwise nothing is written and
            // false is returned.
            if( (byteArray.Length >= (offset + DataLength))) 
            {
                for (int i = 0; i < DataLength; i++)
                {
                    byteArray[offset + i] = mData[i];
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Assigns a value to a writable property of this presenter class
        /// </summary>
        public void AssignValueToProperty(string propertyName, object value)
        {
            // Values that are not strings are ignored, and names outside the mapped columns leave
            // the data unchanged.
            string stringValue = value as string;
            if (stringValue != null)
            {
                if (propertyName == DataRowPresenter.PropertyNames.DataByte0)
                    DataByte0 = stringValue;
                if (propertyName == DataRowPresenter.PropertyNames.DataByte1)
                    DataByte1 = stringValue;
                if (propertyName == DataRowPresenter.PropertyNames.DataByte2)
                    DataByte2 = stringValue;
                if (propertyName == DataRowPresenter.PropertyNames.DataByte3)
                    DataByte3 = stringValue;
            }
        }

        #endregion

        #region Internal Properties

        internal bool PayloadIsReadOnly
        {
            get; set;
        }

        #endregion

        #region Public properties

        public string DataByte0
        {
            get
            {
                return ConvertData(0);
            }
            set
            {
                ConvertDataToByte(0, value);
            }
        }

        public string DataByte1
        {
            get
            {
                return ConvertData(1);
            }
            set
            {
                ConvertDataToByte(1, value);
            }
        }

        public string DataByte2
        {
            get
            {
                return ConvertData(2);
            }
            set
            {
                ConvertDataToByte(2, value);
            }
        }

        public string DataByte3
        {
            get
            {
                return ConvertData(3);
            }
            set
            {
                ConvertDataToByte(3, value);
            }
        }
        
        public string DataByte4
        {
            get
            {
                return ConvertData(4);
            }
            set
            {
                ConvertDataToByte(4, value);
            }
        }

        public string DataByte5
        {
            get
            {
                return ConvertData(5);
            }
            set
            {
                ConvertDataToByte(5, value);
            }
        }

        public string DataByte6
        {
            get
            {
                return ConvertData(6);
            }
            set
            {
                ConvertDataToByte(6, value);
            }
        }

        public string DataByte7
        {
            get
            {
                return ConvertData(7);
            }
            set
            {
                ConvertDataToByte(7, value);
            }
        }

        #endregion

        #region Properties

        private bool UseHexFormat
        {
            get; set;
        }

        /// <summary>
        /// Property that contains the frame's position in the transmit list
        /// </summary>
        internal int RowNumber
        {
            get; set;
        }

        /// <summary>
        /// Property containing the number of data values contained in the byte array.
        /// </summary>
        internal int DataLength
        {
            get { return mDataLength; }
        }

        #endregion

        #region Internal methods

        internal void CANWinOptionsDidChange(object sender, JaldaNex.A429.IG.Util.CANWinSettings newSettings)
        {
            // Changing the mode changes only how bytes are shown and parsed; stored bytes stay as
            // they are.
            UseHexFormat = newSettings.UseHexadecimalFormat;
        }

        /// <summary>
        /// Internal method used to attribute values from the CAN message without executing any conversions. 
        /// If data length is smaller than the position in byte array, nothing happens
        /// </summary>
        /// <param name="value">Value to be set</param>
        /// <param name="offset">offset to where to start copying data</param>
        /// <returns>true if value got attributed successfully, false otherwise</returns>
        internal bool SetDataFromColumnProperty(string fieldName, byte value, int offset)
        {
            bool ret = false;
            // The offset shifts the target byte from the column's own position, e.g. DataByte1
            // with offset 2 writes byte 3; writes past the payload length are dropped and return
            // false.
            int posDataArray = mPropertyNameToPosByteArray[fieldName] + offset;
            if (posDataArray < mDataLength)
            {
                mData[posDataArray] = value;
                ret = true;
            }
            
            return ret;
        }

        /// <summary>
        /// Method that returns data in the correct format (hex or decimal considering customer mode). 
        /// If data length is smaller than the position in byte array, return '-'
        /// </summary>
        /// <returns>string containing the data</returns>
        internal string GetDataFromColumnProperty(string fieldName)
        {
            // Formats the byte in the current display mode, so the same byte can read "10" or
            // "0xA" depending on the setting.
            return ConvertData(mPropertyNameToPosByteArray[fieldName]);
        }

        /// <summary>
        /// Method that returns data in from array. Use this method to get original data and 
        /// considering data length not changing. If data length is smaller than the position in byte array, 
        /// return false and 0 on value
        /// </summary>
        /// <returns>bytevalue>containing the data</returns>
        internal bool GetDataFromColumnProperty(string fieldName, out byte value)
        {
            bool ret = false;
            // Reads the raw byte without formatting; outside the payload the out value is 0 and
            // false is returned, so the return value tells a stored 0 apart from a missing byte.
            if (mPropertyNameToPosByteArray[fieldName] < mDataLength)
            {
                value = mData[mPropertyNameToPosByteArray[fieldName]];
                ret = true;
            }
            else
                value = 0;

            return ret;
        }

        #endregion
    }
}
