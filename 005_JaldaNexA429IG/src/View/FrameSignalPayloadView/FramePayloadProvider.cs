/*
 * Holds a private copy of one send-list item's frame payload and announces payload changes to
 * subscribers through two events. Each event carries the item and the stored payload in a
 * FramePayloadChangedEventArgs. Assigning SendListItem only loads the item's current payload,
 * while assigning FramePayload also raises UpdateMultiplexedSignalValue and then
 * FramePayloadChangedInGUI. A flag suppresses a second round of events when a handler assigns
 * FramePayload again during the first. SignalPresenterEventArgs just carries one changed signal
 * presenter.
 */
using System;
using System.Collections.Generic;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Model.SendItemList;

namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
    public class FramePayloadChangedEventArgs : EventArgs
    {
        #region properties
        internal SendListItem ChangedItem
        {
            get;
            private set;
        }

        internal byte[] NewPayload
        {
            get;
            private set;
        }
        #endregion

        public FramePayloadChangedEventArgs(SendListItem changedItem, byte[] newPayload)
        {
            ChangedItem = changedItem;
            NewPayload = newPayload;
        }
    }

    public class SignalPresenterEventArgs : EventArgs
    {
        #region properties
        internal JaldaNex.A429.IG.View.Presenters.SignalPresenter ChangedPresenter
        {
            get;
            private set;
        }
        #endregion

        #region constructors
        internal SignalPresenterEventArgs(View.Presenters.SignalPresenter changedPresenter)
        {
            ChangedPresenter = changedPresenter;
        }
        #endregion
    }

    class FramePayloadProvider : IFramePayloadProvider
    {
        /// <summary>
        /// True while the FramePayload setter raises its events; a nested assignment from a handler
        /// then only stores the payload.
        /// </summary>
        bool updateInProcess;
        private byte[] mFramePayload;
        private SendListItem mSendListItem;

        #region constructors
        public FramePayloadProvider() 
        {
            updateInProcess = false;
        }
        #endregion

        /// <summary>
        /// Stores a new array so later changes to the caller's array do not alter the held payload;
        /// a null payload throws.
        /// </summary>
        public void UpdateFramePayload(byte[] newPayload)
        {
            mFramePayload = new byte[newPayload.Length];
            newPayload.CopyTo(mFramePayload, 0);
        }

        public byte[] FramePayload
        {
            get
            {
                return mFramePayload;
            }
            set
            {
                UpdateFramePayload(value);
                // inform multiplexed frame about payload change not triggered by itself
                if (!updateInProcess)
                {
                    updateInProcess = true;
                    // Handlers receive mFramePayload itself, not a copy, so a handler that writes
                    // into NewPayload changes the held payload.
                    OnUpdateMultiplexedSignalValue(this, new FramePayloadChangedEventArgs(mSendListItem,mFramePayload));

                    // inform payload change by any GUI manipulation including timer updates
                    OnFramePayloadChangedInGUI(this, new FramePayloadChangedEventArgs(mSendListItem, mFramePayload));
                    updateInProcess = false;
                }
            }
        }
        public SendListItem SendListItem
        {
            get
            {
                return mSendListItem;
            }
            set
            {
                mSendListItem = value;
                // Loads the item's payload without raising either event; the item must not be null
                // and must have a Frame.
                UpdateFramePayload(mSendListItem.Frame.FramePayload);
            }
        }
        public bool IsPayloadSetPossible
        {
            get;
            set;
        }


        // eventhandler for any kind of payload change
        public event EventHandler<FramePayloadChangedEventArgs> UpdateMultiplexedSignalValue;
        private void OnUpdateMultiplexedSignalValue(Object sender, FramePayloadChangedEventArgs eventArgs)
        {
            if (UpdateMultiplexedSignalValue != null)
            {
                UpdateMultiplexedSignalValue(sender, eventArgs);
            }
        }
        // eventhandler for payload changes made in the GUI
        public event EventHandler<FramePayloadChangedEventArgs> FramePayloadChangedInGUI;
        private void OnFramePayloadChangedInGUI(object sender, FramePayloadChangedEventArgs eventArgs)
        {
            if (FramePayloadChangedInGUI != null)
            {
                FramePayloadChangedInGUI(sender, eventArgs);
            }
        }
    }
}
