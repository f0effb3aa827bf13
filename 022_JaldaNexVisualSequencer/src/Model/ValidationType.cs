/*
 * Three validation levels, None, Weak and Strong; None is the default value 0.
 */
using JaldaNex;

namespace JaldaNex.VisualSequencer.Model
{
    enum ValidationType
    {
        None,
        Weak,
        Strong
    }
}
