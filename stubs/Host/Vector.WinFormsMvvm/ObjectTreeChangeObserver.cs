// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): reports every property or
// collection change in an object tree (objects reached through properties and collections of observable objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;

namespace Vector.WinFormsMvvm
{
    public class ObjectTreeChangeObserver
    {
        private readonly object mRoot;
        private readonly Action<string> mPropertyChanged;
        private readonly Action<string> mCollectionChanged;
        private readonly List<Action> mSubscriptions = new List<Action>();
        private bool mActive = true;

        /// <summary>
        /// propertyChanged gets the changed property's name; collectionChanged (optional) gets the collection's type
        /// name; where it is null, collection changes go to propertyChanged.
        /// </summary>
        public ObjectTreeChangeObserver(object root, Action<string> propertyChanged, Action<string> collectionChanged)
        {
            mRoot = root;
            mPropertyChanged = propertyChanged;
            mCollectionChanged = collectionChanged ?? propertyChanged;
            Subscribe();
        }

        /// <summary>
        /// Reports changes again after Deactivate.
        /// </summary>
        public void Activate()
        {
            mActive = true;
        }

        /// <summary>
        /// Stops reporting changes until Activate.
        /// </summary>
        public void Deactivate()
        {
            mActive = false;
        }

        private void Subscribe()
        {
            foreach (Action unsubscribe in mSubscriptions)
            {
                unsubscribe();
            }
            mSubscriptions.Clear();
            Walk(mRoot, new HashSet<object>());
        }

        private void Walk(object node, HashSet<object> visited)
        {
            if (node == null || node is string || !visited.Add(node))
            {
                return;
            }
            INotifyPropertyChanged notifier = node as INotifyPropertyChanged;
            if (notifier != null)
            {
                PropertyChangedEventHandler onChanged = (sender, e) => { Subscribe(); if (mActive) { mPropertyChanged(e.PropertyName); } };
                notifier.PropertyChanged += onChanged;
                mSubscriptions.Add(() => notifier.PropertyChanged -= onChanged);
            }
            INotifyCollectionChanged collection = node as INotifyCollectionChanged;
            if (collection != null)
            {
                NotifyCollectionChangedEventHandler onChanged = (sender, e) => { Subscribe(); if (mActive) { mCollectionChanged(sender.GetType().Name); } };
                collection.CollectionChanged += onChanged;
                mSubscriptions.Add(() => collection.CollectionChanged -= onChanged);
            }
            if (node is IEnumerable && collection != null)
            {
                foreach (object item in (IEnumerable)node)
                {
                    Walk(item, visited);
                }
            }
            if (notifier == null)
            {
                return;
            }
            foreach (PropertyInfo property in node.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || !(typeof(INotifyPropertyChanged).IsAssignableFrom(property.PropertyType)
                    || typeof(INotifyCollectionChanged).IsAssignableFrom(property.PropertyType)))
                {
                    continue;
                }
                object value;
                try
                {
                    value = property.GetValue(node, null);
                }
                catch (Exception)
                {
                    continue;
                }
                Walk(value, visited);
            }
        }
    }
}
