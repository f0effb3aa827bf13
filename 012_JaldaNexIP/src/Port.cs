using System;
using System.Globalization;

namespace JaldaNex.IP
{
    /// <summary>
    /// Class for port evaluation
    /// </summary>
    public class Port : IConditionValue
    {
        private int mPortNumber;
        /// <summary>
        /// A port starts as a wildcard and stops being one once a number is set.
        /// </summary>
        private bool mIsAny = true;

        /// <summary>
        /// Default constructor (port any)
        /// </summary>
        public Port()
        {
            mIsAny = true;        
        }

        /// <summary>
        /// Constructor with port number
        /// </summary>
        /// <param name="portNumber"></param>
        public Port(int portNumber)
        {
            mIsAny = false;
            mPortNumber = portNumber;
        }

        /// <summary>
        /// Port number property
        /// </summary>
        public int PortNumber
        {
            get { return mPortNumber; }
            set
            {
                // Setting a number always clears the wildcard, so there is no way back to "any"
                // except a new Port.
                mPortNumber = value;
                mIsAny = false;
            }
        }

        #region Implementation of IConditionValue interface

        /// <summary>
        /// Is the condition value a wildcard?
        /// </summary>
        /// <returns>True, if value is wildcard, otherwise false</returns>
        public bool IsWildcard
        {
            get { return mIsAny; }
        }

        /// <summary>
        /// Condition data to be sent over ilink
        /// </summary>
        public byte[] ConditionData
        {
            get
            {
                // Sends only the low 16 bits, little-endian; 8080 (0x1F90) gives 90 1F. A wildcard
                // sends its stored number, 0 by default.
                return new byte[] { (byte)(mPortNumber & 0xFF), (byte)((mPortNumber & 0xFF00) >> 8) };
            }
        }

        /// <summary>
        /// Condition data format
        /// </summary>
        public TokenFormat ConditionDataFormat
        {
            get
            {

                return TokenFormat.Integer;
            }
        }

        /// <summary>
        /// Parse a port number
        /// </summary>
        /// <param name="text">Text to parse</param>
        /// <param name="isHexMode">Is hex mode?</param>
        /// <returns>Returns the parsed port</returns>
        public static Port Parse(string text, bool isHexMode)
        {
            Port port = null;

            // Unlike ConditionValue.Parse, null is accepted here, but whitespace-only text is not:
            // "  " trims to empty and fails the numeric parse.
            if (text == null || text.Length == 0 || text.Trim() == "*")
                return new Port();

            bool isHex = isHexMode;
            string s = text.Trim();
            // "0x" prefix or trailing lowercase "h" forces hex regardless of isHexMode; "50h" is
            // port 80.
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                isHex = true;
                s = s.Substring(2, s.Length - 2);
            }
            else if (s.EndsWith("h"))
            {
                isHex = true;
                s = s.Substring(0, s.Length - 1);
            }
            UInt16 val = 0;
            // Parsing as UInt16 bounds the port to 0..65535; larger or negative values fail.
            if (UInt16.TryParse(s, isHex ? NumberStyles.HexNumber : NumberStyles.Integer, CultureInfo.InvariantCulture, out val))
            {
                port = new Port(val);
            }
            else
            {
                // The message follows isHexMode, not the detected prefix, so "0x1FFFF" in decimal
                // mode reports the decimal range.
                if (isHexMode)
                    throw new System.FormatException("Invalid port number, expect value 0..FFFFh");
                else
                    throw new System.FormatException("Invalid port number, expect value 0..65535");
            }

            return port;
        }

        /// <summary>
        /// Clone instance
        /// </summary>
        /// <returns>Returns cloned object</returns>
        public object Clone()
        {
            Port hook = new Port();
            hook.mIsAny = mIsAny;
            hook.mPortNumber = mPortNumber;
            return hook;
        }

        /// <summary>
        /// Runtime token value parser
        /// </summary>
        /// <param name="text">Text to parse</param>
        /// <param name="isHexMode">Is hex mode?</param>
        /// <returns>Returns token value</returns>
        public IConditionValue ParseValue(string text, bool isHexMode)
        {
            return Port.Parse(text, isHexMode);
        }

        /// <summary>
        /// Get display text
        /// </summary>
        /// <param name="isHexMode">Is hex mode?</param>
        /// <returns></returns>
        public string GetDisplayText(bool isHexMode)
        {
            if (IsWildcard)
                return "*";
            else
            {
                if (isHexMode)
                {
                    // Digits 0 to 9 are the same in both bases, so they get no "h" suffix.
                    if (PortNumber <= 9)
                        return PortNumber.ToString("X", CultureInfo.InvariantCulture);
                    else
                        return PortNumber.ToString("X", CultureInfo.InvariantCulture) + "h";
                }
                else
                    return PortNumber.ToString("", CultureInfo.InvariantCulture);
            }

        }

        public override string ToString()
        {
            return GetDisplayText(false);
        }

        #endregion
    }
}
