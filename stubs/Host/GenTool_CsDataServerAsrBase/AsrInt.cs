// Stands in for the maker's ARXML data server base (GenTool_CsDataServerAsrBase): an AUTOSAR integer as the file writes it
// (decimal, 0x hex, 0b binary or 0 octal), signed when it starts with a minus.
using System;

namespace GenTool_CsDataServerAsrBase
{
    public struct AsrInt
    {
        public AsrInt(string text)
        {
            text = (text ?? "0").Trim();
            Signed = text.StartsWith("-");
            string digits = Signed ? text.Substring(1) : text.TrimStart('+');
            ulong value;
            if (digits.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                value = Convert.ToUInt64(digits.Substring(2), 16);
            }
            else if (digits.StartsWith("0b", StringComparison.OrdinalIgnoreCase))
            {
                value = Convert.ToUInt64(digits.Substring(2), 2);
            }
            else if (digits.Length > 1 && digits.StartsWith("0"))
            {
                value = Convert.ToUInt64(digits.Substring(1), 8);
            }
            else
            {
                value = digits.Length == 0 ? 0 : UInt64.Parse(digits);
            }
            UnsignedValue = Signed ? 0 : value;
            SignedValue = Signed ? -(long)value : (long)value;
        }

        public bool Signed { get; private set; }
        public long SignedValue { get; private set; }
        public ulong UnsignedValue { get; private set; }

        public override string ToString()
        {
            return Signed ? SignedValue.ToString() : UnsignedValue.ToString();
        }
    }
}
