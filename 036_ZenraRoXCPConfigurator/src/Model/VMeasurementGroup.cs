/*
 * Keeps one measurement group of a device. On construction it mirrors the device's database signal
 * groups as a tree of group instances. Signals that share a database id share a single signal
 * instance with its own handle, kept in one dictionary. The name stays unique among the device's
 * groups, and the active flag keeps exactly one group active while the device is disconnected.
 * Change notifications go to the device either one signal at a time or collected between
 * BeginUpdate and EndUpdate.
 */
using McModule = Vector.McModule;
using System;
using System.Collections.Generic;
using System.Linq;
using Database = ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
    internal class VMeasurementGroup : IDisposable
    {
        /// <summary>
        /// The previous name is passed because a list keyed by name needs it to find the old entry
        /// after the rename.
        /// </summary>
        public delegate void NameChangedHandler( string oldName , VMeasurementGroup group );

        public delegate void ActiveChangedHandler( VMeasurementGroup group );

        public delegate void RefreshRequiredHandler( VMeasurementGroup group );

        public event RefreshRequiredHandler RefreshRequired;

        public event ActiveChangedHandler ActiveChanged;

        public event NameChangedHandler NameChanged;

        /// <summary>
        /// The whole signal tree is built here from the device's database signal groups, so it
        /// reflects the database as it is at this moment; a new group starts inactive.
        /// </summary>
        public VMeasurementGroup( IMeasurementGroupHandle handle , string name , VDevice device )
        {
            mHandle                 = handle;
            mName                   = name;
            mDevice                 = device;

            // Signal handles are pre-incremented from this counter, so the first signal of the
            // group gets number 1.
            mNextSignalHandle       = 0;
            mProtocolType           = device.ProtocolType;
            mActive                 = false;
            mCompleteSignalList     = new VSignalInstanceDictionary();
            mSignalGroupList        = new VSignalGroupInstanceList();
            mDescription            = string.Empty;
            // Null means notifications are sent immediately; BeginUpdate switches to collecting by
            // assigning a list.
            mChangedSignalList      = null;

            VSignalGroupInstance signalGroupInstance;

            foreach( VDatabaseSignalGroup databaseSignalGroup in mDevice.DatabaseSignalGroupList )
            {
                signalGroupInstance = new VSignalGroupInstance( databaseSignalGroup );

                AddSignalGroup( signalGroupInstance , null , databaseSignalGroup );
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose( true );
        }

        /// <summary>
        /// Disposes every signal instance, then clears and nulls each collection; a second call
        /// finds the fields null and does nothing.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if( mCompleteSignalList != null )
            {
                foreach( VSignalInstance signalInstance in mCompleteSignalList.Values )
                {
                    signalInstance.Dispose();
                }
                mCompleteSignalList.Clear();
                mCompleteSignalList = null;
            }

            if( mSignalGroupList != null )
            {
                mSignalGroupList.Clear();
                mSignalGroupList = null;
            }

            if( mChangedSignalList != null )
            {
                mChangedSignalList.Clear();
                mChangedSignalList = null;
            }
        }

        #endregion

        /// <summary>
        /// Recursive: a group without a parent becomes a root in mSignalGroupList, otherwise it is
        /// attached to its parent's SignalGroupList; then its signals are added and each database
        /// subgroup is processed with this group as parent.
        /// </summary>
        private void AddSignalGroup( VSignalGroupInstance signalGroup , VSignalGroupInstance parentGroup , VDatabaseSignalGroup databaseSignalGroup )
        {
            if( parentGroup == null && signalGroup != null )
            {
                mSignalGroupList.Add( signalGroup );
            }

            if( parentGroup != null && signalGroup != null )
            {
                parentGroup.SignalGroupList.Add( signalGroup );
            }

            VSignalInstance signal;
            foreach( Database.VDatabaseSignal databaseSignal in databaseSignalGroup.SignalList )
            {
                // Skipped before the dictionary lookup, so such signals never get an instance or
                // consume a handle.
                if( databaseSignal.McSignal.SignalType == Vector.McModule.EnumSignalType.ST_INFO )
                {
                    // do not expose these signals
                    continue;
                }

                signal = null;
                // A signal that is already listed in another group is reused, so both groups hold
                // the same instance and handle.
                mCompleteSignalList.TryGetValue( databaseSignal.SignalDatabaseId , out signal );

                if( signal == null )
                {
                    signal = new VSignalInstance( GetNextSignalHandle() , databaseSignal , this );
                    mCompleteSignalList[ signal.SignalDatabaseId ] = signal;
                }

               signalGroup.AddSignal( signal );
            }

            VSignalGroupInstance subSignalGroup;
            foreach( VDatabaseSignalGroup subDatabaseSignalGroup in databaseSignalGroup.SignalGroupList )
            {
                subSignalGroup = new VSignalGroupInstance( subDatabaseSignalGroup );

                AddSignalGroup( subSignalGroup , signalGroup , subDatabaseSignalGroup );
            }
        }

        #region Properties

        public VSignalInstanceList SignalInstanceList
        {
            get
            {
                // Returns a new list built from the dictionary's values, so callers get a
                // snapshot, not the live collection.
                List<VSignalInstance> complete = mCompleteSignalList.Values.ToList();
                return new VSignalInstanceList( complete );
            }
        }

        public VSignalGroupInstanceList SignalGroupInstanceList
        {
            get
            {
                // Unlike SignalInstanceList, this returns the live root list, so changes made by
                // callers affect the group.
                return mSignalGroupList;
            }
        }

        public IMeasurementGroupHandle Handle
        {
            get
            {
                return mHandle;
            }
        }

        #endregion

        #region Methods

        public VSignalInstance GetSignalInstance( Database.VDatabaseSignal databaseSignal )
        {
            VSignalInstance signal = null;
            mCompleteSignalList.TryGetValue( databaseSignal.SignalDatabaseId , out signal );
            return signal;
        }

        public VSignalInstance GetSignalInstance(UInt32 signalDatabaseId)
        {
            VSignalInstance signal = null;
            mCompleteSignalList.TryGetValue(signalDatabaseId, out signal);
            return signal;
        }

        /// <summary>
        /// Only an active group reports; it sends an empty signal list with the action
        /// MeasurementGroupActiveChanged.
        /// </summary>
        public void InvokeRuntimeDataChanged()
        {
            if( mActive )
            {
                mDevice.InvokeRuntimeDataChanged( this , new VSignalInstanceList() , EcuRtAction.MeasurementGroupActiveChanged );
            }
        }

        /// <summary>
        /// Without BeginUpdate the signal is reported at once as a one-element list; during an
        /// update it is only queued for EndUpdate.
        /// </summary>
        public void InvokeRuntimeDataChanged(VSignalInstance signal)
        {
            if ( mChangedSignalList == null )
            {
                VSignalInstanceList signalList = new VSignalInstanceList();
                signalList.Add( signal );

                mDevice.InvokeRuntimeDataChanged( this , signalList , EcuRtAction.SignalChanged );
            }
            else
            {
                mChangedSignalList.Add( signal );
            }
        }

        /// <summary>
        /// Starts collecting changed signals; a second call before EndUpdate replaces the list and
        /// drops what was collected.
        /// </summary>
        public void BeginUpdate ()
        {
            mChangedSignalList = new VSignalInstanceList();
        }

        /// <summary>
        /// Sends all queued signals in one SignalChanged notification, even when none were queued,
        /// then returns to immediate mode.
        /// </summary>
        public void EndUpdate ()
        {
            if ( mChangedSignalList != null )
            {
                mDevice.InvokeRuntimeDataChanged( this , mChangedSignalList , EcuRtAction.SignalChanged );
                mChangedSignalList = null;
            }
        }

        #endregion

        public string Name
        {
            get
            {
                return mName;
            }

            set
            {
                // An empty name is ignored, leaving the current name in place.
                if( value.Length > 0 )
                {
                    foreach( VMeasurementGroup group in mDevice.MeasurementGroupList )
                    {
                        if( group != this )
                        {
                            // If another group of the device already has this name, the rename is
                            // dropped without any signal to the caller.
                            if( group.Name == value )
                            {
                                return;                      
                            }
                        }
                    }

                    // Setting the current name again passes the check above and still raises
                    // NameChanged with equal old and new names.
                    string oldName = mName;
                    mName = value;

                    // mName has been changed
                    // event is used by VMeasurementGroupList.VMeasurementGroup_NameChanged
                    NameChanged?.Invoke( oldName , this );
                }
            }
        }

        public bool Active
        {
            get
            {
                return mActive;
            }

            set
            {
                // State can change only while the device is disconnected, and only when the value
                // really differs.
                if( !mDevice.Connected && mActive != value )
                {
                    // The flag is set before the searches below, so they see this group's new
                    // state.
                    mActive = value;

                    if( !mActive )
                    {
                        VMeasurementGroup activeGroup = mDevice.MeasurementGroupList.Find( (VMeasurementGroup group) => { return group.Active; } );
                        // No group would be active after this change, so it is undone and no event
                        // fires; the last active group cannot be switched off.
                        if( activeGroup == null )
                        {
                            mActive = true;
                            return;
                        }
                    }
                    else
                    {
                        VMeasurementGroup restGroup = mDevice.MeasurementGroupList.Find( (VMeasurementGroup group) => { return group != this && group.Active; } );
                        if( restGroup != null )
                        {
                            // Example: A is active and B.Active is set to true. B marks itself
                            // active and sets A.Active to false. A's own search then finds B
                            // active, so A stays off and raises its event before B raises its own.
                            restGroup.Active = false;
                        }
                    }

                    ActiveChanged?.Invoke( this );
                }
            }
        }

        public string Description
        {
            get
            {
                return mDescription;
            }

            set
            {
                mDescription = value;
            }
        }

        public VDevice Device
        {
            get
            {
                return mDevice;
            }
        }

        #region privates fields

        private string                  mName;
        private VSignalInstanceDictionary       mCompleteSignalList;
        private VSignalGroupInstanceList mSignalGroupList;
        private bool                    mActive;
        private ProtocolType            mProtocolType;
        private VDevice                 mDevice;
        private IMeasurementGroupHandle     mHandle;
        private uint                    mNextSignalHandle;
        private string                  mDescription;
        private VSignalInstanceList      mChangedSignalList;

        #endregion

        #region privates methods

        /// <summary>
        /// Combines the group's 16-bit handle value with a per-group counter, so handles are
        /// distinct only within the group that made them.
        /// </summary>
        private ISignalHandle GetNextSignalHandle()
        {
            return new VSignalHandle( mHandle.Value , ++mNextSignalHandle );
        }

        #endregion

        /// <summary>
        /// Only raises RefreshRequired; listeners decide what to reload.
        /// </summary>
        public void Refresh()
        {
            RefreshRequired?.Invoke( this );
        }
    }
}
