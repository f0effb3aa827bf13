/*
 * Distinct subtype of SerializationControlError that adds no state or behavior, so the error can
 * be recognized by its type.
 */
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    public class SerializationUnknownControlError : SerializationControlError
    {
        #region Constructors

        public SerializationUnknownControlError(Severity severity, Control control, 
            string controlName, string errorMessage)
            : base(severity, control, controlName, errorMessage)
        {
        }

        #endregion Constructors
    }
}
