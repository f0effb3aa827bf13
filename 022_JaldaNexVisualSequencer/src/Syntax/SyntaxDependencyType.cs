using JaldaNex;

namespace JaldaNex.VisualSequencer.Syntax
{
    // as part of a syntax item type, describes in which way an operator or operand depends on its predecessor (or parent)
    enum SyntaxDependencyType
    {
        /// <summary>
        /// A dependency is one of three kinds; the steps below state what each kind means.
        /// </summary>
        Nesting,         // e.g. AND inside OR or TUM object for TUM type attribute
        Requirement,     // e.g. AND requires something to start first
        Restriction,     // e.g. whenever something is true, something else becomes forbidden to be used afterwards
    }
}
