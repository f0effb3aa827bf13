/*
 * Adapts a model object to one row of the tree list. Every tree property and lookup is read
 * through GetDataObject on each access, so the row keeps no copy of the model's values. Change
 * events from the model are raised again from the row as ExtendedPropertyChangedEventArgs. Edits
 * made through the row go to the tree list's change-property command, or straight to the property
 * descriptor when no command is reachable. Subclasses call RegisterEventHandler once their object
 * exists, and Dispose to stop listening.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;

namespace JaldaNex.LIN.InteractiveScheduler.View.DataAdapters
{
    /// <summary>
    /// One row of a tree list: it stands for a model object (GetDataObject), takes its ID, parent
    /// ID and Guid, tells the tree when the object changes and sends edits as commands.
    /// </summary>
    internal abstract class BaseTreeListData : ITreeListItem, INotifyPropertyChanged, IDisposable
    {
        #region Members

        /// <summary>
        /// May be null, in which case SendChangePropertyValueCommand always takes the
        /// direct-setting path.
        /// </summary>
        private readonly ExtendedTreeList mTreeList;
        /// <summary>
        /// Holds the object that was actually subscribed, so it can be unsubscribed even after
        /// GetDataObject starts returning a different one.
        /// </summary>
        private ICloneableObject mRegisteredDataObject;

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected BaseTreeListData(ExtendedTreeList treeList)
        {
            mTreeList = treeList;
        }

        [Browsable(false)]
        public ExtendedTreeList TreeList
        {
            get { return mTreeList; }
        }

        /// <summary>
        /// Called on every tree property and lookup below, so a null result makes those members
        /// throw NullReferenceException.
        /// </summary>
        protected abstract ICloneableObject GetDataObject();

        #region ITreeListItem

        [Browsable(false)]
        public string Guid
        {
            get { return GetDataObject().Guid; }
        }

        [Browsable(false)]
        public int ID
        {
            get { return GetDataObject().ID; }
        }

        [Browsable(false)]
        public virtual int ParentID
        {
            get { return GetDataObject().ParentID; }
        }

        [Browsable(false)]
        public ITreeListItem Parent
        {
            get { return GetDataObject().Parent; }
            // A row cannot be moved by assigning a parent; the parent always comes from the data
            // object.
            set { throw new NotSupportedException(); }
        }

        [Browsable(false)]
        public bool Collapsed
        {
            get { return GetDataObject().Collapsed; }
            set { GetDataObject().Collapsed = value; }
        }

        public void AssignNewGuid(bool includeChilds)
        {
            GetDataObject().AssignNewGuid(includeChilds);
        }

        public ITreeListItem FindElementByGuid(string guid)
        {
            return GetDataObject().FindElementByGuid(guid);
        }

        public T FindParentWhichImplementsInterface<T>()
        {
            return GetDataObject().FindParentWhichImplementsInterface<T>();
        }

        public IEnumerable<ITreeListItem> GetChildElements()
        {
            return GetDataObject().GetChildElements();
        }

        public virtual bool IsPropertyReadOnly(string propertyName)
        {
            return GetDataObject().IsPropertyReadOnly(propertyName);
        }

        #endregion

        #region Data Object

        /// <summary>
        /// Follows the changes of the data object; call once GetDataObject has its object.
        /// </summary>
        protected void RegisterEventHandler()
        {
            // Dropping the old subscription first keeps a repeated call from subscribing twice,
            // which would raise PropertyChanged twice per change. It also moves the subscription
            // when the data object was replaced.
            UnregisterEventHandler();
            mRegisteredDataObject = GetDataObject();
            // With no data object nothing is subscribed and mRegisteredDataObject stays null.
            if (mRegisteredDataObject != null)
            {
                mRegisteredDataObject.PropertyChanged += DataObject_PropertyChanged;
            }
        }

        private void UnregisterEventHandler()
        {
            if (mRegisteredDataObject != null)
            {
                mRegisteredDataObject.PropertyChanged -= DataObject_PropertyChanged;
                mRegisteredDataObject = null;
            }
        }

        private void DataObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Plain PropertyChangedEventArgs are wrapped so overrides always receive the extended
            // type. Only the property name is carried over; the other constructor arguments are
            // fixed values.
            ExtendedPropertyChangedEventArgs extended = e as ExtendedPropertyChangedEventArgs
                ?? new ExtendedPropertyChangedEventArgs(e.PropertyName, null, false, true);
            OnDataObjectPropertyChanged(extended);
        }

        /// <summary>
        /// Tells the tree list that this row changed.
        /// </summary>
        protected virtual void OnDataObjectPropertyChanged(ExtendedPropertyChangedEventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Sets the property of the data object through the change-property command.
        /// </summary>
        protected void SendChangePropertyValueCommand(object value, [CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling member, so a setter of a property named Name
            // sends the change for Name. If the data object is not an IPropertyList, the cast
            // gives null and nothing is set.
            SendChangePropertyValueCommand(GetDataObject() as IPropertyList, value, propertyName);
        }

        /// <summary>
        /// Sets the property of the given object through the change-property command; without a
        /// command manager the value is set directly.
        /// </summary>
        protected void SendChangePropertyValueCommand(IPropertyList propertyObject, object value, [CallerMemberName] string propertyName = null)
        {
            if (propertyObject == null)
            {
                return;
            }
            // Each link of the chain may be missing; only a complete chain routes the change
            // through the command.
            if (mTreeList != null && mTreeList.ViewSettings != null && mTreeList.ViewSettings.CommandManager != null
                && mTreeList.ViewSettings.CommandManager.ChangePropertyValueCommand != null)
            {
                mTreeList.ViewSettings.CommandManager.ChangePropertyValueCommand.Execute(
                    new ChangePropertyValueCommandArgs(propertyObject, propertyName, value));
            }
            else
            {
                // The property is looked up by name. An unknown name or a read-only property
                // leaves the object unchanged and raises no error.
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(propertyObject)[propertyName];
                if (descriptor != null && !descriptor.IsReadOnly)
                {
                    descriptor.SetValue(propertyObject, value);
                }
            }
        }

        #endregion

        public void Dispose()
        {
            // Only the model subscription is released; the tree list and the data object are left
            // as they are.
            UnregisterEventHandler();
        }
    }
}
