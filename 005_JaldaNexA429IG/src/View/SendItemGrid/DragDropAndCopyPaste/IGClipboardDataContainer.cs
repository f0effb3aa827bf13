/*
 * Holds the send list items being copied or dragged, together with a hash code naming the instance
 * that started the operation, in a form .NET serialization can carry. One constructor wraps each
 * FramePresenter's send list item in a ClipboardSendListItemContainer. The serialization
 * constructor and GetObjectData restore and store exactly these two fields under the names in
 * PersistenceNames. DisposeData disposes the disposable resource of each held item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using JaldaNex.DataExchange;
using JaldaNex.A429.IG.Controller.DragDropAndCopyPaste;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.View.Presenters;

namespace JaldaNex.A429.IG.View.SendItemGrid.DragDropAndCopyPaste
{
    /// <summary>
    /// Because the class implements ISerializable, the serializer uses GetObjectData and the (info,
    /// context) constructor instead of copying the fields one by one.
    /// </summary>
    [Serializable]
    [JaldaNex.Serialization.Versionable(1, 0, 0)]
    class IGClipboardDataContainer : ISerializable
    {
        /// <summary>
        /// These strings are the keys in SerializationInfo; renaming one stops data written under
        /// the old key from being read.
        /// </summary>
        private static class PersistenceNames
        {
            internal static readonly string DraggedSendListItems = "DraggedSendListItems";
            internal static readonly string SenderHashCode = "SenderHashCode";
        }

        public List<ClipboardSendListItemContainer> Items
        {
            get
            {
                return mCopiedSendListItems;
            }
            set
            {
                mCopiedSendListItems = value;
            }
        }

        public int SenderHashCode
        {
            get
            {
                return mHashCode;
            }
            set
            {
                mHashCode = value;
            }
        }

        /// <summary>
        /// Creates an empty container, for example as a receive buffer, carrying the caller's hash
        /// code.
        /// </summary>
        public IGClipboardDataContainer(int senderHashCode)
        {
            this.SenderHashCode = senderHashCode;
            this.Items = new List<ClipboardSendListItemContainer>();
        }

        /// <summary>
        /// Creates the content to copy or drop via drag & drop 
        /// </summary>
        /// <param name="senderHashCode">the hash code for checking the container in the paste procedure</param>
        /// <param name="items">the items to be dragged / dropped.</param>
        public IGClipboardDataContainer(int senderHashCode, List<FramePresenter> items)
        {
            this.SenderHashCode = senderHashCode;
            this.Items = new List<ClipboardSendListItemContainer>();

            foreach (var item in items)
            {
                // Items keep the order of the given presenters.
                this.Items.Add(new ClipboardSendListItemContainer(item.GetSendListItem()));
            }
        }

        public IGClipboardDataContainer(SerializationInfo info, StreamingContext context)
        {
            mHashCode = info.GetInt32(PersistenceNames.SenderHashCode);
            // The as cast gives null when the stored value is not this list type, which leaves
            // Items null.
            mCopiedSendListItems = info.GetValue(PersistenceNames.DraggedSendListItems, typeof(List<ClipboardSendListItemContainer>)) as List<ClipboardSendListItemContainer>;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys must match those read in the deserialization constructor.
            info.AddValue(PersistenceNames.SenderHashCode, mHashCode);
            info.AddValue(PersistenceNames.DraggedSendListItems, mCopiedSendListItems);
        }

        public void DisposeData()
        {
            foreach (var item in Items)
            {
                // Items without a disposable resource are skipped.
                if (item.Item.GetDisposableResource() != null)
                {
                    item.Item.GetDisposableResource().Dispose();
                }
            }
        }


        #region fields

        /// <summary>
        /// the items to drag / drop or copy / paste.
        /// </summary>
        List<ClipboardSendListItemContainer> mCopiedSendListItems;

        /// <summary>
        /// the hash code to check from which instance a drag & drop or a copy/paste operation starts.
        /// </summary>
        int mHashCode;
        #endregion


    }
}
