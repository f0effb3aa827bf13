/*
 * Adapts string-valued signals to the shared accessor interface, with raw and physical views being
 * the same text. The constructor asks the runtime value once for its required string size, and
 * that size is the only validation applied to input. Stepping and step-size operations are
 * unsupported: they return false, and the step-size strings are a dash.
 */
using Vector.COMdbLib;
using JaldaNex.Miscellaneous;

namespace JaldaNex.A429.IG.Model.Database
{
    internal class StringSignalValueAccessor : SignalValueAccessorBase
    {
        private uint mMaxStringSize;

        internal StringSignalValueAccessor(IMappedSignal dbSignal)
            : base(dbSignal)
        {
            DBSignal.SignalRuntimeValue.GetRequiredStringSize(out mMaxStringSize);
        }

        /// <summary>
        /// Returns whatever text the runtime value produced, starting from an empty string; the
        /// result code of the read is not used.
        /// </summary>
        internal string GetValue(byte[] source)
        {
            string currentValue = string.Empty;
            var result = DBSignal.SignalRuntimeValue.GetStringValue(source, out currentValue);
            return currentValue;
        }

        internal override string GetRawValueAsString(byte[] source)
        {
            return GetValue(source);
        }

        internal override string GetPhysicalValueAsString(byte[] source)
        {
            return GetValue(source);
        }

        internal override bool IsValidRawValue(string value)
        {
            return IsValidValue(value);
        }

        /// <summary>
        /// Any result other than srOK counts as failure, whereas the integer accessor's physical
        /// setter also accepts srMinMaxOverflow.
        /// </summary>
        internal bool SetValue(byte[] destination, string value)
        {
            SigvalueResult result = DBSignal.SignalRuntimeValue.SetTextualValue(destination, value);
            if (result != SigvalueResult.srOK) return false;
            return true;
        }

        internal override bool SetRawValue(byte[] destination, string value)
        {
            return SetValue(destination, value);
        }

        internal override bool IsPhysicalValueWithinLimits(string value)
        {
            return IsValidValue(value);
        }

        /// <summary>
        /// Compares the string's char count with the size reported in the constructor; a string
        /// exactly that long is accepted.
        /// </summary>
        internal bool IsValidValue(string value)
        {
            return value.Length <= mMaxStringSize;
        }

        internal override bool SetPhysicalValue(byte[] destination, string value)
        {
            return SetValue(destination, value);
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
            return "-";
        }

        internal override bool IncreaseRawValue(byte[] framePayload)
        {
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
