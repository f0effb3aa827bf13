using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Util;
using JaldaNex.Database;
using JaldaNex.Serialization;

namespace JaldaNex.A429.IG.Model.SendItemList
{
    /// <summary>
    /// This is the database source of A429 IG Gui. It model the data for a available SendList, including database type and monitoring channel.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class ConfigurationModel : DisposeCheckClass, ISerializable, IDisposable, IDeserializationCallback
    {
        #region Members

        // Signal creator.
        /// <summary>
        /// Database adapter.
        /// </summary>
        private DatabaseAdapter mDbAdapter;

        // Obtain access of native signal generator API of CAN IG.
        /// <summary>
        /// Access of sending data.
        /// </summary>
        internal INativeSignalGeneratorAccess SignalGeneratorAccess
        {
            get;
            set;
        }

        /// <summary>
        /// Database adapter.
        /// </summary>
        public DatabaseAdapter DataBaseAdapter
        {
            // Null until Initialize has run, and again after Dispose.
            get { return mDbAdapter; }
        }

        /// <summary>
        /// The database changed event handler.
        /// </summary>
        private void DatabaseChanged()
        {
            // Re-links every item to the adapter each time the database changes.
            foreach (SendListItem item in mSendListItems)
            {
                item.UpdateDBConnection(mDbAdapter);
            }
        }

        #endregion Members

        #region Model Container

        private List<IDisposable> mDisposableResources = new List<IDisposable>();

        private DataCollection<SendListItem> mSendListItems = new DataCollection<SendListItem>();

        /// <summary>
        /// The send list items available in the measurement setup
        /// </summary>
        internal IList<SendListItem> SendListItems
        {
            get { return mSendListItems; }
        }

        #endregion Model Container

        internal ConfigurationModel()
        {

        }

        #region Serialization

        /// <summary>
        /// Serialize constructor.
        /// </summary>
        public ConfigurationModel(SerializationInfo info, StreamingContext context)
        {
            // Only the item collection is restored. The adapter and signal generator access are
            // not persisted, so Initialize must run after loading.
            this.mSendListItems = info.GetValue(PersistenceNames.SendListItems, typeof(DataCollection<SendListItem>)) as DataCollection<SendListItem>;
        }

        /// <summary>
        /// Serialization.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Sort the items with positional index.
            mSendListItems.Sort(CompareItemsByPositionNumber);
            // Sorting first writes the items in PositionInList order. The sort is in place, so the
            // in-memory order changes too.
            info.AddValue(PersistenceNames.SendListItems, this.mSendListItems);
        }

        /// <summary>
        /// Deserialize callback to add the disposable resource after total read from config file.
        /// </summary>
        /// <param name="obj"></param>
        void IDeserializationCallback.OnDeserialization(Object obj)
        {
            // This runs once the whole object graph has been read, so each item is complete before
            // its resource is asked for.
            if (this.mSendListItems != null)
            {
                List<IDisposable> resources = new List<IDisposable>();
                foreach (SendListItem item in mSendListItems)
                {
                    IDisposable disposeResource = item.GetDisposableResource();
                    if (disposeResource != null)
                    {
                        // These are registered so that Dispose releases them with the model.
                        resources.Add(disposeResource); // Add the disposable resources after total loaded.
                    }
                }
                AddDisposableResource(resources);
            }
        }

        #endregion Serialization

        #region Initialize

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="database">plugin database</param>
        /// <param name="eventFactory">event factory.</param>
        internal void Initialize(IDatabase database, IConfiguredEventFactory eventFactory, IConfiguration configuration, INativeSignalGeneratorAccess signalGeneratorAccess)
        {
            this.SignalGeneratorAccess = signalGeneratorAccess;

            mDbAdapter = new DatabaseAdapter(database, eventFactory, configuration);
            // Dispose removes this handler before disposing the adapter.
            mDbAdapter.DatabaseChanged += DatabaseChanged;

            // Each item gets its index in the current collection order: 0, 1, 2 and so on. After a
            // load this is the PositionInList order used when saving.
            decimal counter = 0;
            foreach (SendListItem item in mSendListItems)
            {
                item.Initialize(mDbAdapter, counter, this.SignalGeneratorAccess);
                counter++;
            }

            // A single Add event carries the live collection itself, not a copy.
            OnItemCountChanged(new ItemCountChangedEventArgs(ItemCountChangedEventArgs.ItemCountChangeType.Add, mSendListItems));
        }

