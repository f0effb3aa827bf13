/*
 * Converts AFDX signal values between the text shown to users, the raw bytes kept for a packet and
 * a hex string used for persistence, and tracks which signals of a packet changed since it was
 * last sent. SignalSync keeps the last signal array for each channel and packet ID, and flags each
 * new signal as modified when its layout is new or its value bytes differ. AfdxSignalValue offers
 * static helpers that strip or add the ' - text' comment of enum and bool values, parse text into
 * bytes by signal type, check text against database bounds and decode bytes from a payload. Its
 * instance members hold one value's bytes for a fixed type and pass them through display and
 * persistence strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using JaldaNex.AFDX.IG.COMdbAccess;

namespace JaldaNex.AFDX.IG
{
    /// <summary>
    /// Key for SignalSync's dictionary; as a struct of two uint properties it compares by value, so
    /// two instances with the same channel and packet ID find the same entry.
    /// </summary>
    internal struct AfdxMsgIdentity
    {
        public UInt32 AfdxChannel { get; set; }
        public UInt32 AfdxPacketID { get; set; }
    }

    /// <summary>
    /// Remembers the signals last sent for each packet, so later sends can flag only the signals
    /// whose value changed; after Reset, the next update of any packet flags all of its signals.
    /// </summary>
    internal class SignalSync
    {
        public SignalSync()
        {
            LastSentSignalsPerMsg = new Dictionary<AfdxMsgIdentity, AFDXPayloadItem[]>();
        }

        public Dictionary<AfdxMsgIdentity, AFDXPayloadItem[]> LastSentSignalsPerMsg { get; private set; }

        public void Reset()
        {
            LastSentSignalsPerMsg.Clear();
        }

        /// <summary>
        /// Sets Modified on each entry of signals, then stores that array as the packet's last sent
        /// state, and returns true in every case. With no entry yet for the packet, all signals are
        /// flagged. Otherwise each signal is matched against the previous array by offset, FDSetID,
        /// FSAddress, type, name and size, and it is flagged when no match exists or when its value
        /// bytes differ.
        /// </summary>
        public bool UpdateModifiedFlag(uint channel, uint packetID, ref AFDXPayloadItem[] signals)
        {
            var msgID = new AfdxMsgIdentity
            {
                AfdxChannel = channel,
                AfdxPacketID = packetID
            };
            AFDXPayloadItem[] prevSignals = null;
            if (LastSentSignalsPerMsg.TryGetValue(msgID, out prevSignals))
            {
                for (int i = 0; i < signals.Length; i++)
                {
                    var sigNow = signals[i];
                    // FirstOrDefault yields the default item when no earlier signal has the same
                    // layout, which the next check treats as a newly added signal.
                    AFDXPayloadItem prevSig =
                        prevSignals.Where(k => k.offset == sigNow.offset).FirstOrDefault(
                            s => s.FDSetID == sigNow.FDSetID && s.FSAddress == sigNow.FSAddress && s.afdxSigtype == sigNow.afdxSigtype &&
                        s.name == sigNow.name && s.offset == sigNow.offset && s.size == sigNow.size);
                    if (prevSig.Equals(default(AFDXPayloadItem)))
                    {
                        signals[i].Modified = true;
                        continue;
                    }

                    // A null value against a non-null one counts as a change, and two nulls count
                    // as unchanged; previous {0x01,0x02} against current {0x01,0x03} gives
                    // Modified = true.
                    bool valueHasChanged = false;
                    if (sigNow.value != null && prevSig.value != null)
                    {
                        valueHasChanged = !sigNow.value.SequenceEqual(prevSig.value);
                    }
                    else if (sigNow.value != null && prevSig.value == null)
                    {
                        valueHasChanged = true;
                    }
                    else if (sigNow.value == null && prevSig.value != null)
                    {
                        valueHasChanged = true;
                    }

                    signals[i].Modified = valueHasChanged;
                }
            }
            else
            {
                for (int i = 0; i < signals.Length; i++)
                {
                    signals[i].Modified = true;
                }
            }
            // The caller's array object itself is stored, with the flags just set, so the next
            // call for this packet compares against it.
            LastSentSignalsPerMsg[msgID] = signals;
            return true;
        }
    }

    /// <summary>
    /// Holds one signal value as raw bytes for a fixed signal type, and provides static routines
    /// that parse, validate and decode signal values.
    /// </summary>
    public class AfdxSignalValue
    {
        private bool mIsHex;
        private eAfdxSigtype mSigType;
        private Byte[] mSignalValue;

        public AfdxSignalValue(eAfdxSigtype sigType)
        {
            mSigType = sigType;
        }

        /// <summary>
        /// Returns the numeric part in front of a ' - ' separator, so '3 - On' gives '3'; input
        /// without the separator comes back unchanged.
        /// </summary>
        public static string RemoveValueComment(string sigValue)
        {
            string numVal = sigValue;
            string symVal = String.Empty;
            ParseBoolOrEnumValuePair(sigValue, ref numVal, ref symVal);
            return numVal;
        }

        /// <summary>
        /// Appends the database text for the value, so '2' becomes '2 - Active' when an encoding
        /// with UpperBound 2 has the text 'Active'. Any existing comment is removed first, and the
        /// number is parsed as Int32 in hex or decimal according to AFDXIGBlock.IsHex; a
        /// non-numeric value makes Int32.Parse throw out of this method. The first encoding in
        /// index order whose UpperBound equals the number wins. Without a signal, a value or any
        /// encodings, the input is returned as is.
        /// </summary>
        public static string AddValueComment(string sigValue, Vector.COMdbLib.IMappedSignal databaseSig)
        {
            if (databaseSig != null && sigValue != null &&
                databaseSig.Signal.TextualEncodingAccess.TextualEncodings.Count > 0)
            {
                long numVal = Int32.Parse(RemoveValueComment(sigValue), (AFDXIGBlock.IsHex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer));

                foreach (Vector.COMdbLib.ITextualEncoding enc in
                    databaseSig.Signal.TextualEncodingAccess.TextualEncodings.GetTextualEncodingsSortedByIndex(true))
                {
                    if (enc.UpperBound == numVal)
                    {
                        sigValue = sigValue + " - " + enc.Text;
                        break;
                    }
                }
            }

            return sigValue;
        }

        /// <summary>
        /// Splits at the first ' - ', so '1 - True' gives numVal '1' and symVal 'True'; without the
        /// separator, numVal is the whole input and symVal is empty.
        /// </summary>
        public static void ParseBoolOrEnumValuePair(string usrInput, ref string numVal, ref string symVal)
        {
            int symValSep = usrInput.IndexOf(" - ");
            if (symValSep == -1)
            {
                numVal = usrInput;
                symVal = String.Empty;
            }
            else
            {
                numVal = usrInput.Substring(0, symValSep);
                symVal = usrInput.Substring(symValSep + 3);
            }
        }

        /// <summary>
        /// Decodes the signal at startBit from packetPayload into display text, or returns null
        /// when the bit range runs past the payload or the type is unknown. Every type except
        /// BOOLEAN is read from byte startBit / 8 onward, and numeric types use BitConverter.
        /// isMotorola reverses the byte order after reading, and hexFormat selects uppercase hex
        /// for integer types.
        /// </summary>
        public static string DeserializeSignalPayload(UInt32 bitCount, UInt32 startBit, Byte[] packetPayload, eAfdxSigtype sigDataType, bool hexFormat, bool isMotorola)
        {
            // Four payload bytes hold 32 bits, so startBit 24 with bitCount 16 needs bits up to 40
            // and returns null.
            if (startBit + bitCount > packetPayload.Length * 8)
            {
                return null;
            }

            // Whole bytes covering bitCount, rounded up: 12 bits need 2 bytes.
            uint requiredByteS = (bitCount + 7) / 8;
            UInt32 startByte = startBit / 8;

            switch (sigDataType)
            {
                case eAfdxSigtype.BOOLEAN:
                case eAfdxSigtype.ENUM:
                    {
                        int value32 = 0;
                        if (sigDataType == eAfdxSigtype.BOOLEAN)
                        {
                            // Bit index within the byte, counted from the least significant bit:
                            // startBit 10 tests bit 2 of byte 1.
                            var bitPos = startBit - startByte * 8;
                            bool boolResult = ((packetPayload[startByte] & (1 << (byte)bitPos)) != 0);
                            value32 = boolResult == true ? 1 : 0;
                        }
                        if (sigDataType == eAfdxSigtype.ENUM)
                        {
                            // Reads four bytes from startByte in the platform's byte order;
                            // Motorola signals are then reversed.
                            int rawValue = BitConverter.ToInt32(packetPayload, (int)startByte);
                            value32 = isMotorola ? SwapEndianI32(rawValue) : rawValue;
                        }
                        return value32.ToString(hexFormat ? "X" : "g");
                    }
                case eAfdxSigtype.DOUBLE:
                    {
                        double resultDouble = BitConverter.ToDouble(packetPayload, (int)startByte);
                        if (isMotorola)
                        {
                            resultDouble = SwapEndianDouble(resultDouble);
                        }
                        return resultDouble.ToString();
                    }
                case eAfdxSigtype.INT32:
                    {
                        int valueInt = BitConverter.ToInt32(packetPayload, (int)startByte);
                        if (isMotorola)
                        {
                            valueInt = SwapEndianI32(valueInt);
                        }
                        return valueInt.ToString(hexFormat ? "X" : "g");
                    }
                case eAfdxSigtype.INT64:
                    {
                        long valueLong = BitConverter.ToInt64(packetPayload, (int)startByte);
                        if (isMotorola)
                        {
                            valueLong = SwapEndianI64(valueLong);
                        }
                        return valueLong.ToString(hexFormat ? "X" : "g");
                    }
                case eAfdxSigtype.NONE:
                    {
                        // Copies the covered bytes and writes each as two-digit hex after a space;
                        // {0x0A, 0xFF} becomes '0A FF' once the leading space is removed.
                        Byte[] noneType = new Byte[requiredByteS];
                        Array.Copy(packetPayload, startByte, noneType, 0, requiredByteS);
                        System.Text.StringBuilder hexString = new System.Text.StringBuilder(packetPayload.Length * 2);
                        foreach (Byte b in noneType)
                        {
                            hexString.AppendFormat(" {0:X2}", b);
                        }
                        if (noneType.Length > 0)
                        {
                            hexString.Remove(0, 1);
                        }
                        return hexString.ToString();
                    }
                case eAfdxSigtype.SINGLE:
                    {
                        float singleNow = BitConverter.ToSingle(packetPayload, (int)startByte);
                        if (isMotorola)
                        {
                            singleNow = SwapEndianSingle(singleNow);
                        }
                        return singleNow.ToString();
                    }
                case eAfdxSigtype.UINT8:
                    {
                        Byte valueByte = packetPayload[startByte];
                        return valueByte.ToString(hexFormat ? "X" : "g");
                    }
                case eAfdxSigtype.VISIBLESTRING:
                    {
                        // Decodes the covered bytes as ASCII; zero bytes in the range stay in the
                        // string as characters.
                        Byte[] stringBytes = new Byte[requiredByteS];
                        Array.Copy(packetPayload, startByte, stringBytes, 0, requiredByteS);
                        var ascii = System.Text.ASCIIEncoding.ASCII;
                        return ascii.GetString(stringBytes);
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reverses the four bytes, so 0x01020304 becomes 0x04030201; the float and double variants
        /// below reinterpret their reversed bytes in the same way.
        /// </summary>
        public static int SwapEndianI32(int inValue)
        {
            var arr = BitConverter.GetBytes(inValue);
            Array.Reverse(arr);
            return BitConverter.ToInt32(arr, 0);
        }

        public static long SwapEndianI64(long inValue)
        {
            var arr = BitConverter.GetBytes(inValue);
            Array.Reverse(arr);
            return BitConverter.ToInt64(arr, 0);
        }

        public static float SwapEndianSingle(float inValue)
        {
            var arr = BitConverter.GetBytes(inValue);
            Array.Reverse(arr);
            return BitConverter.ToSingle(arr, 0);
        }

        public static double SwapEndianDouble(double inValue)
        {
            var arr = BitConverter.GetBytes(inValue);
            Array.Reverse(arr);
            return BitConverter.ToDouble(arr, 0);
        }

        /// <summary>
        /// Parses display text into bytes for sigType and returns true only when at least one byte
        /// results. Any ' - text' comment is stripped first, and null or empty text returns false
        /// without touching valueBytes. Exceptions from parsing are caught and their message is put
        /// in errorMsg. Integer types follow AFDXIGBlock.IsHex, where HexNumber accepts hex digits
        /// without a '0x' prefix or a sign; multi-byte numbers come out in the platform's byte
        /// order from BitConverter.
        /// </summary>
        public static bool Serialize(eAfdxSigtype sigType, string sigValue, ref Byte[] valueBytes, ref string errorMsg) 
        {
            if (sigValue == null)
            {
                return false;
            }
            sigValue = RemoveValueComment(sigValue);
            if (sigValue.Length == 0)
            {
                return false;
            }
            try
            {
                switch (sigType)
                {
                    case eAfdxSigtype.BOOLEAN:
                    case eAfdxSigtype.ENUM:
                        {
                            if (sigType == eAfdxSigtype.BOOLEAN)
                            {
                                byte val = Byte.Parse(sigValue, (AFDXIGBlock.IsHex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer));
                                // Only 0 or 1 produce a byte; a larger value leaves valueBytes as
                                // it came in.
                                if (val <= 1) valueBytes = new byte[] { val };
                            }
                            if (sigType == eAfdxSigtype.ENUM)
                            {
                                valueBytes = BitConverter.GetBytes(Int32.Parse(sigValue, (AFDXIGBlock.IsHex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer)));
                            }
                            break;
                        }
                    case eAfdxSigtype.DOUBLE:
                        {
                            valueBytes = BitConverter.GetBytes(Double.Parse(sigValue, System.Globalization.NumberStyles.Float));
                            break;
                        }                   
                    case eAfdxSigtype.INT32:
                        {
                            valueBytes = BitConverter.GetBytes(Int32.Parse(sigValue, (AFDXIGBlock.IsHex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer)));
                            break;
                        }
                    case eAfdxSigtype.INT64:
                        {
                            valueBytes = BitConverter.GetBytes(Int64.Parse(sigValue, (AFDXIGBlock.IsHex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer)));
                            break;
                        }
                    case eAfdxSigtype.NONE:
                        {
                            // Reads hex digit pairs with spaces ignored, so 'A0 0B' gives {0xA0,
                            // 0x0B}. An odd count such as '0AF' throws and returns false, while a
                            // single digit gives no pairs and leaves valueBytes as passed.
                            var strBytes = sigValue.Replace(" ", "");
                            int numBytes = strBytes.Length / 2;
                            if(numBytes > 0) 
                            {
                                if(strBytes.Length % 2 != 0)
                                {
                                    throw new System.FormatException();
                                }
                                valueBytes = new byte[numBytes];
                                for (int i = 0; i < numBytes; i++)
                                {
                                    valueBytes[i] = Convert.ToByte(strBytes.Substring(i * 2, 2), 16);
                                }
                            }
                            break;
                        }
                    case eAfdxSigtype.SINGLE:
                        {
                            valueBytes = BitConverter.GetBytes(Single.Parse(sigValue, System.Globalization.NumberStyles.Float));
                            break;
                        }
                    case eAfdxSigtype.UINT8:
                        {
                            valueBytes = new byte[1];
                            valueBytes[0] = Byte.Parse(sigValue, (AFDXIGBlock.IsHex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer));
                            break;
                        }
                    case eAfdxSigtype.VISIBLESTRING:
                        {
                            // The exception fallback makes a non-ASCII character throw rather than
                            // be replaced, so such text ends up in the catch below.
                            System.Text.Encoding codec = System.Text.Encoding.GetEncoding("ASCII", new System.Text.EncoderExceptionFallback(), System.Text.DecoderFallback.ExceptionFallback);
                            valueBytes = codec.GetBytes(sigValue);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                return false;
            }

            // A parse that yields no bytes, such as a NONE value made only of spaces, still
            // returns false.
            return (valueBytes == null) ? false : (valueBytes.Length > 0);
        }

        /// <summary>
        /// Checks text against the database signal and returns the first failed state in this
        /// order: null, empty, syntax, boolean range, byte length, min/max range, enum membership;
        /// otherwise it returns ValueOK. errMsg receives Serialize's message for syntax errors and
        /// a resource text for range and enum failures.
        /// </summary>
        public static COMdbAccess.AFDXDBConst.SignalValueState ValidateSignalValue(Vector.COMdbLib.IMappedSignal sig, eAfdxSigtype sigType, string sigValue, ref string errMsg)
        {
            if (sigValue == null)
            {
                return AFDXDBConst.SignalValueState.ValueNull;
            }
            else if (sigValue.Length == 0)
            {
                return AFDXDBConst.SignalValueState.ValueEmpty;                    
            }
            double min = sig.Signal.Min;
            double max = sig.Signal.Max;
            // A database range of 0 to 0 means no range, so min and max are checked only when
            // either bound is nonzero.
            bool checkBounds = (min != 0) || (max != 0);

            byte[] valueBytes = null;
            if (!Serialize(sigType, sigValue, ref valueBytes, ref errMsg))
            {
                return COMdbAccess.AFDXDBConst.SignalValueState.InvalidSyntax;
            }

            if (sigType == eAfdxSigtype.BOOLEAN)
            {
                if (valueBytes.Length > 1 || valueBytes[0] > 1)
                {
                    return COMdbAccess.AFDXDBConst.SignalValueState.MaxBoundViolation;
                }
            }
            if (sigType == eAfdxSigtype.VISIBLESTRING || sigType == eAfdxSigtype.NONE)
            {
                // Capacity in bytes comes from the database bit count, so 64 bits give 8 bytes.
                // VISIBLESTRING keeps AFDXSignalLengthInfoByteCount of those bytes for length
                // information, so its text may use fewer.
                uint capacity = (sig.Signal.Bitcount + 7) / 8;
                if(valueBytes.Length > (capacity - (sigType == eAfdxSigtype.VISIBLESTRING ? AFDXDBConst.AFDXSignalLengthInfoByteCount : 0)))
                {
                    return COMdbAccess.AFDXDBConst.SignalValueState.MaxLengthViolation;
                }
            }
            if (checkBounds)
            {
                string minStr = String.Empty;
                string maxStr = String.Empty;

                // For integer signals in hex mode, the bounds are shown in hex after truncation to
                // Int32.
                if(sig.Signal.ValueType == Vector.COMdbLib.RuntimeValueType.IntegerValue && AFDXIGBlock.IsHex)
                {
                    minStr = ((Int32)sig.Signal.Min).ToString("X");
                    maxStr = ((Int32)sig.Signal.Max).ToString("X");
                }
                else
                {
                    minStr = sig.Signal.Min.ToString("g");
                    maxStr = sig.Signal.Max.ToString("g");
                }

                // The bytes from Serialize are turned back into a double for the comparison; types
                // not listed, such as BOOLEAN or VISIBLESTRING, are compared as 0.
                double value = 0;
                switch (sigType)
                {
                    case eAfdxSigtype.DOUBLE:
                        {
                            value = BitConverter.ToDouble(valueBytes, 0);
                            break;
                        }
                    case eAfdxSigtype.SINGLE:
                        {
                            value = BitConverter.ToSingle(valueBytes, 0);
                            break;
                        }
                    case eAfdxSigtype.INT32:
                    case eAfdxSigtype.ENUM:
                        {
                            value = BitConverter.ToInt32(valueBytes, 0);
                            break;
                        }
                    case eAfdxSigtype.INT64:
                        {
                            value = BitConverter.ToInt64(valueBytes, 0);
                            break;
                        }
                    case eAfdxSigtype.UINT8:
                        {
                            value = valueBytes[0];
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                if (value < min)
                {
                    errMsg = String.Format(Properties.Resources.RID_STR_FMT_SIGNALVALUE_MINMAXVIOLATION, minStr, maxStr);
                    return COMdbAccess.AFDXDBConst.SignalValueState.MinBoundViolation;
                }
                else if (value > max)
                {
                    errMsg = String.Format(Properties.Resources.RID_STR_FMT_SIGNALVALUE_MINMAXVIOLATION, minStr, maxStr);
                    return COMdbAccess.AFDXDBConst.SignalValueState.MaxBoundViolation;
                }
            }
            // The enum check receives the original sigValue, which may still carry its ' - text'
            // comment, since only Serialize's own copy was stripped.
            if(sigType == eAfdxSigtype.ENUM && !COMdbAccessor.EnumHasValue(sig, sigValue))
            {
                errMsg = String.Format(Properties.Resources.RID_STR_SIGNALVALUENOTINENUM);
                return AFDXDBConst.SignalValueState.ValueNotInEnumeration;
            }

            return AFDXDBConst.SignalValueState.ValueOK;
        }

        /// <summary>
        /// Replaces the stored bytes with the parsed text. On a parse failure the error text is
        /// dropped and mSignalValue keeps whatever Serialize left in it. Parsing itself reads the
        /// hex mode from AFDXIGBlock.IsHex.
        /// </summary>
        public void SetByDisplayString(string sigValue, bool isHexActive)
        {
            mIsHex = isHexActive;
            string errMsg = string.Empty;
            Serialize(mSigType, sigValue, ref mSignalValue, ref errMsg);
        }

        /// <summary>
        /// Bit width used to decode the stored bytes. It is fixed for numeric types, one byte for
        /// BOOLEAN as Serialize stores it, and length * 8 for NONE and VISIBLESTRING, so 5 bytes
        /// give 40; unknown types give 0.
        /// </summary>
        public UInt32 GetBitSize(UInt32 length)
        {
            switch (mSigType)
            {
                case eAfdxSigtype.INT32:
                    {
                        return 32;
                    }
                case eAfdxSigtype.INT64:
                    {
                        return 64;
                    }
                case eAfdxSigtype.SINGLE:
                    {
                        return 32;
                    }
                case eAfdxSigtype.DOUBLE:
                    {
                        return 64;
                    }
                case eAfdxSigtype.BOOLEAN:
                    {
                        return 8;
                    }
                case eAfdxSigtype.NONE:
                case eAfdxSigtype.VISIBLESTRING:
                    {
                        return length * 8;
                    }
                case eAfdxSigtype.UINT8:
                    {
                        return 8;
                    }
                case eAfdxSigtype.ENUM:
                    {
                        return 32;
                    }
                
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Decodes the stored bytes from bit 0 in platform byte order, so a BOOLEAN shows bit 0 of
        /// its single byte; with no value stored, the result is an empty string.
        /// </summary>
        public string Deserialize(bool hexFormat)
        {
            if (mSignalValue == null)
            {
                return string.Empty;
            }

            UInt32 bitSize = GetBitSize((uint)mSignalValue.Length);
            return DeserializeSignalPayload(bitSize, 0, mSignalValue, mSigType, hexFormat, false);
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits with no separator, so {0x0A, 0xFF} gives
        /// '0AFF'; with no value stored, the result is an empty string.
        /// </summary>
        public string GetPersistenceValueString()
        {
            var persValue = new System.Text.StringBuilder();
            if (mSignalValue != null)
            {
                foreach (Byte val in mSignalValue)
                {
                    persValue.AppendFormat("{0:X2}", val);
                }
            }
            return persValue == null ? string.Empty : persValue.ToString();
        }

        /// <summary>
        /// Reverses GetPersistenceValueString: each pair of hex digits becomes one byte, and a
        /// trailing odd digit is ignored, so '0AF' gives {0x0A}. A string shorter than two
        /// characters clears the value to null.
        /// </summary>
        public void ApplyPersistenceValueString(string hexArrayString)
        {
            mSignalValue = null;            
            UInt32 numEntries = ((UInt32)hexArrayString.Length) / 2;
            if (numEntries > 0)
            {
                mSignalValue = new byte[numEntries];
                for (int s = 0; s < numEntries; s++)
                {
                    mSignalValue[s] = System.Convert.ToByte(hexArrayString.Substring(s * 2, 2), 16);
                }
            }
        }
    }
}
