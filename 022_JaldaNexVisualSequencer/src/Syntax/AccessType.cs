/*
 * Access kinds, None, Read, Write and ReadWrite, numbered 0 to 3 in order.
 */
namespace JaldaNex.VisualSequencer.Syntax
{
    enum AccessType
    {
        None,
        Read,
        Write,
        ReadWrite
    }
}
