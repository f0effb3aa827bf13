using System.ComponentModel;
using System.Drawing.Design;
using Vector.CommonUtilities;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Create an enum for the number interpretation of the editor.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Localizable(true)]
    public enum NumberInterpretation  
    {
        /// <summary>
        /// Decimal is 0, so an unset interpretation defaults to decimal.
        /// </summary>
        [Localizable(true)]
        Decimal,

        [Localizable(true)]
        Hexadecimal
    }
}
