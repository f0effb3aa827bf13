// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): checks the text of an input control
// with a parser, writes a valid value into the model and keeps a format error for the control.
using System;
using System.Windows.Forms;

namespace Vector.ValidationFramework
{
    public class ControlValidation
    {
        private readonly ResultCollector mResultCollector;

        internal ControlValidation(ResultCollector resultCollector)
        {
            mResultCollector = resultCollector;
        }

        public bool ValidateFormatAndUpdateModel<T>(string text, IValueParser<T> parser, Action<T> updateModel, object model, int handle, Control control)
        {
            T value = default(T);
            if (parser.ParseValue(text, ref value))
            {
                updateModel(value);
                return true;
            }
            mResultCollector.SetErrorText((uint)ValidationErrorClass.FormatError, model, handle, parser.FormatErrorText);
            mResultCollector.ControlErrors[control] = parser.FormatErrorText;
            return false;
        }

        public bool ValidateFormatAndUpdateModel<T>(string text, IValueParser<T> parser, Action<T> updateModel, object model, ValidationErrorType errorType, Control control)
        {
            return ValidateFormatAndUpdateModel(text, parser, updateModel, model, (int)errorType, control);
        }
    }
}
