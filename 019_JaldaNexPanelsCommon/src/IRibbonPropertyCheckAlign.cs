/*
 * Declares a settable CheckAlign value, its hint, a read-only list of possible alignments and a
 * read-only round-icon flag.
 */
using System.Collections.Generic;
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Ribbon property CheckAlign
    /// </summary>
    public interface IRibbonPropertyCheckAlign
    {
        string HintCheckAlign { get; }
        ContentAlignment CheckAlign { get; set; }
        IList<ContentAlignment> PossibleCheckAligns { get; }
        bool CheckIconIsRound { get; }
    }

}
