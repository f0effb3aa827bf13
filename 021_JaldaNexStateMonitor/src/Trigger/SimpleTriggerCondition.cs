/*
 * Conditions passed to IValueDescription.MatchesValue: comparisons, range tests, and checks for a
 * changed value or any changed value.
 */
namespace JaldaNex.StateMonitor.Trigger
{
	enum SimpleTriggerCondition
	{
        CondEquals,
        CondNotEqual,
        CondSmallerOrEqual,
        CondGreaterOrEqual,
        CondSmaller,
        CondGreater,
        CondInRange,
        CondOutOfRange,
        CondValueChanged,
        CondAnyValueChanged
    }
}
