/*
 * Declares a settable ValueTypeEnum, a read-only list of possible types, a read-only enabled flag
 * and a hint.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyValueType
    {
        ValueTypeEnum ValueType { get; set; }
        List<ValueTypeEnum> PossibleValueTypes { get; }
        bool ValueTypeEnabled { get; }
        string ValueTypeHint { get; }
    }
}