        #endregion Initialize

        #region Address Model Manipulation

        /// <summary>
        /// Add new item to SendListItems.
        /// </summary>
        /// <param name="item">Address Model container.</param>
        internal void AddItem(SendListItem item)
        {
            mSendListItems.Add(item);

            OnItemCountChanged(new ItemCountChangedEventArgs(ItemCountChangedEventArgs.ItemCountChangeType.Add, item));
        }

        internal void AddMultipleItems(IList<SendListItem> items)
        {
            mSendListItems.AddRange(items);

            // The event args hold the caller's list, not a copy.
            OnItemCountChanged(new ItemCountChangedEventArgs(ItemCountChangedEventArgs.ItemCountChangeType.Add, items));
        }

        internal void RemoveItem(SendListItem item)
        {
            mSendListItems.Remove(item);

            OnItemCountChanged(new ItemCountChangedEventArgs(ItemCountChangedEventArgs.ItemCountChangeType.Remove, item));
        }

        internal void RemoveMultipleItems(IList<SendListItem> items)
        {
            mSendListItems.Remove(items);

            OnItemCountChanged(new ItemCountChangedEventArgs(ItemCountChangedEventArgs.ItemCountChangeType.Remove, items));
        }

        /// <summary>
        /// Add a list of disposable resource for further clearance.
        /// </summary>
        /// <param name="resources"></param>
        internal void AddDisposableResource(List<IDisposable> resources)
        {
            // A null list is ignored.
            if (resources != null)
            {
                foreach (IDisposable resource in resources)
                {
                    mDisposableResources.Add(resource);
                }
            }
        }

        /// <summary>
        /// Add a dispose resource.
        /// </summary>
        /// <param name="item"></param>
        internal void AddDisposableResource(IDisposable resource)
        {
            // Unlike the list overload, this one skips a null resource.
            if (resource != null)
            {
                mDisposableResources.Add(resource);
            }
        }

        /// <summary>
        /// Remove a list of disposable resource for further clearance.
        /// </summary>
        /// <param name="resources"></param>
        internal void RemoveDisposableResource(List<IDisposable> resources)
        {
            if (resources != null)
            {
                foreach (IDisposable resource in resources)
                {
                    // List.Remove drops only the first match, so a resource added twice stays
                    // registered once.
                    mDisposableResources.Remove(resource);
                }
            }
        }

        #endregion Address Model Manipulation

        #region Database

        internal DatabaseFrameEntry GetDBEntryForFrame(DatabaseFrameID DatabaseID)
        {
            // Needs Initialize to have created mDbAdapter first.
            return mDbAdapter.CreateDBEntryForFrame(DatabaseID);
        }

        internal DatabaseFrameEntry GetDBEntryForFrame(JaldaNex.A429.IG.Model.FrameModel.ARINC429Word frame, uint databaseFrameIdWithIdentifierExtensionBit)
        {
            // The entry is looked up on the frame's current channel.
            return mDbAdapter.CreateDBEntryForFrame(frame.Channel, databaseFrameIdWithIdentifierExtensionBit);
        }

        #endregion Database

        #region Helper Functions

        /// <summary>
        /// Compare items by the positional index.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        private static int CompareItemsByPositionNumber(SendListItem left, SendListItem right)
        {
            // Nulls sort before any item, and two nulls compare equal.
            if (left == null)
            {
                if (right == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (right == null)
                {
                    return 1;
                }
                else
                {
                    return left.PositionInList.CompareTo(right.PositionInList);
                }
            }
        }

        #endregion Helper Functions

        #region Dispose and Destructor

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Take this object off the finalization queue and prevent finalization code for this object from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// lets derived classes override default Dispose behavior.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mSendListItems != null)
                {
                    // The items themselves are not disposed here. Their resources are released
                    // through mDisposableResources below.
                    mSendListItems = null;
                }

                if (mDbAdapter != null)
                {
                    // Unsubscribe first, so the adapter no longer holds this model through the
                    // handler.
                    mDbAdapter.DatabaseChanged -= DatabaseChanged;
                    mDbAdapter.Dispose();
                    mDbAdapter = null;
                }

                // Dispose the resources for further clearance.
                if (mDisposableResources != null)
                {
                    // Every registration is disposed once, so a resource registered twice gets two
                    // Dispose calls.
                    foreach (IDisposable resource in mDisposableResources)
                    {
                        resource.Dispose();
                    }
                    mDisposableResources = null;
                }
            }
            Disposed = true;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ConfigurationModel()
        {
        }

