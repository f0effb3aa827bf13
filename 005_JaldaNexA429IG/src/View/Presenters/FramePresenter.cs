/*
 * Mirrors one send-list entry, a SendListItem and its A429 frame, as a set of editable properties
 * for the GUI. The constructor copies the frame data and trigger condition into private fields and
 * subscribes to the item's change events; those events refresh the copy and re-raise model-side
 * events. GUI edits arrive through the public setters or AssignValueToProperty. They update only
 * the fields and raise GUI-side events, and listeners of those events are left to push the values
 * into the model. ShouldPropertyBeReadOnly combines database validity, the validity flag and
 * per-property rules, while gap time and parity depend on UseChannelDefaults and the current
 * channel settings from A429ChannelSettingsProvider.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Util;
using Vector.ValidationFramework;

namespace JaldaNex.A429.IG.View.Presenters
{
    public class FramePresenter
    {
        #region members

        /// <summary>
        /// The model entry this presenter mirrors. Every subscription and every refresh reads from
        /// it, so it must be non-null when the constructor runs.
        /// </summary>
        private SendListItem mSendListItem = null;

        private ApplicationChannel mChannelWrapper = null;
        private string mName = null;
        private string mUserComment = null;
        private string mDatabaseComment = null;
        /// <summary>
        /// Holds the frame label as text, produced by CANUtilities.LabelToOctalString on each frame
        /// refresh and replaced as given by the ID setter.
        /// </summary>
        private string mCANID = null;
        private Boolean mUseChannelDefaults;
        private A429Parity mParity;
        /// <summary>
        /// Custom gap time. While UseChannelDefaults is on, the GapTime getter may return the
        /// hardware gap instead, and switching to defaults resets this field to 0.
        /// </summary>
        private double mGapTime = 0;
        private TriggerConditionBase mTriggerCondition = null;

        /// <summary>
        /// Local copy of the item's list position. The model handler writes it without raising GUI
        /// events, and the GUI setter writes it only when the value differs.
        /// </summary>
        private decimal mPositionInList = 0;

        //!! Flag to indicate whether all property values are valid. This flag determines whether the property shall be displayed in
        // read-only mode or not. This value is updated by the parent SendListPresenter as it monitors the validity of the property values
        // in all presenters representing a SendListItem.
        private bool mPropertiesValid = false;

        public FramePresenter(SendListItem sendListItem)
        {
            // initially assume arePropertyValueValid is true
            ArePropertyValuesValid = true;
            // The validator must exist before anything calls ShouldPropertyBeReadOnly, which reads
            // ValidationResultContainer.General whenever values are invalid.
            ValidationResultContainer = new GUIValidator();

            mSendListItem = sendListItem;

            // Each subscription is made before the matching refresh, so a model change raised
            // after that point is not missed; DisconnectFromModel removes exactly these three
            // handlers.
            mSendListItem.TriggerConditionChanged += TriggerConditionChangedInModel;
            UpdateTriggerCondition();
            
            mSendListItem.FrameChanged += FrameModelChanged;
            // UpdateFrameData also refreshes the trigger condition and raises
            // PropertiesOrTriggerModifiedInModel, but no handler can be attached yet during
            // construction, so that event reaches nobody here.
            UpdateFrameData();

            mPositionInList = mSendListItem.PositionInList;
            mSendListItem.ListPositionChanged += PositionInListChangedInModel;

            // Written to the field directly, so PropertiesValidStateChanged is not raised; the
            // earlier ArePropertyValuesValid assignment has already made it true.
            mPropertiesValid = true;

            // Links the item back to this presenter so code holding only the SendListItem can
            // reach its presenter.
            sendListItem.FramePresenter = this;
        }

        /// <summary>
        /// Unhooks the three model handlers added in the constructor. Without this call, the
        /// SendListItem's event delegates keep this presenter reachable and keep invoking its
        /// refresh handlers.
        /// </summary>
        internal void DisconnectFromModel()
        {
            mSendListItem.TriggerConditionChanged -= TriggerConditionChangedInModel;
            mSendListItem.FrameChanged -= FrameModelChanged;
            mSendListItem.ListPositionChanged -= PositionInListChangedInModel;
        }

        #endregion

        #region internal methods

        //needs also to take the caller into account since validation results might be valid for group but invalid for single selection
        internal bool ShouldPropertyBeReadOnly(string propertyName)
        {
            // When the database connection check in the last UpdateFrameData failed, every
            // property reports read-only, even those the table below marks editable.
            if (!IsValid)
            {
                return true;
            }

            // When all values are valid, the per-property table decides directly. Otherwise only a
            // property for which HasErrors returns true reaches the table, and every other
            // property becomes read-only, so only the faulty fields stay editable. For example,
            // with invalid values and no error reported on UserComment, UserComment returns true.
            bool checkProperty = ArePropertyValuesValid;
            if(!checkProperty)
            {
                //only for GUI linking alle Fehler beachten, nicht nur bezogen auf die Eigenschaft bearbeitet wird
                //wird daher nach dem Schnelltest nachgereicht
                checkProperty = ValidationResultContainer.General.HasErrors(this, propertyName);
            }
            if (checkProperty)
            {
                // Name, RowNumber, DatabaseComment, GapTimeDisplay and both DBC send-cycle columns
                // are read-only here. ChannelSettingsDisplay and UseChannelDefaults stay editable,
                // and any key not listed, such as UserComment or ID, falls through to editable.
                if (propertyName == PropertyNames.Name)
                {
                    //Name should always be read only in send list if signal is selected since it provides the DBC information
                    return true;
                }
                if (propertyName == PropertyNames.RowNumber)
                {
                    return true;
                }
                if (propertyName == PropertyNames.DatabaseComment)
                {
                    return true;
                }
                if (propertyName == PropertyNames.ChannelSettingsDisplay)
                {
                    return false;
                }
               if (propertyName == PropertyNames.GapTimeDisplay)
                {
                    return true;
                }
                if (propertyName == PropertyNames.UseChannelDefaults)
                {
                    return false;
                }
               // Read-only exactly while UseChannelDefaults is true and editable when custom
               // values are in use; Parity below follows the same rule.
               if (propertyName == PropertyNames.GapTime)
                {   //element is overwritten by channel settings
                    return UseChannelDefaults; 
                }
               if (propertyName == PropertyNames.Parity)
               {   //element is overwritten by channel settings
                   return UseChannelDefaults;
               }
                if (propertyName == PropertyNames.DBCSendCycleMin)
                {
                    return true;
                }
                if (propertyName == PropertyNames.DBCSendCycleMax)
                {
                    return true;
                }

                return false;
            }
            else
            {   //all other properties should not be allowed to be edited since database information is applied
                return true;
            }
        }

        /// <summary>
        /// Routes a GUI edit by column key to the matching setter, so each assignment raises that
        /// setter's GUI event. The result is mPropertiesValid as read after the setter returns.
        /// Events run synchronously, so a handler that updated ArePropertyValuesValid during the
        /// setter is already reflected. The value must be the exact boxed type cast here, otherwise
        /// the cast throws.
        /// </summary>
        internal bool AssignValueToProperty(string propertyName, object value)
        {
            if (propertyName == PropertyNames.Name)
            {
                Name = (string) value;
                return mPropertiesValid;
            }
            else if(propertyName == PropertyNames.UserComment)
            {
                UserComment = (string) value;
                return mPropertiesValid;
            }
            else if(propertyName == PropertyNames.ID)
            {
                ID = (string) value;
                return mPropertiesValid;
            }
            else if(propertyName == PropertyNames.Channel)
            {
                Channel = (ApplicationChannel) value;
                return mPropertiesValid;
            }
            else if(propertyName == PropertyNames.Parity)
            {
                Parity = (A429Parity)value;
                return mPropertiesValid;
            }
            else if(propertyName == PropertyNames.UseChannelDefaults)
            {
                UseChannelDefaults = (Boolean)value;
                return mPropertiesValid;
            }
            else if(propertyName == PropertyNames.GapTime)
            {
                // A boxed decimal must be unboxed as decimal before the conversion, because
                // unboxing it straight to double throws InvalidCastException; for example 12.5m
                // becomes 12.5.
                GapTime = (double)(decimal)value;   //GapTime is declared as decimal in GUI but set as double in presenter 
                return mPropertiesValid;
            }
            else if(propertyName == PropertyNames.TriggerCondition)
            {
                TriggerCondition = (TriggerConditionBase)value;
                return mPropertiesValid;
            }
            else if(propertyName == PropertyNames.TriggerActive)
            {
                IsTriggerActive = (bool)value;
                return mPropertiesValid;
            }
            else if (propertyName == PropertyNames.ListPosition)
            {
                PositionInList = (decimal) value;
                return mPropertiesValid;
            }
            else if (propertyName == PropertyNames.RowNumber)
            {
                // RowNumber has no event, so this branch only stores the number.
                RowNumber = (int) value;
                return mPropertiesValid;
            }

            // Any key not handled above ends here, including read-only columns without a setter
            // such as DatabaseComment or GapTimeDisplay.
            throw new InvalidOperationException("Cannot assign value of unknown column to send list item!");
        }

        private string LabelToString(uint label)
        {
            return label.ToString();
        }

        #endregion

        #region public methods
        public SendListItem GetSendListItem()
        {
            return mSendListItem;
        }

        public uint GetCANFrameIDWithIdentifierExtensionBit()
        {
            return CANUtilities.GetCANIdentifierFromString(this);
        }

        #endregion

        /// <summary>
        /// Replaces the whole local copy from mSendListItem.Frame, discarding GUI edits that were
        /// not yet pushed into the model. It then raises one model event so the view can refresh
        /// every column. Writing fields directly keeps all GUI-side events silent during a model
        /// refresh.
        /// </summary>
        private void UpdateFrameData()
        {
            mName = mSendListItem.Frame.Name;
            mUserComment = mSendListItem.Frame.UserComment;
            mDatabaseComment = mSendListItem.Frame.DatabaseComment;
            mChannelWrapper = mSendListItem.Frame.Channel;
            // The numeric label is kept as the string CANUtilities.LabelToOctalString returns,
            // which is what the ID column shows and edits.
            mCANID = CANUtilities.LabelToOctalString(mSendListItem.Frame.Label);
            mTriggerCondition = TriggerConditionBase.DeepCopy(mSendListItem.TriggerCondition);
            mUseChannelDefaults = mSendListItem.Frame.UseChannelDefaults;
            mGapTime = mSendListItem.Frame.GapTime;
            mParity = mSendListItem.Frame.Parity;
            // The DBC send-cycle limits are set through their auto-properties, which raise no
            // event; they are read-only in the grid and change only here.
            DBCSendCycleMin = mSendListItem.Frame.DBCSendCycleMin;
            DBCSendCycleMax = mSendListItem.Frame.DBCSendCycleMax;
            // Recomputed on every frame refresh; when it is false, ShouldPropertyBeReadOnly locks
            // every property.
            IsValid = mSendListItem.IsDatabaseConnectionOk();
            OnPropertiesOrTriggerModifiedInModel(EventArgs.Empty);
        }

        /// <summary>
        /// Handles trigger-only model changes. It refreshes just the trigger condition, leaves
        /// other edited fields intact, and raises the same model event as a full refresh.
        /// </summary>
        private void UpdateTriggerCondition()
        {
            mTriggerCondition = TriggerConditionBase.DeepCopy(mSendListItem.TriggerCondition);
            OnPropertiesOrTriggerModifiedInModel(EventArgs.Empty);
        }

        #region GUI-related properties
        /// <summary>
        /// ShouldPropertyBeReadOnly queries the General part of this container per property, but
        /// only once ArePropertyValuesValid is false.
        /// </summary>
        internal GUIValidator ValidationResultContainer { get; private set; }

        internal bool ArePropertyValuesValid
        {
            get
            {
                return mPropertiesValid;
            }
            set
            {
                // Raising only on a real change means assigning the same value twice produces at
                // most one PropertiesValidStateChanged.
                if (mPropertiesValid != value)
                {
                    mPropertiesValid = value;
                    OnPropertiesValidStateChanged(new EventArgs());
                }
            }
        }

        internal bool IsValid { get; private set; }

        internal bool IsNameQualified
        {
            get
            {
                return mSendListItem.Frame.IsDatabaseFrame();
            }
        }

        #endregion


        #region Properties for communication w/ GUI

        #region Basic Properties
        [System.ComponentModel.Category("Basic Properties")]
        public ApplicationChannel Channel
        {
            get
            {
                return mChannelWrapper;
            }
            // Like the setters of Name, ID and Parity, this one stores the value into the
            // presenter only and raises PropertiesModifiedInGUI; writing it into the model is up
            // to that event's handlers.
            set
            {
                mChannelWrapper = value;
                OnPropertiesModifiedInGUI(EventArgs.Empty);
            }
        }

        [System.ComponentModel.Category("Basic Properties")]
        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
                OnPropertiesModifiedInGUI(EventArgs.Empty);
            }
        }

        [System.ComponentModel.Category("Basic Properties")]
        public string UserComment
        {
            get
            {
                return mUserComment;
            }
            // UserComment raises its own UserCommentModifiedInGUI rather than
            // PropertiesModifiedInGUI, so listeners can handle comment edits separately.
            set
            {
                mUserComment = value;
                OnUserCommentModifiedInGUI(EventArgs.Empty);
            }
        }

        /// <summary>
        /// No setter: the database comment changes only through UpdateFrameData.
        /// </summary>
        [System.ComponentModel.Category("Basic Properties")]
        public string DatabaseComment
        {
            get
            {
                return mDatabaseComment;
            }
        }

        [System.ComponentModel.Category("Basic Properties")]
        public string ChannelSettingsDisplay
        {
            // Channel must be set, since its ChannelNumber is read first. With channel defaults
            // and settings present, the text shows the hardware parity, the hardware gap and the
            // gap in microseconds. With defaults but no settings, a fixed text is shown. With
            // custom values, the presenter's Parity and GapTime plus microseconds are shown.
            get
            {
                A429ChannelSettings settings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
                // A429Gap2NanoSeconds yields nanoseconds and the division by 1000 gives
                // microseconds; for example 40000 ns is shown as 40.
                double gapTime = CANUtilities.A429Gap2NanoSeconds(GapTime, settings, UseChannelDefaults) / 1000; //convert from ns to us

                if (UseChannelDefaults)
                {
                    //wrapper does not know the parity prior to 428 settings -> get hardware settings
                    if (settings != null)
                    {
                        string parity = EnumLookups.ConvertParity(settings.Parity);
                        return string.Format(Properties.Resources.FormatA429WordTxSettingsPreset, parity, settings.Gap, gapTime);
                    }
                    else
                    {
                        return Properties.Resources.FormatA429WordTxSettingsNoHwInfo;
                    }
                }
                else
                {
                    string parity = EnumLookups.ConvertParity(Parity);
                    return string.Format(Properties.Resources.FormatA429WordTxSettingsCustom, parity, GapTime, gapTime);
                }
            }
        }

        [System.ComponentModel.Category("Basic Properties")]
        public string ID
        {
            get
            {
                return mCANID;
            }
            set
            {
                mCANID = value;
                OnPropertiesModifiedInGUI(EventArgs.Empty);
            }
        }
        #endregion

        #region Trigger Condition Properties
        [System.ComponentModel.Category("Basic Properties")]
        public TriggerConditionBase TriggerCondition
        {
            get
            {
                return mTriggerCondition;
            }
            // Stores the assigned condition through TriggerConditionBase.DeepCopy, the same way
            // model refreshes do, then raises TriggerConditionModifiedInGUI.
            set
            {
                mTriggerCondition = TriggerConditionBase.DeepCopy(value);
                OnTriggerConditionModifiedInGUI(EventArgs.Empty);
            }
        }

        [System.ComponentModel.Category("Basic Properties")]
        public bool IsTriggerActive
        {
            get
            {
                // Reads through mTriggerCondition, so a trigger condition must be present whenever
                // this column is read or written.
                return mTriggerCondition.IsActive;
            }
            set
            {
                // Changes IsActive on the presenter's own condition object and raises
                // TriggerActiveModifiedInGUI, not TriggerConditionModifiedInGUI.
                mTriggerCondition.IsActive = value;

                //raise event to tell anyone listening in GUI that trigger property changed via GUI
                OnTriggerActiveModifiedInGUI(EventArgs.Empty);
            }
        }
        #endregion

        #region advanced frame properties
        [System.ComponentModel.Category("Basic Properties")]
        public A429Parity Parity
        {
            get
            {
                return mParity;
            }
            set
            {
                mParity = value;
                OnPropertiesModifiedInGUI(EventArgs.Empty);

            }
        }

        [System.ComponentModel.Category("Basic Properties")]
        public bool UseChannelDefaults
        {
            get
            {
                return mUseChannelDefaults;
            }
            set
            {
                // Works out the direction of the flip before storing the flag, because the resets
                // below apply only on a real transition. Assigning the current value leaves parity
                // and gap untouched but still raises PropertiesModifiedInGUI.
                bool usageSwitchedToChannelDefaults = !mUseChannelDefaults && value;
                bool usageSwitchedToCustomParam = mUseChannelDefaults && !value;
                
                mUseChannelDefaults = value;

                // Off to on: parity becomes Hardware and the custom gap is cleared to 0, so the
                // GapTime getter falls back to settings.Gap while the channel is active and
                // transmitting. If the channel has no settings, both fields keep their old values.
                if(usageSwitchedToChannelDefaults && mUseChannelDefaults)
                {
                    A429ChannelSettings settings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
                    if (settings != null)
                    {//initialize gap time and parity from hardware settings to allow user to have a reset to hardware info new trigger
                        mParity = A429Parity.Hardware;
                        mGapTime = 0;       //hardware gap is taken in GapTime property
                    }
                }

                // On to off: the hardware parity and gap are copied into the custom fields, so
                // custom editing starts from the values in effect; for example a settings.Gap of 4
                // makes GapTime 4. Nothing changes when settings is null.
                if(usageSwitchedToCustomParam && !mUseChannelDefaults)
                {//copy last channel setting before
                    A429ChannelSettings settings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
                    if(settings != null)
                    {//initialize gap time and parity from hardware settings to allow user to have a reset to hardware info new trigger
                        mParity = settings.Parity;
                        mGapTime = settings.Gap;
                    }
                }

                OnPropertiesModifiedInGUI(EventArgs.Empty);
            }
        }

        [System.ComponentModel.Category("Basic Properties")]
        public double GapTime
        {
            get
            {
                // Resolves the effective gap. With defaults on and settings for an active transmit
                // channel, the hardware gap is used; otherwise the stored value is. For example,
                // defaults on, mGapTime 0 and settings.Gap 4 gives 4, but the same values on an
                // inactive channel give 0.
                double returnValue = mGapTime;
                if(mUseChannelDefaults)
                {
                    A429ChannelSettings settings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
                    if ((settings != null) && settings.ChannelActive && settings.TxChannel)
                    {
                        returnValue = settings.Gap;
                    }
                }
                return returnValue;
            }
            set
            {
                // Stored even while defaults are on, although the getter then keeps returning the
                // hardware gap for an active transmit channel.
                mGapTime = value;
                OnPropertiesModifiedInGUI(EventArgs.Empty);

            }
        }

        //!! Provides parameter value for column "Inter Word Gap Time" in send list
        [System.ComponentModel.Category("Basic Properties")]
        public double GapTimeDisplay
        {
            get
            {
                // Applies the same microsecond conversion as ChannelSettingsDisplay to the
                // effective GapTime; ShouldPropertyBeReadOnly keeps this column read-only.
                A429ChannelSettings settings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);

                double gapTime = CANUtilities.A429Gap2NanoSeconds(GapTime, settings, UseChannelDefaults) / 1000; //convert from ns to us

                return gapTime;
            }
        }
        #endregion

        #region DBC-related properties 
        [System.ComponentModel.Category("Basic Properties")]
        public double? DBCSendCycleMin
        {
            get;
            set;
        }

        [System.ComponentModel.Category("Basic Properties")]
        public double? DBCSendCycleMax
        {
            get;
            set;
        }
        #endregion

        #region read-only properties

        /// <summary>
        /// A plain value with no event and no link to the model, written only through
        /// AssignValueToProperty.
        /// </summary>
        public int RowNumber
        {
            get;
            set;
        }

        public A429Parity? ChannelParity
        {
            get
            {
                // Yields the hardware parity of Channel, or null when there are no settings or the
                // channel is inactive or not transmitting, which is the same test GapTime uses.
                A429ChannelSettings settings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
                if ((settings != null) && settings.ChannelActive && settings.TxChannel)
                {
                    return settings.Parity;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion
        #endregion
        
        #region Model to GUI communication

        private void FrameModelChanged(object sender, EventArgs e)
        {
            // A frame change in the model replaces the whole local copy, including the trigger
            // condition.
            UpdateFrameData();
        }

        private void PositionInListChangedInModel(object sender, EventArgs e)
        {
            // Propagate event while avoid local storage of the value
            mPositionInList = mSendListItem.PositionInList;
            // The field is written directly rather than through PositionInList. A move that starts
            // in the model therefore raises ListPositionChangedInModel but never
            // ListPositionChangedInGUI, which stops GUI-to-model handlers from echoing it back.
            OnListPositionChangedInModel(EventArgs.Empty);
        }

        private void TriggerConditionChangedInModel(object sender, EventArgs e)
        {
            UpdateTriggerCondition();
        }

        #region GUI to Model communication
        public decimal PositionInList
        {
            get
            {
                return mPositionInList;
            }
            set
            {
                // Assigning the value already held raises nothing; setting 3 and then 3 again
                // gives a single event.
                if (mPositionInList != value)
                {
                    mPositionInList = value;
                    OnPositionInListChangedInGUI(EventArgs.Empty);
                }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// These column keys are compared with == in ShouldPropertyBeReadOnly and
        /// AssignValueToProperty. Each key is computed once by ReflectionUtilities.GetMemberName
        /// from a lambda selecting the property. TriggerActive selects IsTriggerActive and
        /// ListPosition selects PositionInList.
        /// </summary>
        internal static class PropertyNames
        {
            internal static readonly string Name = ReflectionUtilities.GetMemberName((FramePresenter p) => p.Name);
            internal static readonly string DatabaseComment = ReflectionUtilities.GetMemberName((FramePresenter p) => p.DatabaseComment);
            internal static readonly string ChannelSettingsDisplay = ReflectionUtilities.GetMemberName((FramePresenter p) => p.ChannelSettingsDisplay);
            internal static readonly string UserComment = ReflectionUtilities.GetMemberName((FramePresenter p) => p.UserComment);
            internal static readonly string ID = ReflectionUtilities.GetMemberName((FramePresenter p) => p.ID);
            internal static readonly string Channel = ReflectionUtilities.GetMemberName((FramePresenter p) => p.Channel);
            internal static readonly string Parity = ReflectionUtilities.GetMemberName((FramePresenter p) => p.Parity);
            internal static readonly string GapTime = ReflectionUtilities.GetMemberName((FramePresenter p) => p.GapTime);
            internal static readonly string GapTimeDisplay = ReflectionUtilities.GetMemberName((FramePresenter p) => p.GapTimeDisplay);
            internal static readonly string UseChannelDefaults = ReflectionUtilities.GetMemberName((FramePresenter p) => p.UseChannelDefaults);
            internal static readonly string TriggerCondition = ReflectionUtilities.GetMemberName((FramePresenter p) => p.TriggerCondition);
            internal static readonly string TriggerActive = ReflectionUtilities.GetMemberName((FramePresenter p) => p.IsTriggerActive);
            internal static readonly string ListPosition = ReflectionUtilities.GetMemberName((FramePresenter p) => p.PositionInList);
            internal static readonly string RowNumber = ReflectionUtilities.GetMemberName((FramePresenter p) => p.RowNumber);
            internal static readonly string DBCSendCycleMin = ReflectionUtilities.GetMemberName((FramePresenter p) => p.DBCSendCycleMin);
            internal static readonly string DBCSendCycleMax = ReflectionUtilities.GetMemberName((FramePresenter p) => p.DBCSendCycleMax);
        }

        #region Event-related members
        // This event is raised whenever the position in the send list has been changed 
        // in the GUI.
        internal event EventHandler ListPositionChangedInGUI;

        protected virtual void OnPositionInListChangedInGUI(EventArgs e)
        {
            // Each On method here checks for subscribers first, so raising with none attached does
            // nothing. Handlers run synchronously before the setter or refresh that raised them
            // returns.
            if (ListPositionChangedInGUI != null)
            {
                ListPositionChangedInGUI(this, e);
            }
        }

        /// <summary>
        /// Raised after both full frame refreshes and trigger-only refreshes from the model.
        /// </summary>
        internal event EventHandler PropertiesOrTriggerModifiedInModel;
        protected virtual void OnPropertiesOrTriggerModifiedInModel(EventArgs e)
        {
            if (this.PropertiesOrTriggerModifiedInModel != null)
            {
                PropertiesOrTriggerModifiedInModel(this, e);
            }
        }

        /// <summary>
        /// Raised by the setters of Channel, Name, ID, Parity, UseChannelDefaults and GapTime.
        /// </summary>
        internal event EventHandler PropertiesModifiedInGUI;
        protected virtual void OnPropertiesModifiedInGUI(EventArgs e)
        {
            if (this.PropertiesModifiedInGUI != null)
            {
                PropertiesModifiedInGUI(this, e);
            }
        }

        internal event EventHandler UserCommentModifiedInGUI;
        protected virtual void OnUserCommentModifiedInGUI(EventArgs e)
        {
            if (this.UserCommentModifiedInGUI != null)
            {
                UserCommentModifiedInGUI(this, e);
            }
        }

        internal event EventHandler TriggerActiveModifiedInGUI;
        protected virtual void OnTriggerActiveModifiedInGUI(EventArgs e)
        {
            if (this.TriggerActiveModifiedInGUI != null)
            {
                TriggerActiveModifiedInGUI(this, e);
            }
        }

        internal event EventHandler TriggerConditionModifiedInGUI;
        protected virtual void OnTriggerConditionModifiedInGUI(EventArgs e)
        {
            if (this.TriggerConditionModifiedInGUI != null)
            {
                TriggerConditionModifiedInGUI(this, e);
            }
        }

        internal event EventHandler ListPositionChangedInModel;
        protected virtual void OnListPositionChangedInModel(EventArgs e)
        {
            if (this.ListPositionChangedInModel != null)
            {
                ListPositionChangedInModel(this, e);
            }
        }

        /// <summary>
        /// Raised only from the ArePropertyValuesValid setter, and only when the flag actually
        /// changes.
        /// </summary>
        internal event System.EventHandler PropertiesValidStateChanged;
        protected virtual void OnPropertiesValidStateChanged(EventArgs e)
        {
            if (this.PropertiesValidStateChanged != null)
            {
                PropertiesValidStateChanged(this, e);
            }
        }
        #endregion
    }
}
