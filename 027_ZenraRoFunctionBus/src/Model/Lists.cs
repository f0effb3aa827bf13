using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// Read-only list of the core model.
    /// </summary>
    public interface IList<out T> : IEnumerable<T>
    {
        uint Size { get; }
        T GetElement(uint index);
    }

    /// <summary>
    /// Read-only list of model objects, searchable by path, id and name.
    /// </summary>
    public interface IObjectList<out T> : IList<T>
    {
        T FindElement(string path);
        T FindElement(ulong elementId);
        IObjectList<T> FindElements(string name);
        T FindFirstElement(string name);
    }
}

namespace ZenraRo.FunctionBus.Editing
{
    /// <summary>
    /// Base of the editable lists.
    /// </summary>
    public interface IEditableListBase<T> : ZenraRo.FunctionBus.IList<T>
    {
        void AddElement(T element);
        void RemoveElement(T element);
    }

    /// <summary>
    /// Editable list of the core model.
    /// </summary>
    public interface IEditableList<T> : IEditableListBase<T>
    {
        void Clear();
    }

    /// <summary>
    /// Editable list of model objects.
    /// </summary>
    public interface IEditableObjectList<T> : IEditableList<T>, ZenraRo.FunctionBus.IObjectList<T>
    {
    }
}

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// List implementation of the core model.
    /// </summary>
    public class EditableList<T> : Editing.IEditableList<T>
    {
        protected readonly List<T> mElements = new List<T>();

        public uint Size { get { return (uint)mElements.Count; } }
        public T GetElement(uint index) { return mElements[(int)index]; }
        public void AddElement(T element) { mElements.Add(element); }
        public void RemoveElement(T element) { mElements.Remove(element); }
        public void Clear() { mElements.Clear(); }
        public IEnumerator<T> GetEnumerator() { return mElements.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// Object list implementation of the core model.
    /// </summary>
    public class EditableObjectList<T> : EditableList<T>, Editing.IEditableObjectList<T>
    {
        public T FindElement(string path)
        {
            return mElements.FirstOrDefault(e => e is IFBModelObject && ((IFBModelObject)e).Path == path);
        }

        public T FindElement(ulong elementId)
        {
            return mElements.FirstOrDefault(e => e is IFBModelObject && ((IFBModelObject)e).Id == elementId);
        }

        public IObjectList<T> FindElements(string name)
        {
            var found = new EditableObjectList<T>();
            found.mElements.AddRange(mElements.Where(e => e is IFunctionBusObject && ((IFunctionBusObject)e).Name == name));
            return found;
        }

        public T FindFirstElement(string name)
        {
            return mElements.FirstOrDefault(e => e is IFunctionBusObject && ((IFunctionBusObject)e).Name == name);
        }
    }
}
