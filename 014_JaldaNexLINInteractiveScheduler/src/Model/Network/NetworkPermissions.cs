/*
 * Works out what the user may do with one network from that network's state. CanControlScheduler
 * and CanSendHeader are true only while the owner's current state has master mode Active.
 * CanSwitchMasterMode is a plain flag set from outside. The constructor subscribes to the owner's
 * PropertyChanged. PermissionsChanged is raised when CurrentState or CurrentState.MasterMode is
 * reported, or when the switch flag really changes. Dispose unsubscribes once.
 */
using System;
using System.ComponentModel;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    /// <summary>
    /// What the user may do with a network: the scheduler and headers need the channel in master
    /// mode; switching master mode is granted per measurement by the network manager.
    /// </summary>
    internal class NetworkPermissions : INetworkPermissions
    {
        #region Members

        private readonly INetwork mOwner;
        private bool mCanSwitchMasterMode;
        private bool mDisposed;

        #endregion

        public event EventHandler PermissionsChanged;

        #region Properties

        public bool CanControlScheduler
        {
            get { return IsMasterModeActive; }
        }

        public bool CanSwitchMasterMode
        {
            get { return mCanSwitchMasterMode; }
            set
            {
                // Setting the same value again raises no event, so listeners are told only about
                // real changes.
                if (mCanSwitchMasterMode == value)
                {
                    return;
                }
                mCanSwitchMasterMode = value;
                OnPermissionsChanged();
            }
        }

        public bool CanSendHeader
        {
            get { return IsMasterModeActive; }
        }

        private bool IsMasterModeActive
        {
            // A null CurrentState counts as not active. After Dispose this reads false even if the
            // owner is still in master mode, so both derived permissions are withdrawn.
            get { return !mDisposed && mOwner.CurrentState != null && mOwner.CurrentState.MasterMode == MasterMode.Active; }
        }

        #endregion

        #region Construction & Destruction

        public NetworkPermissions(INetwork owner)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }
            mOwner = owner;
            // The owner's event holds a delegate to this object until Dispose removes it.
            mOwner.PropertyChanged += Owner_PropertyChanged;
        }

        public void Dispose()
        {
            if (mDisposed)
            {
                // Repeated Dispose calls return here, so only the first one unsubscribes.
                return;
            }
            mOwner.PropertyChanged -= Owner_PropertyChanged;
            mDisposed = true;
        }

        #endregion

        private void Owner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both master-mode permissions derive from these two properties, so any other property
            // change leaves them unchanged and is not forwarded.
            if (e.PropertyName == "CurrentState" || e.PropertyName == "CurrentState.MasterMode")
            {
                OnPermissionsChanged();
            }
        }

        private void OnPermissionsChanged()
        {
            // The local copy keeps the null check and the call on the same delegate, even if a
            // handler unsubscribes in between.
            EventHandler handler = PermissionsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
