using System;

namespace JaldaNex.J1587.FilterBlock
{
	/// <summary>
	/// Message flag, representing yes or no
	/// </summary>
	internal class MessageFlag
	{
		private MessageFlagType mValue;

		/// <summary>
		/// Retrieves message flags as a string[]
		/// </summary>
		/// <returns></returns>
		public static string [] GetValues ()
		{
			// The order is yes first, then no, as offered to choosers of the flag value.
			return new string [] {TextResources.TEXT_YES, TextResources.TEXT_NO };
		}

		/// <summary>
		/// Getter/setter for message flag type
		/// </summary>
		public MessageFlagType Flag
		{
			get { return mValue; }
			set { mValue = value; }
		}

		/// <summary>
		/// Getter/setter for message flag text
		/// </summary>
		public string Text
		{
			// The text is derived from the flag each time, so only mValue holds state.
			get { return ToString (); }
			set { InitFromString (value); }
		}
			
		/// <summary>
		/// Constructs a message flag from a MessageFlagType
		/// </summary>
		/// <param name="type"></param>
		public MessageFlag (MessageFlagType type)
		{
			Flag = type;
		}
			
		/// <summary>
		/// Constructs a message flag from a string
		/// </summary>
		/// <param name="type"></param>
		public MessageFlag (String type)
		{
			InitFromString (type);
		}
			
		private void InitFromString (string s)
		{
			// Matching is ordinal, so it is case-sensitive and exact with the localized texts.
			if (string.CompareOrdinal (TextResources.TEXT_YES, s) == 0)
			{
				Flag = MessageFlagType.Yes;
				return;
			}
			if (string.CompareOrdinal (TextResources.TEXT_NO, s) == 0)
			{
				Flag = MessageFlagType.No;
				return;
			}
			// Unrecognized or null text defaults to Yes rather than failing.
			Flag = MessageFlagType.Yes;
		}
			
		/// <summary>
		/// Converts message flag to readable string
		/// </summary>
		/// <returns></returns>
		public override string ToString ()
		{
			switch (mValue)
			{
				case MessageFlagType.Yes: return TextResources.TEXT_YES;
				case MessageFlagType.No:  return TextResources.TEXT_NO;
			}
			// Any value outside Yes and No also shows as yes, matching the parsing default.
			return TextResources.TEXT_YES;
		}
	}
}
