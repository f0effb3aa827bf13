using System;
using System.Runtime.Serialization;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.Serialization;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.View.SendItemGrid.DragDropAndCopyPaste
{
    /// <summary>
    /// Container class that holds the serialized version of a SendListItem for the clipboard.
    /// </summary>
    [Serializable]
    [Versionable(1,0,0)]
    class ClipboardSendListItemContainer :  DisposeCheckClass, ISerializable, IDisposable
    {
        #region helper class

        /// <summary>
        /// These key names are shared by GetObjectData and the deserialization constructor, so
        /// renaming one breaks reading clipboard data written with the old name.
        /// </summary>
        private static class PersistenceNames
        {
            internal static readonly string OriginalItemID = "OriginalItemID";
            internal static readonly string Item = "Item";
        }

        #endregion

        #region Properties

        internal SendListItem Item { get; private set; }

        /// <summary>
        /// The id of the source item.
        /// Normally, source and target item ids shouldn't differ.
        /// But under certain circumstances it's necessary that this id is kept.
        /// (e.g. Copying an item from one signal group to another while this group
        /// shall be unchanged i.e. signal group values can choose especially these id to store
        /// historical values.)
        /// </summary>
        internal UInt32 OriginalItemID { get; private set; }

        #endregion

        internal ClipboardSendListItemContainer(SendListItem item)
        {
            Item = item;
            // The source id is captured here so it travels with the item through the clipboard.
            OriginalItemID = item.ItemID;
        }

        public ClipboardSendListItemContainer(SerializationInfo info, StreamingContext context)
        {
            OriginalItemID = info.GetUInt32(PersistenceNames.OriginalItemID);
            // If the stored value is not a SendListItem, "as" leaves Item null.
            Item = info.GetValue(PersistenceNames.Item, typeof(SendListItem)) as SendListItem;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceNames.OriginalItemID, OriginalItemID);
            info.AddValue(PersistenceNames.Item, Item);
        }

        #region IDisposable imlementation

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // Item is released and cleared only when the whole chain exists; otherwise Item stays
            // set.
            if (disposing && null != Item && null != Item.Frame && null != Item.Frame.FrameDBEntry)
            {
                Item.Frame.FrameDBEntry.Dispose();
                Item = null;
            }

            // Marked disposed even when disposing is false or nothing was released.
            Disposed = true;
        }

        #endregion
    }
}
