using System;

namespace JaldaNex.StateMonitor.Trigger
{
	/// <summary>
	/// Carries the text to show in the message bar when a trigger fires.
	/// </summary>
	internal class TriggerNotificationEventArgs : EventArgs
	{
		/// <summary>
		/// The text message of the trigger event to be shown in the message bar.
		/// </summary>
		private String	mMessageText;
		/// <summary>
		/// The text message of the trigger event to be shown in the message bar.
		/// </summary>
		public String	MessageText
		{
			get { return mMessageText; }
		}
		/// <summary>
		/// The constructor of the argument class.
		/// </summary>
		/// <param name="messageText">The text message of the trigger event to be shown in the message bar.</param>
		internal TriggerNotificationEventArgs(string messageText)
		{
			mMessageText = messageText;		
		}
	}
}
