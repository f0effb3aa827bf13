/*
 * Declares WriteSeverity levels, from Success to Error, and WriteDelegate, a parameterless
 * delegate returning void.
 */
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    // general definitions
    internal enum WriteSeverity
    {
        Success,
        Information,
        Warning,
        Error,

    }
    delegate void WriteDelegate();
}
