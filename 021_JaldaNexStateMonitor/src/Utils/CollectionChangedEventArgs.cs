/*
 * Event data that tells listeners whether items were added to a collection or the collection was
 * reset. The kind is set at construction and can be changed later.
 */
using System;

namespace JaldaNex.StateMonitor.Utils
{
    internal class CollectionChangedEventArgs : EventArgs
    {
        internal enum ChangeAction
        {
            ItemsAdded,
            Reset
        }

        private ChangeAction mType;

        internal CollectionChangedEventArgs(ChangeAction type)
            : base()
        {
            mType = type;
        }

        public ChangeAction ChagedType
        {
            get { return mType; }
            set { mType = value; }
        }
    }
}
