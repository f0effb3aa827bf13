/*
 * Turns the texts a user types into a step's object and value fields into numbers, ranges,
 * hexdumps, channels, CAN IDs and A429 labels, and builds those texts back from their parsed
 * parts, so each Make method writes what the matching Get method or parser reads. The two
 * raw-object parsers split on '.', check channel, then ID or label, then an optional third part,
 * and either report the kind they found or enforce a given one; the Is helpers are these parsers
 * run with a fixed kind. Every numeric getter follows one pattern: it returns false with a zero
 * out value on bad text, and true only when the value also lies in the given inclusive range. The
 * class keeps no mutable state; it shares only constants and the table from DLC code to payload
 * length.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using JaldaNex.VisualSequencer.Syntax;
using Vector.COMdbLib;
using Vector.PopupList.Data;
using ZenraRo.SystemVariables;

namespace JaldaNex.VisualSequencer
{
	/// <summary>
	/// Result of the raw CAN object parser; SUCCESS is the parser's NoError.
	/// </summary>
	internal static class ErrorCode
	{
		public const CanRawParserError SUCCESS = CanRawParserError.NoError;
	}

	/// <summary>
	/// Parsing and formatting helpers of the sequencer's values and objects.
	/// Object texts: channels "CAN1", "LIN1", "A4291"; raw CAN frames "CAN1.0x100", "CAN1.0x100.DLC",
	/// "CAN1.0x100.Byte3" (an extended ID ends with "x"); raw A429 words "A4291.Label(123)" (octal label),
	/// "A4291.Label(123).Byte2", "A4291.Label(123).Gap". Ranges "low;high"; hexdumps "01 A2 FF".
	/// </summary>
	internal static class Utils
	{
		/// <summary>
		/// Result of the raw A429 object parser; OK is the parser's NoError.
		/// </summary>
		internal static class ReturnCode
		{
			public const A429RawParserError OK = A429RawParserError.NoError;
		}

		/// <summary>
		/// Largest 29-bit CAN identifier; GetCanId accepts it only for IDs written with the
		/// trailing x.
		/// </summary>
		internal const uint kMaxCanId = 0x1FFFFFFF;
		/// <summary>
		/// Largest 11-bit standard identifier, the limit for IDs written without the trailing x.
		/// </summary>
		internal const uint kMaxCanIdShort = 0x7FF;
		/// <summary>
		/// Highest DLC code and the last index of sDataLengthForDlc, which is why
		/// GetDataLengthForDLC clamps to it.
		/// </summary>
		internal const int kMaxCanDlc = 15;
		/// <summary>
		/// Largest CAN FD payload in bytes; a raw byte object must use an index below it, so Byte0
		/// to Byte63.
		/// </summary>
		internal const int kMaxCanFDDataLength = 64;
		/// <summary>
		/// Channels are counted from 1, so CAN1 to CAN32 are accepted.
		/// </summary>
		internal const uint kMaxCanChannelNumber = 32;
		internal const uint kMaxA429ChannelNumber = 32;
		/// <summary>
		/// Bit 31 marks an extended ID inside a uint; it lies above kMaxCanId, so it never overlaps
		/// the ID bits.
		/// </summary>
		private const uint kCanXtdFlag = 0x80000000;
		private const string kA429ChannelPrefix = "A429";
		/// <summary>
		/// The index is the DLC code and the value is the payload length: DLC 9 gives 12 bytes and
		/// DLC 15 gives 64. The values rise strictly, and GetDLCForDataLength relies on that when
		/// it picks the first entry that fits.
		/// </summary>
		private static readonly int[] sDataLengthForDlc = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 12, 16, 20, 24, 32, 48, 64 };

		#region numbers and ranges

		/// <summary>
		/// Reads a decimal with an optional sign, or a '0x' hex number, into a long. Example: "
		/// 0x10 " trims to "0x10" and gives 16, which succeeds for min 0 and max 255.
		/// </summary>
		internal static bool GetIntegerValue(string text, long min, long max, out long value)
		{
			value = 0;
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			string s = text.Trim();
			bool ok;
			if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				ulong hex;
				// The digits after '0x' carry no sign; the upper bound keeps every accepted hex
				// value inside the positive long range before the cast.
				ok = ulong.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hex) && hex <= long.MaxValue;
				value = (long)hex;
			}
			else
			{
				// The text is already trimmed, so only a leading sign is allowed: "+5" and "-5"
				// parse, while "1,000" and "1e3" do not.
				ok = long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
			}
			return ok && value >= min && value <= max;
		}

		/// <summary>
		/// Unsigned counterpart of GetIntegerValue: NumberStyles.None rejects "-1" and "+1", and
		/// '0x' hex may reach ulong.MaxValue.
		/// </summary>
		internal static bool GetUIntValue(string text, ulong min, ulong max, out ulong value)
		{
			value = 0;
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			string s = text.Trim();
			bool ok = s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
				? ulong.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)
				: ulong.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out value);
			return ok && value >= min && value <= max;
		}

		/// <summary>
		/// Integer text, including '0x' hex, is read exactly through GetIntegerValue first. Only
		/// other text goes to double.TryParse with the invariant culture, so "1.5" and "2e3" work,
		/// but "1,5" does not.
		/// </summary>
		internal static bool GetDoubleValue(string text, double min, double max, out double value)
		{
			value = 0;
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			long integer;
			if (GetIntegerValue(text, long.MinValue, long.MaxValue, out integer))
			{
				value = integer;
			}
			else if (!double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				return false;
			}
			return value >= min && value <= max;
		}

		/// <summary>
		/// A range is "low;high" with exactly one ';'. Both bounds must pass the same min and max,
		/// and lower may equal upper, so "5;5" succeeds and "7;3" fails. Example: "0x10;32" with 0
		/// to 100 gives 16 and 32.
		/// </summary>
		internal static bool GetRangeValues(string text, long min, long max, out long lower, out long upper)
		{
			lower = upper = 0;
			string[] parts;
			return SplitRange(text, out parts) && GetIntegerValue(parts[0], min, max, out lower) && GetIntegerValue(parts[1], min, max, out upper) && lower <= upper;
		}

		/// <summary>
		/// Same rule as the long overload, with each bound read by GetUIntValue, so a signed bound
		/// such as "-1;4" fails.
		/// </summary>
		internal static bool GetRangeValues(string text, ulong min, ulong max, out ulong lower, out ulong upper)
		{
			lower = upper = 0;
			string[] parts;
			return SplitRange(text, out parts) && GetUIntValue(parts[0], min, max, out lower) && GetUIntValue(parts[1], min, max, out upper) && lower <= upper;
		}

		/// <summary>
		/// Same rule with bounds read by GetDoubleValue: "0.5;1e1" gives 0.5 and 10.
		/// </summary>
		internal static bool GetRangeValues(string text, double min, double max, out double lower, out double upper)
		{
			lower = upper = 0;
			string[] parts;
			return SplitRange(text, out parts) && GetDoubleValue(parts[0], min, max, out lower) && GetDoubleValue(parts[1], min, max, out upper) && lower <= upper;
		}

		/// <summary>
		/// A null text yields no parts and so fails; "5" and "1;2;3" fail as well, because the
		/// split must give exactly two parts.
		/// </summary>
		private static bool SplitRange(string text, out string[] parts)
		{
			parts = text == null ? new string[0] : text.Split(';');
			return parts.Length == 2;
		}

		#endregion

		#region hexdump

		/// <summary>
		/// Hex byte pairs, with or without blanks between them ("01 A2 FF", "01A2FF"); the empty text is an empty dump.
		/// </summary>
		internal static bool IsHexdump(string text)
		{
			return GetHexdumpLength(text) != -1;
		}

		/// <summary>
		/// The number of bytes of a hexdump, or -1 when the text is none.
		/// </summary>
		internal static long GetHexdumpLength(string text)
		{
			// Null is the only text rejected outright; an empty or all-blank text has no tokens
			// and yields 0 bytes.
			if (text == null)
			{
				return -1;
			}
			long length = 0;
			// Tokens are split on blanks only, so one token may hold several byte pairs: "01A2 FF"
			// counts 3 bytes. A tab or other separator stays inside a token and fails the hex
			// test.
			foreach (string token in text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// An odd digit count in any token rejects the whole text, so "1 A2" fails instead
				// of being read as 0x01.
				if (token.Length % 2 != 0)
				{
					return -1;
				}
				foreach (char c in token)
				{
					if (!Uri.IsHexDigit(c))
					{
						return -1;
					}
				}
				length += token.Length / 2;
			}
			return length;
		}

		/// <summary>
		/// Writes the dump as upper-case byte pairs separated by blanks.
		/// </summary>
		internal static void MakePrettyHexdump(ref string text)
		{
			// The text must not be null. Blanks are dropped and pairs are cut again from the
			// joined digits, so "01a2 ff" becomes "01 A2 FF". The loop condition drops a lone
			// final digit, so "ABC" gives "AB".
			string digits = text.Replace(" ", string.Empty).ToUpperInvariant();
			List<string> bytes = new List<string>();
			for (int i = 0; i + 1 < digits.Length; i += 2)
			{
				bytes.Add(digits.Substring(i, 2));
			}
			text = string.Join(" ", bytes.ToArray());
		}

		#endregion

		#region CAN

		/// <summary>
		/// Returns the smallest DLC whose payload holds dataLength bytes: 8 gives 8, 9 gives 9 (12
		/// bytes), and 20 gives 11. Zero or a negative length gives 0. Above 64 no entry fits, and
		/// kMaxCanDlc is returned.
		/// </summary>
		internal static int GetDLCForDataLength(int dataLength)
		{
			for (int dlc = 0; dlc < sDataLengthForDlc.Length; ++dlc)
			{
				if (sDataLengthForDlc[dlc] >= dataLength)
				{
					return dlc;
				}
			}
			return kMaxCanDlc;
		}

		internal static int GetDataLengthForDLC(int dlc)
		{
			// dlc is clamped to 0 to 15, so any int is a valid index: -3 gives 0 bytes and 99
			// gives 64.
			return sDataLengthForDlc[Math.Max(0, Math.Min(dlc, kMaxCanDlc))];
		}

		/// <summary>
		/// Sets bit 31 only; the ID bits are kept as given and are not checked against kMaxCanId
		/// here.
		/// </summary>
		internal static uint CanId2Xtd(uint id)
		{
			return id | kCanXtdFlag;
		}

		/// <summary>
		/// Clears only the flag bit, so CanXtd2Id(CanId2Xtd(0x100)) gives 0x100 back.
		/// </summary>
		internal static uint CanXtd2Id(uint id)
		{
			return id & ~kCanXtdFlag;
		}

		internal static bool CanIsXtd(uint id)
		{
			return (id & kCanXtdFlag) != 0;
		}

		/// <summary>
		/// "0x1A" for a standard ID, "0x1Ax" for an extended one (flag bit 31).
		/// </summary>
		internal static string MakeDisplayStringCANID(uint id)
		{
			// Upper-case hex without padding, in the form GetCanId reads back: 0x80000123 shows as
			// "0x123x".
			return "0x" + CanXtd2Id(id).ToString("X", CultureInfo.InvariantCulture) + (CanIsXtd(id) ? "x" : string.Empty);
		}

		/// <summary>
		/// A CAN ID: "0x1A", "x1A" or decimal, an extended one ending with "x".
		/// </summary>
		internal static bool GetCanId(string text, out uint id)
		{
			id = 0;
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			string s = text.Trim();
			bool xtd = false;
			// A trailing x in either case marks an extended ID and is cut off before parsing. The
			// length test keeps a lone "x" from being taken as a suffix.
			if (s.Length > 1 && s.EndsWith("x", StringComparison.OrdinalIgnoreCase))
			{
				xtd = true;
				s = s.Substring(0, s.Length - 1);
			}
			bool ok;
			// After the suffix is removed, three forms remain: "0x1A" and "x1A" are hex, and
			// anything else is unsigned decimal. So "0x1Ax" gives extended 0x1A and "26" gives
			// standard 26.
			if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				ok = uint.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out id);
			}
			else if (s.StartsWith("x", StringComparison.OrdinalIgnoreCase))
			{
				ok = uint.TryParse(s.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out id);
			}
			else
			{
				ok = uint.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out id);
			}
			// The limit depends on the suffix, 0x7FF without it and 0x1FFFFFFF with it, so "0x800"
			// fails but "0x800x" succeeds.
			if (!ok || id > (xtd ? kMaxCanId : kMaxCanIdShort))
			{
				return false;
			}
			if (xtd)
			{
				// The stored ID carries the flag, so callers tell the two kinds apart through
				// CanIsXtd rather than by the size of the value.
				id = CanId2Xtd(id);
			}
			return true;
		}

		/// <summary>
		/// Accepts "CAN1" to "CAN32", with the prefix in any case and no sign or blank after it.
		/// </summary>
		internal static bool GetCanChannel(string text, out uint channel)
		{
			return GetChannel(text, "CAN", kMaxCanChannelNumber, out channel);
		}

		/// <summary>
		/// LIN channels may go up to ushort.MaxValue, so the cast keeps every accepted value
		/// intact; on failure channel is 0.
		/// </summary>
		internal static bool GetLinChannel(string text, out ushort channel)
		{
			uint value;
			bool ok = GetChannel(text, "LIN", ushort.MaxValue, out value);
			channel = (ushort)value;
			return ok;
		}

		internal static string MakeCANChannelObject(uint channel)
		{
			return "CAN" + channel.ToString(CultureInfo.InvariantCulture);
		}

		internal static string MakeLINChannelObject(ushort channel)
		{
			return "LIN" + channel.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// "Byte3" (any case) gives 3.
		/// </summary>
		internal static bool GetByteIndex(string text, out uint index)
		{
			// The text after "Byte" must be plain decimal digits: "Byte03" gives 3, while "Byte"
			// and "Byte-1" fail. The index is not range-checked here; each raw parser applies its
			// own limit.
			index = 0;
			return text != null && text.Trim().StartsWith("Byte", StringComparison.OrdinalIgnoreCase)
				&& uint.TryParse(text.Trim().Substring(4), NumberStyles.None, CultureInfo.InvariantCulture, out index);
		}

		internal static string MakeCANRawMessageObject(uint channel, uint id)
		{
			return MakeCANChannelObject(channel) + "." + MakeDisplayStringCANID(id);
		}

		internal static string MakeCANRawMessageDlcObject(uint channel, uint id)
		{
			return MakeCANRawMessageObject(channel, id) + ".DLC";
		}

		internal static string MakeCANRawMessageByteObject(uint channel, uint id, uint index)
		{
			return MakeCANRawMessageObject(channel, id) + ".Byte" + index.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The syntax type picks the text form. Any type other than Dlc or Byte, Unknown included,
		/// gives the bare frame text, and index is written only for Byte.
		/// </summary>
		internal static string MakeCANRawMessageObject(SyntaxType syntaxType, uint channel, uint id, uint index)
		{
			switch (syntaxType)
			{
				case SyntaxType.CANRawMessageDlc:
					return MakeCANRawMessageDlcObject(channel, id);
				case SyntaxType.CANRawMessageByte:
					return MakeCANRawMessageByteObject(channel, id, index);
				default:
					return MakeCANRawMessageObject(channel, id);
			}
		}

		/// <summary>
		/// Parses a raw CAN object. With syntaxType Unknown the parsed kind is handed back; else the text must be of that kind.
		/// </summary>
		internal static CanRawParserError GetCANRawMessageChannelAndIdTyped(string text, ref SyntaxType syntaxType, out uint channel, out uint id, out uint index)
		{
			channel = id = index = 0;
			if (string.IsNullOrEmpty(text))
			{
				return CanRawParserError.SyntaxError;
			}
			// The text must split on '.' into two or three parts. Example: "CAN1.0x100.Byte3"
			// gives channel 1, ID 0x100, index 3 and type CANRawMessageByte.
			string[] parts = text.Trim().Split('.');
			if (parts.Length < 2 || parts.Length > 3)
			{
				return CanRawParserError.SyntaxError;
			}
			// Channel, ID and third part are checked in that order, so the first part that fails
			// decides which error code comes back.
			if (!GetCanChannel(parts[0], out channel))
			{
				return CanRawParserError.InvalidChannel;
			}
			if (!GetCanId(parts[1], out id))
			{
				return CanRawParserError.InvalidCanId;
			}
			SyntaxType parsedType = SyntaxType.CANRawMessage;
			if (parts.Length == 3)
			{
				// DLC matches in any case. A byte index must be below 64, so "Byte64" returns
				// InvalidByteIndex, just as an unknown word does.
				if (parts[2].Equals("DLC", StringComparison.OrdinalIgnoreCase))
				{
					parsedType = SyntaxType.CANRawMessageDlc;
				}
				else if (GetByteIndex(parts[2], out index) && index < kMaxCanFDDataLength)
				{
					parsedType = SyntaxType.CANRawMessageByte;
				}
				else
				{
					return CanRawParserError.InvalidByteIndex;
				}
			}
			// On a type mismatch, channel, id and index already hold the parsed values even though
			// an error is returned.
			if (syntaxType == SyntaxType.Unknown)
			{
				syntaxType = parsedType;
			}
			else if (syntaxType != parsedType)
			{
				return CanRawParserError.InvalidSyntaxType;
			}
			return CanRawParserError.NoError;
		}

		internal static bool IsCANRawMessage(string text)
		{
			return IsCANRawMessageOfType(text, SyntaxType.CANRawMessage);
		}

		internal static bool IsCANRawMessageDlc(string text)
		{
			return IsCANRawMessageOfType(text, SyntaxType.CANRawMessageDlc);
		}

		internal static bool IsCANRawMessageByte(string text)
		{
			return IsCANRawMessageOfType(text, SyntaxType.CANRawMessageByte);
		}

		private static bool IsCANRawMessageOfType(string text, SyntaxType syntaxType)
		{
			// syntaxType is a by-value parameter passed on by ref, so the fixed kind is enforced
			// and the caller's value is never overwritten.
			uint channel, id, index;
			return GetCANRawMessageChannelAndIdTyped(text, ref syntaxType, out channel, out id, out index) == CanRawParserError.NoError;
		}

		/// <summary>
		/// A GMLAN frame (or a signal of one): the symbol's bus is GMLAN.
		/// </summary>
		internal static bool IsConfiguredEventGMLAN(IConfiguredEvent configuredEvent)
		{
			// A null event, or one without symbolic data, counts as not GMLAN.
			SymbolSelectionItem symbol = configuredEvent != null ? configuredEvent.GetSymbolicData() : null;
			return symbol != null && symbol.BusType == BusType.GMLAN;
		}

		/// <summary>
		/// The source address of a GMLAN frame: the low byte of its identifier.
		/// </summary>
		internal static bool GetGMLANSourceId(IConfiguredEvent configuredEvent, out int sourceId)
		{
			// Only frames or PDUs qualify, so a GMLAN signal returns false here even though
			// IsConfiguredEventGMLAN accepts it. Example: ID 0x10245 gives source 0x45.
			sourceId = 0;
			IConfiguredFrameOrPDU frame = configuredEvent as IConfiguredFrameOrPDU;
			IFrameOrPDU frameOrPdu = (frame != null && IsConfiguredEventGMLAN(configuredEvent)) ? frame.GetFrameOrPDU() : null;
			if (frameOrPdu == null)
			{
				return false;
			}
			sourceId = (int)(frameOrPdu.ID & 0xFF);
			return true;
		}

		#endregion

		#region A429

		/// <summary>
		/// The channel text must start with "A429" in any case, followed by a number from 1 to 32.
		/// </summary>
		internal static bool GetA429Channel(string text, out uint channel)
		{
			return GetChannel(text, kA429ChannelPrefix, kMaxA429ChannelNumber, out channel);
		}

		/// <summary>
		/// An A429 label in octal (0 to 377).
		/// </summary>
		internal static bool GetA429Label(string text, out byte label)
		{
			// Reads at most three characters after trimming, each 0 to 7, and builds the value in
			// base 8: "123" gives 1*64 + 2*8 + 3 = 83.
			label = 0;
			if (string.IsNullOrEmpty(text) || text.Trim().Length > 3)
			{
				return false;
			}
			int value = 0;
			foreach (char c in text.Trim())
			{
				if (c < '0' || c > '7')
				{
					return false;
				}
				value = value * 8 + (c - '0');
			}
			label = (byte)value;
			return true;
		}

		internal static string MakeDisplayStringA429Label(byte label)
		{
			// Octal, zero-padded to three digits, so label 83 shows as "123" and label 8 as "010";
			// GetA429Label reads both back.
			return System.Convert.ToString(label, 8).PadLeft(3, '0');
		}

		internal static string MakeA429RawMessageObject(uint channel, byte label)
		{
			// Builds the "A4291.Label(123)" form; the label text always has three digits.
			return kA429ChannelPrefix + channel.ToString(CultureInfo.InvariantCulture) + ".Label(" + MakeDisplayStringA429Label(label) + ")";
		}

		/// <summary>
		/// Types other than Byte and Gap give the bare word text, and index is written only for
		/// Byte.
		/// </summary>
		internal static string MakeA429RawMessageObject(SyntaxType syntaxType, uint channel, byte label, uint index)
		{
			switch (syntaxType)
			{
				case SyntaxType.A429RawMessageByte:
					return MakeA429RawMessageObject(channel, label) + ".Byte" + index.ToString(CultureInfo.InvariantCulture);
				case SyntaxType.A429RawMessageGap:
					return MakeA429RawMessageObject(channel, label) + ".Gap";
				default:
					return MakeA429RawMessageObject(channel, label);
			}
		}

		/// <summary>
		/// Parses a raw A429 object. With syntaxType Unknown the parsed kind is handed back; else the text must be of that kind.
		/// gap is 1 for a ".Gap" object.
		/// </summary>
		internal static A429RawParserError ParseInputA429RawMessageObject(string text, ref SyntaxType syntaxType, out uint channel, out byte label, out uint index, out uint gap)
		{
			channel = index = gap = 0;
			label = 0;
			if (string.IsNullOrEmpty(text))
			{
				return A429RawParserError.SyntaxError;
			}
			string[] parts = text.Trim().Split('.');
			// The second part must literally start with "Label(" and end with ")". This check is
			// case-sensitive, unlike the channel prefix and the third part, so "label(123)" is a
			// SyntaxError.
			if (parts.Length < 2 || parts.Length > 3 || !parts[1].StartsWith("Label(", StringComparison.Ordinal) || !parts[1].EndsWith(")", StringComparison.Ordinal))
			{
				return A429RawParserError.SyntaxError;
			}
			if (!GetA429Channel(parts[0], out channel))
			{
				return A429RawParserError.InvalidChannel;
			}
			// Substring(6, Length - 7) removes the six characters of "Label(" and the closing
			// bracket: "Label(123)" leaves "123", and "Label()" leaves an empty text that fails as
			// InvalidLabel.
			if (!GetA429Label(parts[1].Substring(6, parts[1].Length - 7), out label))
			{
				return A429RawParserError.InvalidLabel;
			}
			SyntaxType parsedType = SyntaxType.A429RawMessage;
			if (parts.Length == 3)
			{
				// Gap matches in any case and is the only kind that sets gap; a byte index must be
				// 0 to 3, and any other word gives InvalidByteIndex.
				if (parts[2].Equals("Gap", StringComparison.OrdinalIgnoreCase))
				{
					parsedType = SyntaxType.A429RawMessageGap;
					gap = 1;
				}
				else if (GetByteIndex(parts[2], out index) && index < 4)
				{
					parsedType = SyntaxType.A429RawMessageByte;
				}
				else
				{
					return A429RawParserError.InvalidByteIndex;
				}
			}
			// Same type rule as the CAN parser: Unknown takes the parsed kind, and any other type
			// must equal it.
			if (syntaxType == SyntaxType.Unknown)
			{
				syntaxType = parsedType;
			}
			else if (syntaxType != parsedType)
			{
				return A429RawParserError.InvalidSyntaxType;
			}
			return A429RawParserError.NoError;
		}

		internal static bool IsA429RawMessage(string text)
		{
			return IsA429RawMessageOfType(text, SyntaxType.A429RawMessage);
		}

		internal static bool IsA429RawMessageByte(string text)
		{
			return IsA429RawMessageOfType(text, SyntaxType.A429RawMessageByte);
		}

		internal static bool IsA429RawMessageGap(string text)
		{
			return IsA429RawMessageOfType(text, SyntaxType.A429RawMessageGap);
		}

		private static bool IsA429RawMessageOfType(string text, SyntaxType syntaxType)
		{
			uint channel, index, gap;
			byte label;
			return ParseInputA429RawMessageObject(text, ref syntaxType, out channel, out label, out index, out gap) == A429RawParserError.NoError;
		}

		#endregion

		#region channels and paths

		/// <summary>
		/// Shared by the CAN, LIN and A429 channel readers. The prefix may be in any case, followed
		/// by unsigned decimal with no blank or sign, and 0 is rejected because channels start at
		/// 1. Example: " can7 " gives 7.
		/// </summary>
		private static bool GetChannel(string text, string prefix, uint max, out uint channel)
		{
			channel = 0;
			if (text == null)
			{
				return false;
			}
			string s = text.Trim();
			return s.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
				&& uint.TryParse(s.Substring(prefix.Length), NumberStyles.None, CultureInfo.InvariantCulture, out channel)
				&& channel >= 1 && channel <= max;
		}

		/// <summary>
		/// A text that names a file: it has an extension and no character a path may not hold.
		/// </summary>
		internal static bool IsFilePath(string text)
		{
			// Invalid characters are checked on the untrimmed text and the extension on the
			// trimmed one, so "folder" fails and "a.vsq" passes. Nothing on disk is read.
			if (string.IsNullOrEmpty(text) || text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
			{
				return false;
			}
			return Path.HasExtension(text.Trim());
		}

		/// <summary>
		/// The path relative to the directory where the file lies below it; else the path as it is.
		/// </summary>
		internal static string RelativePath(string directory, string path)
		{
			// Only a rooted path is rewritten; relative, empty or null paths come back unchanged.
			if (string.IsNullOrEmpty(directory) || string.IsNullOrEmpty(path) || !Path.IsPathRooted(path))
			{
				return path;
			}
			// A separator is appended so that a directory "C:\data" does not match
			// "C:\database\x". Example: directory "C:\seq" and path "C:\seq\sub\a.vsq" give
			// "sub\a.vsq"; the prefix compare ignores case.
			string dir = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(path);
			return full.StartsWith(dir, StringComparison.OrdinalIgnoreCase) ? full.Substring(dir.Length) : path;
		}

		internal static string AbsolutePath(string directory, string path)
		{
			// Inverse of RelativePath: a relative path is combined with the directory and
			// normalized, so "sub\a.vsq" under "C:\seq" gives "C:\seq\sub\a.vsq".
			if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path) || string.IsNullOrEmpty(directory))
			{
				return path;
			}
			return Path.GetFullPath(Path.Combine(directory, path));
		}

		#endregion

		#region symbols and types

		internal static BusType GetBusType(string text)
		{
			BusType busType;
			// Enum.TryParse ignores case here and also accepts numeric text; null or any other
			// text gives BusType_None.
			return Enum.TryParse(text, true, out busType) ? busType : BusType.BusType_None;
		}

		internal static string GetSymbolName(IConfiguredEvent configuredEvent)
		{
			IConfiguredValueObject valueObject = configuredEvent as IConfiguredValueObject;
			if (valueObject != null)
			{
				// Value objects supply their short display name; only other events fall back to
				// their symbolic data.
				return valueObject.GetNameForDisplay(IConfiguredValueObject.NameDisplay.Short);
			}
			SymbolSelectionItem symbol = configuredEvent != null ? configuredEvent.GetSymbolicData() : null;
			if (symbol != null && symbol.ItemType == SymbolItemType.Message)
			{
				// A message's symbol names it in MessageName; one read from a .vsq file carries no Name.
				return symbol.MessageName;
			}
			return symbol != null ? symbol.Name : string.Empty;
		}

		/// <summary>
		/// The last part of a "::"-qualified name.
		/// </summary>
		internal static string GetSysVarName(string fullName)
		{
			// Example: "Ns::Sub::Speed" gives "Speed"; a name without "::" is returned whole.
			// fullName must not be null.
			int pos = fullName.LastIndexOf("::", StringComparison.Ordinal);
			return pos < 0 ? fullName : fullName.Substring(pos + 2);
		}

		internal static SymbolVariableType GetSysVarType(string text)
		{
			SymbolVariableType type;
			// Case-insensitive; unknown text gives Undefined. Environment variables share this
			// mapping through GetEnvVarType.
			return Enum.TryParse(text, true, out type) ? type : SymbolVariableType.Undefined;
		}

		internal static SymbolVariableType GetEnvVarType(string text)
		{
			return GetSysVarType(text);
		}

		/// <summary>
		/// Both integer widths map to the single Integer name. The result is the enum's name, which
		/// GetSysVarType parses back.
		/// </summary>
		internal static string GetSysVarTypeStr(SVDataType type)
		{
			switch (type)
			{
				case SVDataType.SVDataTypeInteger:
				case SVDataType.LONGLONG:
					return SymbolVariableType.Integer.ToString();
				case SVDataType.SVDataTypeDouble:
					return SymbolVariableType.Float.ToString();
				case SVDataType.SVDataTypeString:
					return SymbolVariableType.String.ToString();
				case SVDataType.SVDataTypeData:
					return SymbolVariableType.Data.ToString();
				default:
					return SymbolVariableType.Undefined.ToString();
			}
		}

		/// <summary>
		/// Integer and float each have two enum members that are mapped alike.
		/// </summary>
		internal static string GetEnvVarTypeStr(EnvVarDataType type)
		{
			switch (type)
			{
				case EnvVarDataType.Int:
				case EnvVarDataType.envDataTypeInteger:
					return SymbolVariableType.Integer.ToString();
				case EnvVarDataType.Float:
				case EnvVarDataType.envDataTypeFloat:
					return SymbolVariableType.Float.ToString();
				case EnvVarDataType.String:
					return SymbolVariableType.String.ToString();
				case EnvVarDataType.Data:
					return SymbolVariableType.Data.ToString();
				default:
					return SymbolVariableType.Undefined.ToString();
			}
		}

		/// <summary>
		/// Data environment variables get no syntax type here and give Unknown, as do all unlisted
		/// types.
		/// </summary>
		internal static SyntaxType GetSyntaxType(EnvVarDataType type)
		{
			switch (type)
			{
				case EnvVarDataType.Int:
				case EnvVarDataType.envDataTypeInteger:
					return SyntaxType.EnvVarInteger;
				case EnvVarDataType.Float:
				case EnvVarDataType.envDataTypeFloat:
					return SyntaxType.EnvVarFloat;
				case EnvVarDataType.String:
					return SyntaxType.EnvVarString;
				default:
					return SyntaxType.Unknown;
			}
		}

		/// <summary>
		/// Integers split by signedness and by isMember, and doubles only by isMember. A string has
		/// a syntax type only as a member; a plain string system variable gives Unknown.
		/// </summary>
		internal static SyntaxType GetSyntaxType(SVDataType type, bool isSigned, bool isMember)
		{
			switch (type)
			{
				case SVDataType.SVDataTypeInteger:
					return isSigned ? (isMember ? SyntaxType.SysVarIntegerMember : SyntaxType.SysVarInteger) : (isMember ? SyntaxType.SysVarUIntMember : SyntaxType.SysVarUInt);
				case SVDataType.LONGLONG:
					return isSigned ? (isMember ? SyntaxType.SysVarInt64Member : SyntaxType.SysVarInt64) : (isMember ? SyntaxType.SysVarUInt64Member : SyntaxType.SysVarUInt64);
				case SVDataType.SVDataTypeDouble:
					return isMember ? SyntaxType.SysVarFloatMember : SyntaxType.SysVarFloat;
				case SVDataType.SVDataTypeString:
					return isMember ? SyntaxType.SysVarStringMember : SyntaxType.Unknown;
				default:
					return SyntaxType.Unknown;
			}
		}

		/// <summary>
		/// The syntax type of a configured object: variables by their data type, frames and signals by their bus.
		/// </summary>
		internal static SyntaxType GetSyntaxType(IConfiguredEvent configuredEvent)
		{
			// The casts are tried in order (environment variable, system variable, member, then
			// symbolic data), and the first match wins. A matched variable without its definition
			// gives Unknown.
			IConfiguredEnvVar envVar = configuredEvent as IConfiguredEnvVar;
			if (envVar != null)
			{
				return envVar.EnvVar != null ? GetSyntaxType(envVar.EnvVar.DataType) : SyntaxType.Unknown;
			}
			IConfiguredSysVar sysVar = configuredEvent as IConfiguredSysVar;
			if (sysVar != null)
			{
				return sysVar.SysVar != null ? GetSyntaxType(sysVar.SysVar.DataType, sysVar.SysVar.IsSigned, false) : SyntaxType.Unknown;
			}
			IConfiguredSysVarMember member = configuredEvent as IConfiguredSysVarMember;
			if (member != null)
			{
				return member.Member != null ? GetSyntaxType(member.Member.DataType, member.Member.IsSigned, true) : SyntaxType.Unknown;
			}
			SymbolSelectionItem symbol = configuredEvent != null ? configuredEvent.GetSymbolicData() : null;
			if (symbol == null)
			{
				return SyntaxType.Unknown;
			}
			// Frame or PDU events become Message types, and every other event with symbolic data
			// is treated as a signal. A signal counts as float only when its value type is one of
			// the two floating kinds; without a DBSignal it counts as integer.
			bool isMessage = configuredEvent is IConfiguredFrameOrPDU;
			IConfiguredDBSignal signal = configuredEvent as IConfiguredDBSignal;
			bool isFloat = signal != null && signal.DBSignal != null && (signal.DBSignal.ValueType == RuntimeValueType.rvtDouble || signal.DBSignal.ValueType == RuntimeValueType.FloatValue);
			switch (symbol.BusType)
			{
				case BusType.CAN:
					return isMessage ? SyntaxType.CANMessage : (isFloat ? SyntaxType.CANSignalFloat : SyntaxType.CANSignalInteger);
				case BusType.LIN:
					return isMessage ? SyntaxType.LINMessage : (isFloat ? SyntaxType.LINSignalFloat : SyntaxType.LINSignalInteger);
				case BusType.GMLAN:
					return isMessage ? SyntaxType.GMLANMessage : (isFloat ? SyntaxType.GMLANSignalFloat : SyntaxType.GMLANSignalInteger);
				case BusType.A429:
					return isMessage ? SyntaxType.A429Message : (isFloat ? SyntaxType.A429SignalFloat : SyntaxType.A429SignalInteger);
				default:
					return SyntaxType.Unknown;
			}
		}

		/// <summary>
		/// Check commands on float signals compare through checkSignalMatch.
		/// </summary>
		internal static bool UseCheckSignalMatchForComparison(Model.Step step)
		{
			// Only the four float signal types qualify; integer signals and messages do not. step
			// must not be null.
			SyntaxType type = step.ObjectType;
			return type == SyntaxType.CANSignalFloat || type == SyntaxType.LINSignalFloat || type == SyntaxType.GMLANSignalFloat || type == SyntaxType.A429SignalFloat;
		}

		/// <summary>
		/// Read maps to Get and Write to Set; every other access type becomes ReadAndWrite.
		/// </summary>
		internal static SysVarAccessTypes Convert(AccessType accessType)
		{
			switch (accessType)
			{
				case AccessType.Read:
					return SysVarAccessTypes.Get;
				case AccessType.Write:
					return SysVarAccessTypes.Set;
				default:
					return SysVarAccessTypes.ReadAndWrite;
			}
		}

		#endregion

		#region value tables

		/// <summary>
		/// The number that a value table's text stands for, as text; a text not in the table stays as it is.
		/// </summary>
		internal static string GetValueTableNumericValue(Dictionary<long, string> valueTable, string text)
		{
			// Linear search in which the trimmed text must equal an entry exactly, case included;
			// if texts repeat, the first match in enumeration order wins. Example: {1: "On"} with
			// " On " gives "1".
			if (valueTable != null && text != null)
			{
				foreach (KeyValuePair<long, string> entry in valueTable)
				{
					if (entry.Value == text.Trim())
					{
						return entry.Key.ToString(CultureInfo.InvariantCulture);
					}
				}
			}
			return text;
		}

		/// <summary>
		/// The value table's text of a number; a number not in the table stays as it is.
		/// </summary>
		internal static string GetValueTableTextualValue(Dictionary<long, string> valueTable, string text)
		{
			long number;
			string entry;
			// The text is read like any integer, hex included, so "0x1" and "1" both give the
			// entry for 1; text that does not parse comes back unchanged.
			if (valueTable != null && GetIntegerValue(text, long.MinValue, long.MaxValue, out number) && valueTable.TryGetValue(number, out entry))
			{
				return entry;
			}
			return text;
		}

		internal static bool IsValueTableTextualValue(Dictionary<long, string> valueTable, string text)
		{
			// Uses the same exact, trimmed, case-sensitive match as GetValueTableNumericValue.
			return valueTable != null && text != null && valueTable.ContainsValue(text.Trim());
		}

		internal static Dictionary<long, string> GetValueTableForSignal(IConfiguredDBSignal signal, VisualSequencerComponent component)
		{
			// Each call returns a new empty dictionary, so the table is never null.
			return new Dictionary<long, string>();
		}

		internal static Dictionary<long, string> GetValueTableForEnvVar(IConfiguredEnvVar envVar, VisualSequencerComponent component)
		{
			return new Dictionary<long, string>();
		}

		internal static Dictionary<long, string> GetValueTableForSysVar(IConfiguredSysVar sysVar, VisualSequencerComponent component)
		{
			return new Dictionary<long, string>();
		}

		internal static Dictionary<long, string> GetValueTableForSysVarMember(IConfiguredSysVarMember sysVarMember, VisualSequencerComponent component)
		{
			return new Dictionary<long, string>();
		}

		#endregion

		/// <summary>
		/// A gray copy of an image (the disabled look of a command's icon).
		/// </summary>
		internal static Image MakeGrayscale(Image image)
		{
			// Pixels are read from a copy made from the given image, which is itself not changed.
			// The copy is disposed here, and the caller owns the returned bitmap.
			Bitmap source = new Bitmap(image);
			Bitmap result = new Bitmap(source.Width, source.Height);
			for (int x = 0; x < source.Width; ++x)
			{
				for (int y = 0; y < source.Height; ++y)
				{
					Color c = source.GetPixel(x, y);
					// The weights add up to 100, so gray stays within 0 to 255: pure red 255 gives
					// 76 and white stays 255. Alpha is copied, so transparent pixels stay
					// transparent.
					int gray = (c.R * 30 + c.G * 59 + c.B * 11) / 100;
					result.SetPixel(x, y, Color.FromArgb(c.A, gray, gray, gray));
				}
			}
			source.Dispose();
			return result;
		}
	}
}
