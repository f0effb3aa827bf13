/*
 * Carries the new trigger condition with a change event. The constructor sets the value once, and
 * only code in the same assembly can read it.
 */
using System;
using JaldaNex.A429.IG.Model.SendItemList;
namespace JaldaNex.A429.IG.View
{
	public class TriggerConditionChangedEventArgs : EventArgs
	{
		#region Properties

		internal TriggerConditionBase NewValue{get; private set;}

		#endregion Properties

		#region Constructors

		public TriggerConditionChangedEventArgs(TriggerConditionBase newValue)
		{
			NewValue = newValue;
		}

		#endregion Constructors

	}
}
