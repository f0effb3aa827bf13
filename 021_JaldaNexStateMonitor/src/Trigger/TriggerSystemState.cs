/*
 * Represents trigger-system states as objects that report a StateType; the inactive state also
 * supplies its localized display text through ToString.
 */
using System;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Trigger
{
	abstract internal class TriggerSystemState
	{
		abstract internal TriggerManager.StateType Type { get; }
	}

	internal class TriggerSystemStateInactive : TriggerSystemState
	{
		internal override TriggerManager.StateType Type
		{
			get { return TriggerManager.StateType.Inactive; }
		}
		public override String ToString()
		{
			return Strings.STR_TRIGGER_STATE_INACTIVE;
		}
	}
}
