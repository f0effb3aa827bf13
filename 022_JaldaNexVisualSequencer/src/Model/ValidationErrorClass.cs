/*
 * Three numeric codes that tell format, local-model and global-model validation errors apart.
 */
namespace JaldaNex.VisualSequencer.Model
{
    internal class ValidationErrorClass
    {
        public static uint FormatError = 0;
        public static uint LocalModelError = 1;
        public static uint GlobalModelError = 2;
    }
}
