/*
 * Walks a property-list container by index, exposing each element as a typed enumerator. MoveNext
 * advances a cursor that starts at -1 and caches the element it reads. Current returns that cached
 * element. Reset sends the cursor back to before the first element. Dispose drops the container
 * and the cached element, and a second Dispose call throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Containers
{
    public sealed class SerializablePropertyListContainerEnumerator<T> : IEnumerator<T> where T : IPropertyList
    {
         /// <summary>
         /// Cursor state: the index is -1 before the first MoveNext and after Reset, and the cached
         /// element is default(T) whenever no valid element is positioned.
         /// </summary>
         private IList<T> mContainer;
         private int mCurrentIndex;
         private T mCurrentElement;
         private bool mDisposed;

        public SerializablePropertyListContainerEnumerator(IPropertyListContainer<T> container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            mContainer = container;
            mCurrentIndex = -1;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (mDisposed)
            {
                throw new ObjectDisposedException("SerializablePropertyListContainerEnumerator");
            }
            if (disposing)
            {
                mContainer = null;
                mCurrentElement = default(T);
                mDisposed = true;
            }
        }

        public bool MoveNext()
        {
            try
            {
                // The index is bumped before the bounds test. With Count 2, calls yield indices 0
                // and 1 (true), then 2 (false). Later calls keep incrementing and keep returning
                // false.
                if (((mCurrentIndex = mCurrentIndex + 1) >= mContainer.Count))
                {
                    // Clearing the cached element at the end makes Current throw instead of
                    // returning the last item again.
                    mCurrentElement = default(T);
                    return false;
                }
                mCurrentElement = mContainer[mCurrentIndex];
            }
            catch (IndexOutOfRangeException)
            {
                mCurrentElement = default(T);
                return false;
            }
            return true;
        }

        private T GetCurrentElement()
        {
            // Current throws InvalidOperationException before the first MoveNext, after Reset,
            // past the end, or when the element read from the container was null.
            if (mCurrentIndex < 0 || mCurrentElement == null)
            {
                throw new InvalidOperationException();
            }
            return mCurrentElement;
        }

        public void Reset()
        {
            mCurrentIndex = -1;
            mCurrentElement = default(T);
        }

        public T Current
        {
            get { return GetCurrentElement(); }
        }

        object IEnumerator.Current
        {
            get { return GetCurrentElement(); }
        }
    }
}
