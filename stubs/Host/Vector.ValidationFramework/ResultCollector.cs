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

        public void SetErrorText<T>(uint errorClass, object dataObject, Expression<Func<T>> property, string errorText, ValidationResultDepth resultDepth)
        {
            SetErrorText(errorClass, dataObject, NameOfHelper.GetNameOf(property), errorText, resultDepth);
        }

        public void SetErrorText(uint errorClass, object dataObject, string propertyName, string errorText, ValidationResultDepth resultDepth)
        {
            mErrors[Tuple.Create((ValidationErrorClass)errorClass, dataObject, propertyName)] = errorText;
        }

        public void SetErrorText<T>(uint errorClass, object dataObject, Expression<Func<T>> property, string errorText)
        {
            SetErrorText(errorClass, dataObject, NameOfHelper.GetNameOf(property), errorText);
        }

        public void SetErrorText(uint errorClass, object dataObject, string propertyName, string errorText)
        {
            mErrors[Tuple.Create((ValidationErrorClass)errorClass, dataObject, propertyName)] = errorText;
        }

        public void SetErrorText(uint errorClass, object dataObject, int columnHandle, string errorText, ValidationResultDepth resultDepth)
        {
            SetErrorText(errorClass, dataObject, columnHandle, errorText);
        }

        public bool HasErrors(params uint[] errorClasses)
        {
            return mErrors.Keys.Any(key => errorClasses.Contains((uint)key.Item1)) || mHandleErrors.Keys.Any(key => errorClasses.Contains(key.Item1));
        }

        /// <summary>
        /// The first error text of any class for the object's property, or null.
        /// </summary>
        public string GetErrorText(object dataObject, string propertyName)
        {
            return mErrors.Where(pair => Equals(pair.Key.Item2, dataObject) && pair.Key.Item3 == propertyName).Select(pair => pair.Value).FirstOrDefault();
        }

        /// <summary>
        /// True where a property of the elements has an error of any class.
        /// </summary>
        internal bool HasErrors(ModelElementCollection elements)
        {
            foreach (Tuple<object, string> element in elements.Elements)
            {
                if (GetErrorText(element.Item1, element.Item2) != null)
                {
                    return true;
                }
            }
            return false;
        }

        public void ResetAllErrorsOfClass(uint errorClass)
        {
            foreach (var key in mErrors.Keys.Where(key => (uint)key.Item1 == errorClass).ToList())
            {
                mErrors.Remove(key);
            }
            foreach (var key in mHandleErrors.Keys.Where(key => key.Item1 == errorClass).ToList())
            {
                mHandleErrors.Remove(key);
            }
        }

        public void ResetAllErrorsOfGroup(IValidationGroup validationGroup)
        {
            foreach (var key in mErrors.Keys.Where(key => Equals(key.Item2, validationGroup.ModelElement) && key.Item3 == validationGroup.PropertyName).ToList())
            {
                mErrors.Remove(key);
            }
        }

        public void ResetAllErrorsOfGroupAndDescendantGroups(IValidationGroup validationGroup)
        {
            ResetAllErrorsOfGroup(validationGroup);
        }

        /// <summary>
        /// Forgets every error but the format errors.
        /// </summary>
        public void ResetAllModelErrors()
        {
            foreach (var key in mErrors.Keys.Where(key => key.Item1 != ValidationErrorClass.FormatError).ToList())
            {
                mErrors.Remove(key);
            }
            foreach (var key in mHandleErrors.Keys.Where(key => key.Item1 != (uint)ValidationErrorClass.FormatError).ToList())
            {
                mHandleErrors.Remove(key);
            }
        }
    }
}
