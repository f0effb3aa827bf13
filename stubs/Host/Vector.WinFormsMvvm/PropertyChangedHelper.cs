// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): subscription to one property's changes.
using System;
using System.Linq.Expressions;

namespace Vector.WinFormsMvvm
{
    public static class PropertyChangedHelper
    {
        /// <summary>
        /// Calls the handler when the property's owner reports its change; false where the owner reports none.
        /// </summary>
        public static bool TrySubscribe<T>(Expression<Func<T>> property, Action handler)
        {
            return new PropertyPath(property).Subscribe(handler);
        }
    }
}
