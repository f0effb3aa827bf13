/*
 * Adapts two kinds of list to the IListModifier interface so list operations can be written once
 * for both. FBObjectListHandler works on IEditableObjectList and finds elements by Path, while
 * NetListHandler wraps List<T> and finds elements through the list's own equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency;

namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
    #region ListModifiers
    internal class FBObjectListHandler<T> : IListModifier<IEditableObjectList<T>, T> where T : IFunctionBusObject
    {
        public void AddElement(IEditableObjectList<T> list, T element)
        {
            list.AddElement(element);
        }

        public void RemoveElement(IEditableObjectList<T> list, T element)
        {
            list.RemoveElement(element);
        }

        public void AddAll(IEditableObjectList<T> source, IEditableObjectList<T> dest)
        {
            foreach (var element in source)
            {
                dest.AddElement(element);
            }
        }

        /// <summary>
        /// Returns the list's own element whose Path equals the argument's, or the first one if
        /// several match, or default(T) if none does; element must be non-null.
        /// </summary>
        public T FindElement(IEditableObjectList<T> list, T element)
        {
            foreach (var listElement in list)
            {
                if (listElement.Path == element.Path)
                {
                    return listElement;
                }
            }
            return default(T);
        }
    }

    internal class NetListHandler<T> : IListModifier<List<T>, T>
    {
        public void AddElement(List<T> list, T element)
        {
            list.Add(element);
        }

        public void RemoveElement(List<T> list, T element)
        {
            list.Remove(element);
        }

        public void AddAll(List<T> source, List<T> dest)
        {
            dest.AddRange(source);
        }

        /// <summary>
        /// When Contains finds an equal element, returns the argument itself rather than the stored
        /// instance; otherwise returns default(T).
        /// </summary>
        public T FindElement(List<T> list, T element)
        {
            if (!list.Contains(element))
            {
                return default(T);
            }
            return element;
        }
    }

    #endregion
}
