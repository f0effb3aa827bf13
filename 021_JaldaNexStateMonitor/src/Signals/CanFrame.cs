using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Forms;

using JaldaNex;
using JaldaNex.Database;

using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.Serialization;
using JaldaNex.CAN;

using System.Runtime.Serialization;


namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// monitored CAN Message
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class CanFrame : CanFrameBase
    {
        #region fields

        private IConfiguredCANFrame mCANFrame;

        private bool _disposed = false;

        #endregion


        #region constructor and initialization
        /// <summary>
        /// creates a new instance of monitored CAN Message
        /// monitored ident is placed in tree as selected
        /// </summary>
        /// <returns>the new monitored signal object</returns>
        internal static IMonitoredSignal Create(IConfiguredCANFrame confMsg, IStateMonitor sm)
        {
            // SetDefaults subscribes to database changes, so the new frame must be disposed if it
            // is not kept.
            var newMsg = new CanFrame(confMsg);
            newMsg.SetDefaults(sm); //Default initialization
            return newMsg;
        }


        /// <summary>
        /// initialize the view after deserialization
        /// </summary>
        /// <param name="sm"></param>
        public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
        {
            //call base initializaton first
            base.InitializeAfterDeserialization(sm, factory, layoutManager);

            //init all elements which we do not store
            mActive = true;
            // The icon is not serialized and has to be set again after loading.
            mImage = Images.messageCAN;

            // mCANFrame is not serialized; it is taken back from mQualifier, which must be an
            // IConfiguredCANFrame.
            mCANFrame = (IConfiguredCANFrame)mQualifier;
            mValTable    = new CANFrameDescription(this);

            StateMonitor mon = sm as StateMonitor;
            mSimpleTrigger.InitAfterReload(this, mon.Component.TriggerManager);

            // Subscribing and then calling the handler once sets the display name now instead of
            // on the next database change.
            mStateMonitor.Application.Database.DatabaseChanged += new DatabaseChangedEventHandler(Database_DatabaseChanged);
            this.Database_DatabaseChanged();

        }

        /// <summary>
        /// No subscription here because the state monitor is not known until SetDefaults or
        /// InitializeAfterDeserialization.
        /// </summary>
        internal CanFrame(IConfiguredCANFrame confMsg)
            : base((IConfiguredEvent)confMsg)
        {
            mImage = Images.messageCAN;
            mDrawMissingUpdate = false;
            mCANFrame = confMsg;
            mValueDisplayMode = new ValueDisplayModePresenter();
            mValTable = new CANFrameDescription(this);
        }

       protected void SetDefaults(IStateMonitor sm)
        {
            mStateMonitor = sm;
            mRendererType = DrawType.FrameState;
            
            // Unlike the ECU item, a frame counts as active whether or not it has a database
            // connection.
            mActive = true;

            mStateMonitor.Application.Database.DatabaseChanged += new DatabaseChangedEventHandler(Database_DatabaseChanged);
            this.Database_DatabaseChanged();    
        }
        #endregion

        #region Database Events
        /// <summary>
        /// Handling DatabaseChanges
        /// </summary>
        private void Database_DatabaseChanged()
        {
            this.RetrieveDatabaseInfo();
            // The legend presenter can still be null, for example when this runs from SetDefaults,
            // so it is only refreshed when present.
            if (mLegendPresenter != null)
            {
                mLegendPresenter.Update();
            }
        }

        #endregion

        #region serialization

        /// <summary>
        /// for deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CanFrame(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // ... Nothing to add here ... //
        }

        /// <summary>
        /// for serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // ... Nothing to add here ... //
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {

                if (disposing && mCANFrame != null)
                {
                    // A new delegate for the same method and target compares equal, so this
                    // removes the handler added earlier; otherwise it would run after mCANFrame is
                    // null.
                    mStateMonitor.Application.Database.DatabaseChanged -= new DatabaseChangedEventHandler(Database_DatabaseChanged);

                    mCANFrame.Dispose();
                    mCANFrame = null;
                }

                _disposed = true;
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Returns null once the item has been disposed.
        /// </summary>
        internal IConfiguredCANFrame ConfiguredFrame
        {
            get
            {
                return mCANFrame;
            }
        }

        protected CANFrameDescription mValTable;

        /// <summary>
        /// Gets the value description.
        /// </summary>
        public override IValueDescription ValueDescription
        {
            get { return this.mValTable; }
        }

        /// <summary>
        /// gets the value display mode
        /// </summary>
        public override ValueDisplayModePresenter DisplayMode
        {
            get { return this.mValueDisplayMode; }
        }

        /// <summary>
        /// gets if the acual monitored item supports monitoring acutal rendering reduction due to large data views
        /// </summary>
        public override bool SupportsSamplingReduction
        {
            get { return false; }
        }

        /// <summary>
        /// gets the tool tiptext
        /// </summary>
        public override string ToolTipText
        {
            get
            {
                return mDisplayName + " (Channel " + mCANFrame.ChannelNumber + ")";
            }
        }

        #region Helper Methods
        /// <summary>
        /// Set Representation infos (name and image) according to the assigned variable
        /// </summary>
        private void RetrieveDatabaseInfo()
        {

            // You have to loaded Database <-> Qualifier isn't resolved
            if (mCANFrame.HasDBConnection)
            {
                // A missing or whitespace-only sender is left out: "DB::Msg" instead of
                // "DB::Node::Msg".
                if (String.IsNullOrWhiteSpace(mCANFrame.SendNode))
                {
                    mDisplayName = mCANFrame.DatabaseName + "::" + mCANFrame.Name;
                }
                else
                {
                    mDisplayName = mCANFrame.DatabaseName + "::" + mCANFrame.SendNode + "::" + mCANFrame.Name;
                }

            }
            else
            {
                // Without a database the name can only come from the raw identifier.
                mDisplayName = "CAN Message ";

                uint l_Id = mCANFrame.ID;
                // Bit 31 of the ID marks an extended identifier; it is a flag, not part of the
                // identifier value.
                bool l_is_extended_id = ((l_Id & 0x80000000) != 0);

                if (l_is_extended_id)
                {
                    // Masks off the flag bit, for example 0x80000100 gives 0x100.
                    uint l_receiveIdMask = l_Id & 0x7FFFFFFF;

                    string l_Id_hex_Value = l_receiveIdMask.ToString() + "x";
                    string l_ValueHex = ValueHelper.GetIdRawHex(l_receiveIdMask);

                    mDisplayName += l_Id_hex_Value + " (" + l_ValueHex + "x)";
                }
                else
                {
                    // Standard identifiers carry no flag bit and are passed on unchanged.
                    mDisplayName += " (" + ValueHelper.GetIdRawHex(l_Id) + ")";
                }
            }
       }

        #endregion
    }
}
