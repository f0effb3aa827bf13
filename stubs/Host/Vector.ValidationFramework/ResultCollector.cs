// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): the error texts found, per error
// class, object and property.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Vector.WinFormsMvvm;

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
            mControlErrors.Clear();
        }

        private readonly Dictionary<Tuple<uint, object, int>, string> mHandleErrors = new Dictionary<Tuple<uint, object, int>, string>();

        /// <summary>
        /// Keeps the error text of a model element (object and column handle) for an error class given by number.
        /// </summary>
        public void SetErrorText(uint errorClass, object dataObject, int columnHandle, string errorText)
        {
            mHandleErrors[Tuple.Create(errorClass, dataObject, columnHandle)] = errorText;
            mErrors[Tuple.Create((ValidationErrorClass)errorClass, dataObject, columnHandle.ToString())] = errorText;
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

        // Results of the error classes a caller numbers itself (format error, model info, warning, error, ...).
        private readonly Dictionary<Tuple<uint, object, string>, string> mNumberedErrors = new Dictionary<Tuple<uint, object, string>, string>();

        public void SetErrorText(uint errorClass, object dataObject, string propertyName, string errorText)
        {
            mNumberedErrors[Tuple.Create(errorClass, dataObject, propertyName)] = errorText;
        }

        public string GetErrorText(uint errorClass, object dataObject, string propertyName)
        {
            string errorText;
            return mNumberedErrors.TryGetValue(Tuple.Create(errorClass, dataObject, propertyName), out errorText) ? errorText : null;
        }

        /// <summary>The first error text of any numbered class for the object's property, with its class.</summary>
        public string GetAnyErrorText(object dataObject, string propertyName, out uint errorClass)
        {
            foreach (KeyValuePair<Tuple<uint, object, string>, string> error in mNumberedErrors.OrderByDescending(e => e.Key.Item1))
            {
                if (Equals(error.Key.Item2, dataObject) && error.Key.Item3 == propertyName)
                {
                    errorClass = error.Key.Item1;
                    return error.Value;
                }
            }
            errorClass = 0;
            return null;
        }

        public void ResetAllErrorsOfClass(uint errorClass)
        {
            foreach (Tuple<uint, object, string> key in mNumberedErrors.Keys.Where(k => k.Item1 == errorClass).ToList())
            {
                mNumberedErrors.Remove(key);
            }
        }

        /// <summary>Removes the model results: every numbered class but the format errors (class 0).</summary>
        public void ResetAllModelErrors()
        {
            foreach (Tuple<uint, object, string> key in mNumberedErrors.Keys.Where(k => k.Item1 != 0).ToList())
            {
                mNumberedErrors.Remove(key);
            }
        }

        private readonly Dictionary<System.Windows.Forms.Control, string> mControlErrors = new Dictionary<System.Windows.Forms.Control, string>();

        /// <summary>
        /// The input controls whose text did not parse, with the error text.
        /// </summary>
        internal Dictionary<System.Windows.Forms.Control, string> ControlErrors
        {
            get { return mControlErrors; }
        }

        public void SetErrorText<T>(uint errorClass, object dataObject, Expression<Func<T>> property, string errorText)
        {
            SetErrorText((ValidationErrorClass)errorClass, dataObject, property, errorText);
        }

        public void SetErrorText<T>(uint errorClass, object dataObject, Expression<Func<T>> property, string errorText, ValidationResultDepth resultDepth)
        {
            SetErrorText(errorClass, dataObject, NameOfHelper.GetNameOf(property), errorText);
        }

        public void SetErrorText(uint errorClass, object dataObject, string propertyName, string errorText, ValidationResultDepth resultDepth)
        {
            SetErrorText(errorClass, dataObject, propertyName, errorText);
        }

        public void SetErrorText(uint errorClass, object dataObject, int columnHandle, string errorText, ValidationResultDepth resultDepth)
        {
            SetErrorText(errorClass, dataObject, columnHandle, errorText);
        }

        public bool HasErrors(params uint[] errorClasses)
        {
            return mNumberedErrors.Keys.Any(key => errorClasses.Contains(key.Item1)) || mHandleErrors.Keys.Any(key => errorClasses.Contains(key.Item1));
        }

        /// <summary>
        /// True where a property of the elements has an error of a numbered class.
        /// </summary>
        internal bool HasErrors(ModelElementCollection elements)
        {
            return GetAnyErrorText(elements) != null;
        }

        /// <summary>
        /// The error text of the first property of the elements that has an error of a numbered class; null where none has.
        /// </summary>
        internal string GetAnyErrorText(ModelElementCollection elements)
        {
            uint errorClass;
            return elements.Elements.Select(element => GetAnyErrorText(element.Item1, element.Item2, out errorClass)).FirstOrDefault(text => text != null);
        }

        public void ResetAllErrorsOfGroup(IValidationGroup validationGroup)
        {
            foreach (Tuple<uint, object, string> key in mNumberedErrors.Keys.Where(k => Equals(k.Item2, validationGroup.ModelElement) && k.Item3 == validationGroup.PropertyName).ToList())
            {
                mNumberedErrors.Remove(key);
            }
        }

        public void ResetAllErrorsOfGroupAndDescendantGroups(IValidationGroup validationGroup)
        {
            ResetAllErrorsOfGroup(validationGroup);
        }

        /// <summary>
        /// True while any error text is kept.
        /// </summary>
        internal bool HasAnyErrors()
        {
            return mHandleErrors.Count > 0 || mNumberedErrors.Count > 0 || mErrors.Count > 0;
        }
    }
}
