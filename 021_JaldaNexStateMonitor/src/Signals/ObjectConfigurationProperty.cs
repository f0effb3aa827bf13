/*
 * Abstract base for one named, observable setting row shown for a signal's configuration. The
 * value type and how it is stored are left to subclasses.
 */
using System;
using System.ComponentModel;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    internal abstract class ObjectConfigurationProperty : INotifyPropertyChanged
    {
        protected string mGroup;
        protected bool mReadOnly;
        protected string mName;
        protected string mAttribute;
        protected ObjectConfigurationPresenterBase mOwner;

        /// <summary>
        /// mReadOnly starts as true, so a property stays read-only unless a subclass clears it.
        /// mGroup and mAttribute stay null unless a subclass assigns them.
        /// </summary>
        protected ObjectConfigurationProperty(string propName, ObjectConfigurationPresenterBase owner)
        {
            mName = propName;
            mReadOnly = true;
            mOwner = owner;
        }

        public string Name
        {
            get
            { return mName; }
        }

        public string Attribute
        {
            get
            { return mAttribute; }
        }

        public virtual string Group
        {
            get
            { return mGroup; }
        }

        /// <summary>
        /// An inactive owner item forces read-only whatever mReadOnly holds. mReadOnly decides only
        /// while the item is active.
        /// </summary>
        public virtual bool ReadOnly
        {
            get
            {
                if (!mOwner.Item.Active)
                    return true;
                return mReadOnly;
            }
        }

        public abstract object Value
        {
            get;
            set;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

    }
}
