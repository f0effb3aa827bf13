using System;

namespace JaldaNex.VisualSequencer.Syntax
{
    // represents a syntax item type defintion
    enum SyntaxItemType
    {
        /// <summary>
        /// The four kinds of syntax item.
        /// </summary>
        Command,
        Object,
        Operator,
        Operand,
    }
}
