using System;

namespace JaldaNex.CAN.FilterBlock
{
	/// <summary>
	/// Value holder around a message flag to support easy string (localization) handling
	/// </summary>
	internal class MessageFlag
	{
		/// <summary>
		/// Message flag
		/// </summary>
		private MessageFlagType mValue;

		/// <summary>
		/// Available values for a message flag
		/// </summary>
		/// <returns></returns>
		public static String[] GetValues()
		{
			// The yes/no values for a message flag reuse the localized enabled/disabled strings,
			// so they match the text that InitFromString accepts.
			return new String[] {TextResources.TEXT_PROP_NAME_ENABLED_YES,
								TextResources.TEXT_PROP_NAME_ENABLED_NO};
		}


		/// <summary>
		/// Get or set message flag
		/// </summary>
		/// <value> Message flag</value>
		public MessageFlagType Flag
		{
			get { return mValue; }
			set { mValue = value; }
		}

		/// <summary>
		/// Get or set message flag in text form. The text is used for displaying in the GUI.
		/// </summary>
		/// <value>The message text</value>
		public String Text
		{
			get { return ToString(); }
			set { InitFromString(value); }
		}

		/// <summary>
		/// Constructor for this class
		/// </summary>
		/// <param name="type">The message flag type to be used for this object</param>
		public MessageFlag(MessageFlagType type)
		{
			Flag = type;
		}

		/// <summary>
		/// Constructor for this class. This constructor is used when the flag is specified as a string.
		/// For example, some kind of deserialzer may use this constructor to set the value from a string.
		/// </summary>
		/// <param name="type">The message flag as a string</param>
		public MessageFlag(String type)
		{
			InitFromString(type);
		}

		/// <summary>
		/// Gets or sets the internal message flag value from a string
		/// </summary>
		/// <param name="s">The message flag as a string</param>
		private void InitFromString(String s)
		{
			// Ordinal comparison means the match is exact and case-sensitive against the current
			// localized text.
			if (String.CompareOrdinal(TextResources.TEXT_PROP_NAME_ENABLED_YES, s) == 0)
			{
				Flag = MessageFlagType.Yes;
			    return;
			}
			if (String.CompareOrdinal(TextResources.TEXT_PROP_NAME_ENABLED_NO, s) == 0)
			{
				Flag = MessageFlagType.No;
			    return;
			}
			// Any unrecognized text, including null or empty, gives Yes; text saved under another
			// UI language therefore also becomes Yes.
			Flag = MessageFlagType.Yes;
		}

		/// <summary>
		/// Get the string representation of the message flag
		/// </summary>
		/// <returns>Message flag in string (basically the chosen language)</returns>
		public override string ToString()
		{
			switch(mValue)
			{
			case MessageFlagType.Yes:
				return TextResources.TEXT_PROP_NAME_ENABLED_YES;
			case MessageFlagType.No:
				return TextResources.TEXT_PROP_NAME_ENABLED_NO;
			// An unknown enum value displays as yes, matching the Yes default used when parsing.
			default:
				return TextResources.TEXT_PROP_NAME_ENABLED_YES;
			}
		}	
	}
}
