/*
 * Represents one entry of a send list: an ARINC 429 word paired with the trigger condition that
 * decides when it is sent, plus a list position, a per-process item ID and a view presenter. The
 * item relays its frame's and trigger's change events as FrameChanged and TriggerConditionChanged,
 * moving those subscriptions whenever either object is replaced. An item is created either
 * directly, ready for use, or by deserialization. A deserialized item keeps only a frame persistor
 * until Initialize rebuilds the frame from a database adapter, restores its signal settings and
 * marks the item initialized.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model.Persistence;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.View.Presenters;
using JaldaNex.Serialization;

namespace JaldaNex.A429.IG.Model.SendItemList
{
    //
    // Changelog
    // 
    // 1.0.0    still identical with 1.0.0 Send List Item at this time
    //
    
    [Versionable(1, 0, 0)]
    [Serializable]
    public class SendListItem : ISerializable
    {
        #region Persistence Names

        private static class PersistenceNames
        {
            internal static readonly string Frame = "Frame";
            internal static readonly string TriggerCondition = "TriggerCondition";
        }
        #endregion

        #region private members

        /// <summary>
        /// Shared by all instances in the process and only counts up, so IDs are not reused while
        /// the process runs; the ID is not written by GetObjectData.
        /// </summary>
        private static uint nextFreeItemID = 0;
        protected static uint GetNewItemID()
        {
            uint newID = nextFreeItemID;
            nextFreeItemID++;
            return newID;
        }
        /// <summary>
        /// The field initializer runs before either constructor body, so a deserialized item also
        /// receives a fresh ID rather than the one it had when it was saved.
        /// </summary>
        private uint mItemID = GetNewItemID();
        /// <summary>
        /// the frame object that is transmitted by this transmission
        /// </summary>
        private ARINC429Word mFrame;
        // helper object used during the initialization phase
        private FramePersistor mFramePersistor;

        /// <summary>
        /// the trigger condition, that determins when 
        /// the frame will actually be sent
        /// </summary>
        private TriggerConditionBase mTriggerCondition;

        /// <summary>
        /// the position of this transmission in the list.
        /// CAUTION! Do not confuse this with the position
        /// of the transmission in the master list!!!
        /// </summary>
        private decimal mPositionInList;

        /// <summary>
        /// the signal generator access that allows to access signal generator
        /// related functionality of the A429 network simulation model
        /// </summary>
        private INativeSignalGeneratorAccess mSignalGeneratorAccess;

        /// <summary>
        /// Reference object of the viewable representation
        /// </summary>
        private FramePresenter mFramePresenter;
        #endregion // private members

        #region internal members

        /// <summary>
        /// Neither frame nor triggerCondition may be null, because both get a handler attached
        /// unconditionally. Events raised during construction reach no one, since no caller can
        /// have subscribed yet.
        /// </summary>
        internal SendListItem(ARINC429Word frame, TriggerConditionBase triggerCondition, INativeSignalGeneratorAccess signalGeneratorAccess)
        {
            this.mSignalGeneratorAccess = signalGeneratorAccess;
            SetFrame(frame);
            this.mTriggerCondition = triggerCondition;
            this.mTriggerCondition.PropertiesChanged += TriggerConditionPropertiesChanged;
            IsInitialized = true;
        }

        #endregion

        #region ISerializable implementation

        public SendListItem(SerializationInfo info, StreamingContext context)
        {
            // The frame cannot be rebuilt here because that needs a database adapter, so the
            // persistor is kept until Initialize.
            this.mFramePersistor = info.GetValue(PersistenceNames.Frame, typeof(Persistence.FramePersistor)) as Persistence.FramePersistor;
            this.mFrame = null;

            var triggerPersistor = info.GetValue(PersistenceNames.TriggerCondition, typeof(Persistence.TriggerConditionPersistor)) as Persistence.TriggerConditionPersistor;
            // The trigger, by contrast, is rebuilt at once, so its change subscription is active
            // even before Initialize.
            this.mTriggerCondition = triggerPersistor.GetTriggerCondition();
            this.mTriggerCondition.PropertiesChanged += TriggerConditionPropertiesChanged;

            // Until Initialize runs, Frame is null and the members that go through it
            // (UpdateDBConnection, IsDatabaseConnectionOk, IsValid, GetSignalEntriesForFrame)
            // cannot be used.
            this.IsInitialized = false;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The persistors are built from the current frame and trigger, so a deserialized item
            // must be initialized before it is written again.
            info.AddValue(PersistenceNames.Frame, new Persistence.FramePersistor(this.mFrame, mSignalGeneratorAccess), typeof(Persistence.FramePersistor));
            info.AddValue(PersistenceNames.TriggerCondition, new Persistence.TriggerConditionPersistor(this.mTriggerCondition), typeof(Persistence.TriggerConditionPersistor));
        }

        /// <summary>
        /// Order matters: the frame is set first so the persistor's signal settings and generators
        /// can be written onto it, and the persistor is cleared only afterwards. The position is
        /// assigned to the field directly, so no ListPositionChanged is raised here.
        /// </summary>
        internal void Initialize(DatabaseAdapter dbAdapter, decimal positionInList, INativeSignalGeneratorAccess signalGeneratorAccess)
        {
            this.mSignalGeneratorAccess = signalGeneratorAccess;
            this.mPositionInList = positionInList;
            // in this step the frame is resurrected from the persistor and the db adapter
            SetFrame(this.mFramePersistor.GetDeserializedFrame(dbAdapter));
            // after this call we don't need the persistor anymore
            this.mFramePersistor.RestoreSignalSettingsAndGeneratorsTo(mFrame, mSignalGeneratorAccess);
            // With the persistor gone, GetDisposableResource switches to the frame's database
            // entry.
            this.mFramePersistor = null;
            IsInitialized = true;
        }

        #endregion

        #region Persistence and Copying operations

        /// <summary>
        /// Returns the database entry of whichever object currently describes the frame: the
        /// persistor before Initialize, the frame afterwards.
        /// </summary>
        internal IDisposable GetDisposableResource()
        {
            if (mFramePersistor != null)
            {
                return this.mFramePersistor.FrameDBEntry;
            }

            return mFrame.FrameDBEntry;
        }


        internal decimal PositionInList
        {
            get
            {
                return this.mPositionInList;
            }
            set
            {
                // The event fires only on a real change; assigning the current value raises
                // nothing.
                if (this.mPositionInList != value)
                {
                    mPositionInList = value;
                    OnListPositionChanged(EventArgs.Empty);
                }
            }
        }


        #endregion

        #region Properties

        internal bool IsInitialized { get; set; }

        internal void UpdateDBConnection(DatabaseAdapter adapter)
        {
            this.Frame.UpdateDBConnection(adapter);
        }

        internal bool IsDatabaseConnectionOk()
        {
            return this.Frame.IsDatabaseConnectionOk();
        }

        internal bool IsValid()
        {
            // Short-circuits, so property values are checked only when the database connection is
            // OK.
            return IsDatabaseConnectionOk() && this.Frame.ArePropertyValuesValid();
        }

        internal uint ItemID
        {
            get
            {
                return mItemID;
            }
        }

        internal ARINC429Word Frame
        {
            get
            {
                return this.mFrame;
            }
            set
            {
                SetFrame(value);
            }
        }

        /// <summary>
        /// Detaches the handler from the old frame before attaching to the new one, so a replaced
        /// frame no longer forwards its changes. It then raises FrameChanged with all three flags
        /// set, because subscribers would otherwise not learn that the frame object was swapped.
        /// </summary>
        private void SetFrame(ARINC429Word newFrame)
        {
            if (this.mFrame != null)
            {
                // unsubscribe your interest
                this.mFrame.FramePropertiesChanged -= FrameObjectChanged;
            }

            this.mFrame = newFrame;
            // if we get a new frame object, for example when really creating object from persistor
            // we have to subscribe to the prop-changed event
            this.mFrame.FramePropertiesChanged += FrameObjectChanged;
            // and manually raise event to entitle subscribers to get notified about the change
            OnFrameChanged(new FrameChangedEventArgs(true, true, true));
        }

        internal ReadOnlyCollection<DatabaseSignalEntry> GetSignalEntriesForFrame()
        {
            return this.mFrame.GetSignalEntries();
        }

        /// <summary>
        /// Forwards the frame's own event args unchanged, with this item as the sender.
        /// </summary>
        private void FrameObjectChanged(object sender, FrameChangedEventArgs e)
        {
            OnFrameChanged(e);
        }

        internal TriggerConditionBase TriggerCondition
        {
            get
            {
                return this.mTriggerCondition;
            }
            set
            {
                // Both the old and the new condition must be non-null. Assigning the same object
                // again unsubscribes and resubscribes it and still raises TriggerConditionChanged.
                this.mTriggerCondition.PropertiesChanged -= TriggerConditionPropertiesChanged;
                this.mTriggerCondition = value;
                this.mTriggerCondition.PropertiesChanged += TriggerConditionPropertiesChanged;
                OnTriggerConditionChanged(EventArgs.Empty);
            }
        }

        internal FramePresenter FramePresenter
        {
            get
            {
                return mFramePresenter;
            }
            set
            {
                mFramePresenter = value;
            }
        }

        /// <summary>
        /// The original event args are replaced by EventArgs.Empty, so listeners learn only that
        /// something on the trigger changed.
        /// </summary>
        private void TriggerConditionPropertiesChanged(object sender, EventArgs e)
        {
            OnTriggerConditionChanged(EventArgs.Empty);
        }

        #endregion // Properties

        #region events

        internal event EventHandler TriggerConditionChanged;
        protected virtual void OnTriggerConditionChanged(EventArgs e)
        {
            if (TriggerConditionChanged != null)
            {
                TriggerConditionChanged(this, e);
            }
        }

        internal event EventHandler<FrameChangedEventArgs> FrameChanged;
        protected virtual void OnFrameChanged(FrameChangedEventArgs e)
        {
            if (FrameChanged != null)
            {
                FrameChanged(this, e);
            }
        }

        internal event EventHandler ListPositionChanged;
        protected virtual void OnListPositionChanged(EventArgs e)
        {
            if (ListPositionChanged != null)
            {
                ListPositionChanged(this, e);
            }
        }

        #endregion // events
    }
}
