/*
 * Declares a settable label position, a settable list of possible positions, a hint and two
 * read-only flags for large-button use and enabling.
 */
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyLabelPosition
    {
        LabelPosition DisplayLabel { get; set; }
        List<LabelPosition> PossibleLabelPositions { get; set; }
        bool LabelPositionAsLargeButton { get; }
        string DisplayLabelHint { get; }
        bool DisplayLabelEnabled { get; }
    }
}
