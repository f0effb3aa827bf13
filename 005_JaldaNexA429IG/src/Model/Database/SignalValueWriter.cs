/*
 * Writes a raw value given as a double into a payload, choosing the runtime-value setter by the
 * signal's value type. Both integer types go through the double setter. Text signals receive the
 * number's ToString text in the current culture, and array signals get the double's eight
 * BitConverter bytes. Any other value type leaves the result at srNO_MEANING and writes nothing.
 */
using System;
using System.Text;
using Vector.COMdbLib;

namespace JaldaNex.A429.IG.Model.Database
{
    internal static class SignalValueWriter
    {
        internal static SigvalueResult WriteRawSignalValueToArray(double rawValue, IMappedSignal signal, byte[] destination) 
        {
            SigvalueResult result = SigvalueResult.srNO_MEANING;

            switch (signal.Signal.ValueType)
            {
                case RuntimeValueType.rvtUInt64:
                    result = signal.SignalRuntimeValue.SetRawValueDouble(destination, rawValue);
                    break;

                case RuntimeValueType.rvtInt64:
                    result = signal.SignalRuntimeValue.SetRawValueDouble(destination, rawValue);
                    break;

                case RuntimeValueType.rvtText:
                    result = signal.SignalRuntimeValue.SetTextualValue(destination, rawValue.ToString());
                    break;

                // Double-typed signals are written through the double setter, so the fraction is
                // kept.
                case RuntimeValueType.rvtDouble:
                    result = signal.SignalRuntimeValue.SetRawValueDouble(destination, rawValue);
                    break;

                case RuntimeValueType.rvtArray:
                    result = signal.SignalRuntimeValue.SetRawValueByteArray(destination, BitConverter.GetBytes(rawValue));
                    break;
            }

            return result;
        }
    }
}
