/*
 * Holds one filter condition value, either a wildcard (value null) or a concrete value tagged with
 * a TokenFormat. Parse turns user text into a value: blank or "*" gives a wildcard of the
 * requested format, Integer text is read as decimal or hex, and address formats are handed to
 * Address.Parse. ConditionData packs an integer into four little-endian bytes, and GetDisplayText
 * renders the value back as decimal or hex text.
 */
using System;
using System.Globalization;

namespace JaldaNex.IP
{

    /// <summary>
    /// Implementation of condition value
    /// </summary>
    public class ConditionValue : IConditionValue
    {

        #region [Private members]

        private TokenFormat mValueFormat = TokenFormat.Integer;
        /// <summary>
        /// A null value marks a wildcard; constructors in this class store only a boxed int here.
        /// </summary>
        private object mValue = null;

        #endregion

        #region [Constructor / Destructors]

        /// <summary>
        /// Wildcard constructor
        /// </summary>
        public ConditionValue(TokenFormat valueFormat)
        {
            // Leaves mValue null, so the instance is a wildcard of this format.
            mValueFormat = valueFormat;
        }

        /// <summary>
        /// Constructor with value
        /// </summary>
        public ConditionValue(int value)
        {
            mValueFormat = TokenFormat.Integer;
            mValue = value;
        }

        #endregion

        #region [IConditionValue properties]

        /// <summary>
        /// Value is wildcard?
        /// </summary>
        public bool IsWildcard
        {
            get
            {
                return (mValue == null);
            }
        }

        /// <summary>
        /// Condition data to be sent over iLink
        /// </summary>
        public byte[] ConditionData
        {
            get
            {
                if (ConditionDataFormat == TokenFormat.Integer)
                {
                    int val = 0;
                    if (mValue != null)
                        val = (int)mValue;
                    // Little-endian split, so 0x12345678 becomes bytes 78, 56, 34, 12, and a
                    // wildcard yields four zero bytes.
                    return new byte[] { (byte)((val & 0xFF)), (byte)((val & 0xFF00) >> 8), (byte)((val & 0xFF0000) >> 16), (byte)((val & 0xFF000000) >> 24) };
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Condition data format
        /// </summary>
        public TokenFormat ConditionDataFormat
        {
            get
            {
                return mValueFormat;
            }
        }
        #endregion

        #region [Static methods]

        /// <summary>
        /// Parse a formatted condition value.
        /// </summary>
        /// <param name="text">String to parse</param>
        /// <param name="format">Required data format</param>
        /// <param name="isHexMode">Hex mode?</param>
        /// <returns>The parsed condition value</returns>
        public static IConditionValue Parse(string text, TokenFormat format, bool isHexMode)
        {
            // Whitespace-only or "*" text yields a wildcard, whatever the format.
            if (text != null &&
                (text.Trim() == "*" || text.Trim().Length == 0))
            {
                return new ConditionValue(format);
            }
            else
            {
                switch (format)
                {
                    case TokenFormat.Integer:
                        bool isHex = isHexMode;
                        string s = text.Trim();
                        // A 0x prefix or a trailing lowercase h forces hex even when isHexMode is
                        // false, so "1Fh" parses as 31.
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
                        int res = 0;
                        // In hex mode a plain "10" parses as 16; HexNumber allows no sign, so "-1"
                        // fails there and throws below.
                        if (Int32.TryParse(s, isHex ? NumberStyles.HexNumber : NumberStyles.Integer, CultureInfo.InvariantCulture, out res))
                        {
                            return new ConditionValue(Convert.ToInt32(res));
                        }
                        else
                            throw new System.FormatException("Value must be numeric");

                    case TokenFormat.MacId:
                    case TokenFormat.AddressIPv4:
                    case TokenFormat.AddressIPv6:
                        // Address formats are parsed by Address.Parse, whose result is returned as
                        // the IConditionValue instead of a ConditionValue.
                        return Address.Parse(text, isHexMode, 3u);

                    case TokenFormat.Bitfield:
                    case TokenFormat.ASCII:
                    default:
                        // Bitfield, ASCII and any other format are rejected.
                        throw new System.FormatException("Value must be numeric");
                }
            }
        }

        #endregion

        /// <summary>
        /// Clone instance
        /// </summary>
        /// <returns>Cloned instance</returns>
        public object Clone()
        {
            // The clone shares the boxed int, which cannot change, so the two instances stay
            // independent.
            ConditionValue hook = new ConditionValue(mValueFormat);
            hook.mValue = mValue;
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
            // Reuses this instance's format, so the parsed value keeps the same TokenFormat.
            return Parse(text, ConditionDataFormat, isHexMode);
        }

        /// <summary>
        /// Get display text
        /// </summary>
        /// <param name="isHexMode">Is hex mode?</param>
        /// <returns></returns>
        public string GetDisplayText(bool isHexMode)
        {
            if (mValue == null)
                return "*";
            switch (mValueFormat)
            {
                case TokenFormat.Integer:
                    if (isHexMode)
                    {
                        int val = (int)mValue;
                        // Digits 0..9 read the same in decimal and hex, so they get no h suffix; 7
                        // shows as 7, 26 as 1Ah.
                        if (val >= 0 && val <= 9)
                            return val.ToString("X", CultureInfo.InvariantCulture);
                        else
                            return val.ToString("X", CultureInfo.InvariantCulture) + "h";
                    }
                    else
                        return mValue.ToString();

                case TokenFormat.MacId:
                case TokenFormat.AddressIPv4:
                case TokenFormat.AddressIPv6:
                    return mValue.ToString();

                case TokenFormat.Bitfield:
                case TokenFormat.ASCII:
                default:
                    // Bitfield and ASCII values have no text form here and show as empty.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Get string representation
        /// </summary>
        /// <returns>Returns the string representation of an object</returns>
        public override string ToString()
        {
            // Decimal display, so a wildcard shows "*" and 26 shows "26".
            return GetDisplayText(false);
        }
    }
}
