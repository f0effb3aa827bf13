/*
 * Frame trigger settings: trigger type, key code and period in milliseconds are writable, while
 * HasTriggerKey and KeyString are read-only.
 */
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface IFrameTrigger : IPropertyList, IActivatable
	{
		#region Properties

		/// <summary>
		/// Only valid for Interfaces.FrameType.UnconditionalFrame
		/// </summary>
		FrameTriggerType TriggerType
		{
			get;
			set;
		}

		/// <summary>
		/// Unsigned key code, so negative values cannot be stored.
		/// </summary>
		uint KeyCode
		{
			get;
			set;
		}

		bool HasTriggerKey
		{
			get;
		}

		string KeyString
		{
			get;
		}

		/// <summary>
		/// Period is an unsigned count of milliseconds.
		/// </summary>
		uint PeriodMs
		{
			get;
			set;
		}
		#endregion Properties
	}
}
