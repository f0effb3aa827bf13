/*
 * Declares how a signal's values are described: an optional Min and Max flagged by
 * DescriptionOptions, integer and binary kinds, symbolic values, and text forms for the main view
 * and markers. GetInitialValue returns a bool and passes the number and its text through out
 * parameters. MatchesValue compares two Values under a SimpleTriggerCondition for a ValueField.
 */
using System.Collections.Generic;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Trigger;

namespace JaldaNex.StateMonitor.Interfaces
{
    interface IValueDescription
    {
        MinMaxOptions DescriptionOptions { get; }
        double Min { get; }
        double Max { get; }
        bool IsIntegerValue { get; }
        bool IsBinary { get; }
        bool HasInitValue{ get; }
        SymbolicValue GetSymbolicValue(double value);
        List<SymbolicValue> GetSymbolicValues();
        string GetTextValueForMainView(Value val);
        string GetTextValueForMarker(Value val);
        string CovertPhysRawToString(Value val);
        bool GetInitialValue(out double initValue, out string initValueText );
        bool MatchesValue(Value v1, Value v2, SimpleTriggerCondition condition, ValueField value);
    }
}
