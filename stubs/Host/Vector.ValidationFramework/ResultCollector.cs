// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): the error texts found, per error
// class, object and property.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Vector.CommonUtilities;

namespace Vector.ValidationFramework
{
    public class ResultCollector : IModelValidationResultCollector
    {
        private readonly Dictionary<Tuple<ValidationErrorClass, object, string>, string> mErrors = new Dictionary<Tuple<ValidationErrorClass, object, string>, string>();

        public void SetErrorText<T>(ValidationErrorClass errorClass, object dataObject, Expression<Func<T>> property, string errorText)
        {
            mErrors[Tuple.Create(errorClass, dataObject, NameOfHelper.GetNameOf(property))] = errorText;
        }

        internal string GetErrorText(ValidationErrorClass errorClass, object dataObject, string propertyName)
        {
            string errorText;
            return mErrors.TryGetValue(Tuple.Create(errorClass, dataObject, propertyName), out errorText) ? errorText : null;
        }

        internal bool HasErrors(ValidationErrorClass errorClass)
        {
            return mErrors.Keys.Any(key => key.Item1 == errorClass);
        }

        internal void Reset()
        {
            mErrors.Clear();
            mHandleErrors.Clear();
        }

        private readonly Dictionary<Tuple<uint, object, int>, string> mHandleErrors = new Dictionary<Tuple<uint, object, int>, string>();

        /// <summary>
        /// Keeps the error text of a model element (object and column handle) for an error class given by number.
        /// </summary>
        public void SetErrorText(uint errorClass, object dataObject, int columnHandle, string errorText)
        {
            mHandleErrors[Tuple.Create(errorClass, dataObject, columnHandle)] = errorText;
        }

        /// <summary>
        /// The first error text kept for the model element, null when there is none.
        /// </summary>
        internal string GetErrorText(object dataObject, int columnHandle)
        {
            foreach (KeyValuePair<Tuple<uint, object, int>, string> error in mHandleErrors)
            {
                if (Equals(error.Key.Item2, dataObject) && error.Key.Item3 == columnHandle)
                {
                    return error.Value;
                }
            }
            return null;
        }
    }
}
