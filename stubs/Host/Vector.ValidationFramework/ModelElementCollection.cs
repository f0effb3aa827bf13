// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): the model objects and properties a
// cell of a screen shows.
using System;
using System.Collections.Generic;

namespace Vector.ValidationFramework
{
    public class ModelElementCollection
    {
        private readonly List<Tuple<object, string>> mElements = new List<Tuple<object, string>>();

        public void AddModelElement(object dataObject, string propertyName)
        {
            mElements.Add(Tuple.Create(dataObject, propertyName));
        }

        public IEnumerable<Tuple<object, string>> Elements
        {
            get { return mElements; }
        }

        public void AddModelElement<T>(object dataObject, System.Linq.Expressions.Expression<Func<T>> property)
        {
            AddModelElement(dataObject, Vector.WinFormsMvvm.NameOfHelper.GetNameOf(property));
        }
    }
}
