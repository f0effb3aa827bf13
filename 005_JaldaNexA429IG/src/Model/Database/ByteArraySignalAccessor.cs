/*
 * Exposes byte-array signals through the shared accessor interface as read-only values. The raw
 * bytes are copied out of a frame payload and shown as hex text. Every editing, validation,
 * step-size and stepping override returns false, and no physical value is offered.
 */
namespace JaldaNex.A429.IG.Model.Database
{
    using System;

    internal class ByteArraySignalAccessor : SignalValueAccessorBase
    {
        internal ByteArraySignalAccessor(Vector.COMdbLib.IMappedSignal dbSignal)
            : base(dbSignal)
        {
        }

        internal override string GetRawValueAsString(byte[] source)
        {
            // The buffer is sized from the signal's required data field size, so the copied raw
            // value has exactly the signal's length.
            byte[] rawValue = new byte[DBSignal.SignalRuntimeValue.RequiredDataFieldSize];
            DBSignal.SignalRuntimeValue.GetRawValueByteArray(source, rawValue);
            // BitConverter joins uppercase hex pairs with hyphens, so bytes 0x0A and 0xFF become
            // "0A-FF".
            return BitConverter.ToString(rawValue);
        }

        internal override string GetPhysicalValueAsString(byte[] source)
        {
            // Byte arrays have no physical interpretation here, so callers always get an empty
            // string.
            return String.Empty;
        }

        internal override bool IsValidRawValue(string value)
        {
            return false;
        }

        internal override bool SetRawValue(byte[] destination, string value)
        {
            return false;
        }

        internal override bool IsPhysicalValueWithinLimits(string value)
        {
            return false;
        }

        internal override bool SetPhysicalValue(byte[] destination, string value)
        {
            return false;
        }

        internal override bool IsValidRawStepSize(string value)
        {
            return false;
        }

        internal override bool SetRawStepSize(string value)
        {
            return false;
        }

        internal override string GetRawStepSizeString()
        {
            // "-" is shown because stepping has no step size for this type.
            return "-";
        }

        internal override bool IncreaseRawValue(byte[] framePayload)
        {
            // Stepping reports failure and leaves the payload untouched.
            return false;
        }

        internal override bool DecreaseRawValue(byte[] framePayload)
        {
            return false;
        }

        internal override bool IsValidPhysicalStepSize(string value)
        {
            return false;
        }

        internal override bool SetPhysicalStepSize(string value)
        {
            return false;
        }

        internal override string GetPhysicalStepSizeString()
        {
            return "-";
        }

        internal override bool IncreasePhysicalValue(byte[] framePayload)
        {
            return false;
        }

        internal override bool DecreasePhysicalValue(byte[] framePayload)
        {
            return false;
        }
    }
}
