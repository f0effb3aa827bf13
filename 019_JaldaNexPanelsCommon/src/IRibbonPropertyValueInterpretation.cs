/*
 * Extends the decimal-place members with a settable ValueInterpretation display, a read-only list
 * of possible interpretations and a hint.
 */
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyValueInterpretation : IRibbonPropertyDecimalPlaces
    {
        ValueInterpretation ValueDisplay { get; set; }
        List<ValueInterpretation> PossibleValueInterpretations { get; }
        string ValueDisplayHint { get; }
    }
}
