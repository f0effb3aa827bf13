/*
 * Represents a CAN ECU as a monitored, serializable item. New items go through Create, which runs
 * the constructor and then SetDefaults. Reloaded items go through the serialization constructor
 * and then InitializeAfterDeserialization. Both paths subscribe to the database's DatabaseChanged
 * event and call the handler once right away. The handler refreshes the display name, active flag
 * and image, and looks up DBNode by ECU name. Dispose undoes the subscription and disposes the
 * configured ECU.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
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

using COM = System.Runtime.InteropServices.ComTypes;


namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// monitored ecu item
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class CanEcu : CanFrameBase
    {

        /// <summary>
        /// Set on every database refresh to the first node, across the CAN networks on this ECU's
        /// channel, whose name matches the ECU name; null when no network has such a node.
        /// </summary>
        public COMdbLib.INode DBNode { get; private set; }


        #region fields

        /// <summary>
        /// Comes from the constructor, or after a reload from the base qualifier; Dispose disposes
        /// it and sets it to null.
        /// </summary>
        private IConfiguredCANECU mCANNode;

        private bool _disposed = false;

        #endregion


        #region constructor and initialization
        /// <summary>
        /// creates a new instance of monitored signal
        /// monitored signal is placed in tree as selected
        /// </summary>
        /// <returns>the new monitored signal object</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Caller has to dispose if not added to collection")]
        internal static IMonitoredSignal Create(IConfiguredCANECU confEcu, IStateMonitor sm)
        {
            // The constructor cannot reach the database yet, so SetDefaults must run next to give
            // the item its state monitor and database subscription.
            var newEcu = new CanEcu(confEcu);
            newEcu.SetDefaults(sm); //Default initialization
            return newEcu;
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
             mValTable = new CANNodeFrameDescription(this);
            
           
            // The qualifier restored by the base class is the configured ECU, so the cast restores
            // the typed reference that is not stored.
            mCANNode = (IConfiguredCANECU)mQualifier;

            StateMonitor mon = sm as StateMonitor;
            // The trigger is rebound to the concrete StateMonitor's trigger manager, which is not
            // part of the serialized data.
            mSimpleTrigger.InitAfterReload(this, mon.Component.TriggerManager);

            mStateMonitor.Application.Database.DatabaseChanged += Database_DatabaseChanged;
            // Calling the handler directly fills the name, image and DBNode now, without waiting
            // for the next database change.
            this.Database_DatabaseChanged();
        }

        internal CanEcu(IConfiguredCANECU confEcu)
            : base((IConfiguredEvent)confEcu)
        {
            mDrawMissingUpdate = false;
            mCANNode = confEcu;

            mValueDisplayMode = new ValueDisplayModePresenter();
                       
            // Built here for new items; after deserialization it is rebuilt because it is not
            // stored.
            mValTable = new CANNodeFrameDescription(this);
          
        }

        protected void SetDefaults(IStateMonitor sm)
        {
            mStateMonitor = sm;
            mRendererType = DrawType.FrameState;
            
            // Same subscribe-then-refresh order as after a reload; Dispose removes this handler.
            mStateMonitor.Application.Database.DatabaseChanged += Database_DatabaseChanged;
            this.Database_DatabaseChanged();    
        }
        #endregion

        #region Database Events
        /// <summary>
        /// Handling DatabaseChanges
        /// </summary>
        private void Database_DatabaseChanged()
        {

            // Activation State
            mActive = mCANNode.HasDBConnection;
            // Also sets mActive from the same HasDBConnection value, so the assignment above gives
            // the same result.
            this.RetrieveDatabaseInfos();

            var l_AllCANNetworksForChannel = mStateMonitor.DBManager.GetAllCANNetworksForChannel((ushort)mCANNode.ChannelNumber);

            // Filters the networks by ECU name; a network without that node yields null and is
            // skipped.
            IEnumerable<COMdbLib.INode> l_AllNodesForEcuName = from item in l_AllCANNetworksForChannel
                                                               where item.Nodes.GetNodeByName(mCANNode.Name) != null
                                                               select item.Nodes.GetNodeByName(mCANNode.Name);
            
            
            // If two networks on the channel both contain the name, the one enumerated first wins.
            DBNode = l_AllNodesForEcuName.FirstOrDefault();
        }

        #endregion

        #region serialization

        /// <summary>
        /// for deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CanEcu(SerializationInfo info, StreamingContext context)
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
            // Guards the unsubscribe and node disposal against a second call, while base.Dispose
            // still runs on every call.
            if (!_disposed)
            {

                // Without the null check, a second disposal would try to dispose the node again.
                if (disposing && mCANNode != null)
                {
                    mStateMonitor.Application.Database.DatabaseChanged -= Database_DatabaseChanged;

                    mCANNode.Dispose();
                    mCANNode = null;
                }

                _disposed = true;
            }
            base.Dispose(disposing);
        }
        public override IValueDescription ValueDescription
        {
            get { return this.mValTable; }
        }

        protected CANNodeFrameDescription mValTable;

        public override ValueDisplayModePresenter DisplayMode
        {
            get { return this.mValueDisplayMode; }
        }

        public override bool SupportsSamplingReduction
        {
            get { return false; }
        }

        public override string ToolTipText
        {
            get
            {
                // For example, display name "Body::Door" on channel 2 gives "CAN ECU: Body::Door
                // (Channel 2)".
                return "CAN ECU: " + mDisplayName + " (Channel " + mCANNode.ChannelNumber + ")";
            }
        }

     #region Helper Methods
        /// <summary>
        /// Set Representation infos (name and image) according to the assigned variable
        /// </summary>
        private void RetrieveDatabaseInfos()
        {
            // For example, database "Body" and ECU "Door" give "Body::Door"; the name is set even
            // without a database connection.
            mDisplayName = mCANNode.DatabaseName + "::" + mCANNode.Name;

            if (mCANNode.HasDBConnection)
            {
                mActive = true;
            }
            else
            {
                mActive = false;
            }

            // The image follows the active flag, so an ECU with no database connection shows the
            // no-database image.
            mImage = mActive ? Images.node : Images.node_inactive_NoDatabase;
            
        }

        #endregion
    }
}