        #endregion Dispose and Destructor

        #region Events

        internal class ItemCountChangedEventArgs : EventArgs
        {
            internal ItemCountChangedEventArgs(ItemCountChangeType type, IList<SendListItem> items)
            {
                this.TypeOfCountChange = type;
                this.SendListItems = items;
            }

            internal ItemCountChangedEventArgs(ItemCountChangeType type, SendListItem items)
            {
                this.TypeOfCountChange = type;
                // A single item is wrapped in a new list, so handlers always receive a list.
                this.SendListItems = new List<SendListItem>();
                this.SendListItems.Add(items);
            }

            internal IList<SendListItem> SendListItems { get; private set; }

            internal ItemCountChangeType TypeOfCountChange { get; private set; }

            internal enum ItemCountChangeType
            {
                Add,
                Remove
            };
        }

        internal event EventHandler<ItemCountChangedEventArgs> ItemCountChanged;

        /// <summary>
        /// Raise the ItemCountChanged event.
        /// </summary>
        protected virtual void OnItemCountChanged(ItemCountChangedEventArgs e)
        {
            if (ItemCountChanged != null)
            {
                // Handlers run synchronously on the calling thread, before Add or Remove returns.
                ItemCountChanged(this, e);
            }
        }
        #endregion Events

        #region Frame DB Entries

        /// <summary>
        /// Update the frame databse entry to refer the newly selected frame in the database.
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="oldFrameID"></param>
        /// <param name="newFrameIDWithIdentifierExtensionBit"></param>
        /// <returns>True if the frame database entry was updated.</returns>
        internal bool WouldFrameDatabaseEntryChange(JaldaNex.A429.IG.Model.FrameModel.ARINC429Word frame, uint oldFrameIdWithIdentifierExtensionBit,
                                                    uint newFrameIDWithIdentifierExtensionBit, ApplicationChannel oldAppChannel)
        {
            // For example, a change from id 5 to id 7 is enough on its own, whatever the channel.
            bool SelectedFrameChanged = (oldFrameIdWithIdentifierExtensionBit != newFrameIDWithIdentifierExtensionBit);
            // Save the changed channel, because the database entry would be nulled after calling DBApi GetFrame Function in the previous step.
            bool ChannelChanged = ((frame.Channel.Equals(oldAppChannel) == false) && (frame.FrameDBEntry == null));
            // A channel change alone counts only when the frame has already lost its database
            // entry.
            return (SelectedFrameChanged || ChannelChanged);
        }

        internal void UpdateFrameDatabaseEntry(JaldaNex.A429.IG.Model.FrameModel.ARINC429Word frame, uint oldFrameIdWithIdentifierExtensionBit,
                                               uint newFrameIDWithIdentifierExtensionBit, ApplicationChannel oldAppChannel)
        {
            if (WouldFrameDatabaseEntryChange(frame, oldFrameIdWithIdentifierExtensionBit, newFrameIDWithIdentifierExtensionBit, oldAppChannel))
            {
                // The new entry is registered so the model disposes it, and it replaces the old
                // one on the frame.
                DatabaseFrameEntry newDbEntry = GetDBEntryForFrame(frame, newFrameIDWithIdentifierExtensionBit);
                DatabaseFrameEntry oldEntry = frame.FrameDBEntry;
                // The frame gets the new entry before the old one is disposed, so it never points
                // at a disposed entry.
                frame.SetFrameDBEntry(newDbEntry);
                AddDisposableResource(newDbEntry);
                if (oldEntry != null)
                {
                    oldEntry.Dispose();
                    oldEntry = null;
                }
            }
        }

        #endregion Frame DB Entries

        #region Persistencey

        private static class PersistenceNames
        {
            /// <summary>
            /// The send list items.
            /// </summary>
            internal static readonly string SendListItems = "Items";
        }

        #endregion Persistencey
    }
}
