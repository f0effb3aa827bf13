// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): the model properties a cell
// shows, whose errors mark the cell.
using System;
using System.Collections.Generic;

namespace Vector.ValidationFramework
{
    public class ModelElementCollection
    {
        private readonly List<Tuple<object, string>> mElements = new List<Tuple<object, string>>();

        public void AddModelElement(object modelElement, string propertyName)
        {
            mElements.Add(Tuple.Create(modelElement, propertyName));
        }

        public IList<Tuple<object, string>> Elements
        {
            get { return mElements; }
        }
    }
}
