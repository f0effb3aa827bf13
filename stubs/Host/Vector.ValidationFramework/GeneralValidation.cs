// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): error providers per error class,
// reset and the error query of a GUIValidator.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Vector.ValidationFramework
{
    public class GeneralValidation
    {
        private readonly ResultCollector mResultCollector;
        private readonly Dictionary<ValidationErrorClass, ErrorProvider> mErrorProviders = new Dictionary<ValidationErrorClass, ErrorProvider>();

        internal GeneralValidation(ResultCollector resultCollector)
        {
            mResultCollector = resultCollector;
        }

        public void RegisterErrorProviderForErrorClass(ValidationErrorClass errorClass, ErrorProvider errorProvider)
        {
            mErrorProviders[errorClass] = errorProvider;
        }

        /// <summary>
        /// Forgets the results collected so far (the flags say whether format and model results go; both do here).
        /// </summary>
        public void Reset(bool resetFormatErrors, bool resetModelErrors)
        {
            mResultCollector.Reset();
        }

        public bool HasErrors(ValidationErrorClass errorClass)
        {
            return mResultCollector.HasErrors(errorClass);
        }

        /// <summary>
        /// Results are shown where they are mapped (grid cells); format errors of input controls on the format error provider.
        /// </summary>
        public void ActivateErrorProvidersForFormatAndModelErrors()
        {
            ErrorProvider provider;
            if (mErrorProviders.TryGetValue(ValidationErrorClass.FormatError, out provider))
            {
                provider.Clear();
                foreach (KeyValuePair<Control, string> entry in mResultCollector.ControlErrors)
                {
                    provider.SetError(entry.Key, entry.Value);
                }
            }
        }

        public void RegisterErrorProviderForErrorClass(uint errorClass, ErrorProvider errorProvider)
        {
            RegisterErrorProviderForErrorClass((ValidationErrorClass)errorClass, errorProvider);
        }

        public bool HasErrors(uint errorClass)
        {
            return HasErrors((ValidationErrorClass)errorClass);
        }

        /// <summary>
        /// True when an error is kept for the model element (object and column handle).
        /// </summary>
        public bool HasErrors(object dataObject, int columnHandle)
        {
            return mResultCollector.GetErrorText(dataObject, columnHandle) != null;
        }

        public bool HasErrors(object dataObject, string propertyName)
        {
            uint errorClass;
            return mResultCollector.GetAnyErrorText(dataObject, propertyName, out errorClass) != null;
        }

        /// <summary>
        /// True while the model has any error.
        /// </summary>
        public bool HasErrors()
        {
            return mResultCollector.HasAnyErrors();
        }
    }
}
