/*
 * Connects the application's database interface to COMdbLib frame, network and
 * environment-variable data. It wraps the given database interface together with a DBLibManager
 * built from it. Frames are found either by database name and frame name, or by application
 * channel and numeric frame ID. Found frames become DatabaseFrameEntry objects, which call back
 * into this adapter to fill in their details. The adapter also re-raises the wrapped database's
 * DatabaseChanged event as its own until Dispose unhooks it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.A429.IG.Util;
using JaldaNex.Database;
using JaldaNex.DatabaseUtils;
using CANwinDatabaseInterface = JaldaNex.Database.IDatabase;

namespace JaldaNex.A429.IG.Model.Database
{
    /// <summary>
    /// This class provides the connection between COMdbLib and the CANwin objects.
    /// </summary>
    public class DatabaseAdapter : DisposeCheckClass, IDisposable
    {
        private IConfiguredEventFactory mEventFactory;
        private DBLibManager mDbManager;
        private CANwinDatabaseInterface mCANwinDatabase;
        private IConfiguration mCANwinConfiguration;

        internal DatabaseAdapter( CANwinDatabaseInterface databaseInterface,
            IConfiguredEventFactory eventFactory,
            IConfiguration configuration )
        {
            mEventFactory = eventFactory;
            mDbManager = new DBLibManager( databaseInterface );
            mCANwinConfiguration = configuration;
            mCANwinDatabase = databaseInterface;
            // The handler stays attached until Dispose removes it; removing a newly created
            // delegate works because delegates compare equal when their target and method match.
            mCANwinDatabase.DatabaseChanged += new DatabaseChangedEventHandler( canWinDatabaseChanged );
        }

        internal DatabaseFrameEntry CreateDBEntryForFrame( DatabaseFrameID dbID )
        {
            ThrowDisposedExceptionIfNecessary();

            // This lookup only checks that the frame exists; Initialize repeats the same lookup by
            // database name and frame name to read the details.
            Vector.COMdbLib.IFrameOrPDU dbEntry = GetCOMdbLibEntryForDatabaseID( dbID );
            if( dbEntry != null )
            {
                DatabaseFrameEntry retVal = new DatabaseFrameEntry( dbID );
                try
                {
                    retVal.Initialize( this );
                }

                catch( FrameFormatNotSupportedException e )
                {
                    // The half-built entry is disposed before the exception propagates, so the
                    // caller never receives an entry that failed initialization.
                    retVal.Dispose();
                    throw e;
                }

                return retVal;
            }

            return null;
        }

        internal DatabaseFrameEntry CreateDBEntryForFrame( ApplicationChannel channel,
            uint canIDWithIdentifierExtensionBit )
        {
            ThrowDisposedExceptionIfNecessary();

            Vector.COMdbLib.IFrameOrPDU dbEntry = GetCOMdbLibEntryForChannelAndFrameID( channel,
                canIDWithIdentifierExtensionBit );

            if( dbEntry != null )
            {
                string databaseName = GetDatabaseName( dbEntry.DBNetwork );
                string networkName = mCANwinConfiguration.GetNetworkName( channel );
                // The owning node is the first transmitting node of the frame, or an empty string
                // when the frame has no transmitters.
                string owningNodeName = string.Empty;
                if( dbEntry.TxNodes.Count > 0 )
                {
                    owningNodeName = dbEntry.TxNodes[0].Name;
                }
                DatabaseFrameID dbID = new DatabaseFrameID( databaseName,
                    owningNodeName,
                    dbEntry.Name,
                    networkName );
                // Reuses the name-based overload, so the resulting entry is resolved by database
                // name and frame name rather than by the numeric ID.
                return CreateDBEntryForFrame( dbID );
            }

            return null;
        }

        internal string GetDatabaseName( Vector.COMdbLib.IDBNetwork database )
        {
            if( database == null )
            {
                // A null network is rejected up front instead of being handed to the manager.
                throw new ArgumentException( "database must not be null" );
            }

            return mDbManager.GetNetworkName( database );
        }

        internal Vector.COMdbLib.IFrameOrPDU GetCOMdbLibEntryForChannelAndFrameID( ApplicationChannel channel,
            uint canID )
        {
            IEnumerable<Vector.COMdbLib.IDBNetwork> networks = mDbManager.GetAllNetworksForAppChannel( channel );
            Vector.COMdbLib.IFrameOrPDU matchingFrame;

            // Networks are searched in the order the manager returns them; the first one
            // containing the ID wins, and null is returned when none does.
            foreach( Vector.COMdbLib.IDBNetwork network in networks )
            {
                matchingFrame = network.FrameOrPDUs.GetFrameOrPDUByID( canID );
                if( matchingFrame != null )
                {
                    return matchingFrame;
                }
            }
            return null;
        }

        internal Vector.COMdbLib.IFrameOrPDU GetCOMdbLibEntryForDatabaseID( DatabaseFrameID dbID )
        {
            // Only the database name and the frame name of the ID are used here; the node name and
            // network name play no part in the match.
            Vector.COMdbLib.IDBNetwork network = mDbManager.GetNetwork( dbID.DatabaseName );

            if( network != null )
            {
                return network.FrameOrPDUs.GetFrameOrPDUByName( dbID.FrameName );
            }

            return null;
        }

        internal IList<ApplicationChannel> GetAllApplicationChannels( Vector.COMdbLib.IDBNetwork network )
        {
            AppChannelMapping mapping = mDbManager.GetAppChannelMapping( network );
            if( mapping != null )
            {
                return mapping.GetAllAppChannels();
            }
            return null;
        }

        internal ApplicationChannel GetApplicationChannel( DatabaseFrameID dataBaseFrameId )
        {
            Vector.COMdbLib.IFrameOrPDU dbEntry = GetCOMdbLibEntryForDatabaseID( dataBaseFrameId );
            if( dbEntry != null )
            {
                // Get all network for given database
                IList<ApplicationChannel> channels = GetAllApplicationChannels( dbEntry.DBNetwork );
                if( channels != null )
                {
                    // Return the first found A429 channel
                    foreach( ApplicationChannel channel in channels )
                    {
                        // Only a channel whose bus type is BUS_SPECIFIC_START is accepted; when
                        // none is found, a wildcard channel of that bus type is returned instead
                        // of null.
                        if( channel.BusType == BusType.BUS_SPECIFIC_START )
                        {
                            return channel;
                        }
                    }
                }
            }

            //Invalid appchannel
            return new ApplicationChannel( (uint)ApplicationChannel.CHANNEL_WILDCARD,
                BusType.BUS_SPECIFIC_START );
        }

        internal bool DoesEnvironmentVariableExist( string name )
        {
            // Names are matched with exact, case-sensitive string equality.
            Vector.COMdbLib.IEnvVar envVar = mDbManager.EnvVars.FirstOrDefault( v => v.Name == name );

            return !( envVar == null );
        }

        internal bool IsValidEnvironmentVariable( string name )
        {
            Vector.COMdbLib.IEnvVar envVar = mDbManager.EnvVars.FirstOrDefault( v => v.Name == name );

            // A variable counts as valid only when it exists and has the float or integer data
            // type.
            return ( envVar != null )
                && ( ( envVar.DataType == Vector.COMdbLib.EnvVarDataType.envDataTypeFloat )
                    || ( envVar.DataType == Vector.COMdbLib.EnvVarDataType.envDataTypeInteger ) );
        }

        internal string GetEnvironmentVariableInitValue( string name )
        {
            // Unknown names and variables of any other data type yield an empty string.
            string value = string.Empty;

            Vector.COMdbLib.IEnvVar envVar = mDbManager.EnvVars.FirstOrDefault( v => v.Name == name );

            if( envVar != null )
            {
                switch( envVar.DataType )
                {
                    case Vector.COMdbLib.EnvVarDataType.envDataTypeFloat:
                        value = envVar.StartValue.ToString();
                        break;
                    case Vector.COMdbLib.EnvVarDataType.envDataTypeInteger:
                        // The start value is truncated to int and written in uppercase hex; for
                        // example, 255 becomes "0xFF", and -1 becomes "0xFFFFFFFF".
                        value = "0x" + ( (int)envVar.StartValue ).ToString( "X" );
                        break;
                }
            }

            return value;
        }

        internal string GetNetworkNameForApplicationChannel( ApplicationChannel channel )
        {
            // Internal channels have no configured network, so they map to an empty name.
            if( channel.BusType != BusType.INTERNAL )
            {
                return mCANwinConfiguration.GetNetworkName( channel );
            }

            return string.Empty;
        }

        private void canWinDatabaseChanged()
        {
            OnDatabaseChanged();
        }

        public event DatabaseChangedEventHandler DatabaseChanged;

        protected virtual void OnDatabaseChanged()
        {
            if( DatabaseChanged != null )
                DatabaseChanged();
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// The manager is released and the handler is removed, and both fields are set to null, so
        /// a second Dispose call does nothing more.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( mDbManager != null )
                {
                    mDbManager.Dispose();
                    mDbManager = null;
                }
                if( mCANwinDatabase != null )
                {
                    mCANwinDatabase.DatabaseChanged -= new DatabaseChangedEventHandler( canWinDatabaseChanged );
                    mCANwinDatabase = null;
                }
            }
            // Setting the flag makes the methods that check it throw from now on, even when this
            // method was called with false.
            Disposed = true;
        }

        ~DatabaseAdapter()
        {
        }
    }
}
