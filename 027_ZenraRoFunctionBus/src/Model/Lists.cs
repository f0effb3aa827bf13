using System.Collections;
using System.Collections.Generic;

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
    /// Read-only list of model objects.
    /// </summary>
    public interface IObjectList<out T> : IList<T>
    {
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
        bool RemoveElement(T element);
    }

    /// <summary>
    /// Editable list of the core model.
    /// </summary>
    public interface IEditableList<T> : IEditableListBase<T>
    {
        bool Contains(T element);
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
        public bool RemoveElement(T element) { return mElements.Remove(element); }
        public bool Contains(T element) { return mElements.Contains(element); }
        public void Clear() { mElements.Clear(); }
        public IEnumerator<T> GetEnumerator() { return mElements.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// Object list implementation of the core model.
    /// </summary>
    public class EditableObjectList<T> : EditableList<T>, Editing.IEditableObjectList<T>
    {
    }
}
