/*
 * Holds one frame's database identity together with the details read from the COMdbLib database
 * for that frame. Initialize, and UpdateDBConnection which calls it, look up the frame through a
 * DatabaseAdapter by database name and frame name. When the frame is found, they copy the ID,
 * name, comment, database name, cycle-time range and a fresh signal list. When it is not found,
 * they invalidate the old signals and empty the list. Both paths finish by raising
 * DatabaseEntryChanged. Serialization stores only the DatabaseFrameID, so a deserialized entry has
 * no details until Initialize runs with an adapter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using JaldaNex.A429.IG.Util;
using JaldaNex.Database;
using JaldaNex.Serialization;

namespace JaldaNex.A429.IG.Model.Database
{
    [Serializable]
    [Versionable( 1, 0, 0 )]
    internal class DatabaseFrameEntry : DisposeCheckClass, ISerializable, IDisposable
    {
        /// <summary>
        /// These fields are set only by GetDatabaseInformation and are not cleared when the
        /// connection is lost, so they keep the values from the last successful lookup.
        /// </summary>
        private string mName;
        private string mComment;
        private string mDatabaseName;
        private bool mHasDatabaseConnection;
        private uint mFrameID;

        private List<DatabaseSignalEntry> mSignals = new List<DatabaseSignalEntry>();
        /// <summary>
        /// This stays null until SetSignalList first runs, so Signals returns null before
        /// Initialize.
        /// </summary>
        private ReadOnlyCollection<DatabaseSignalEntry> mSignalsReadOnly;

        internal DatabaseFrameEntry( DatabaseFrameID dbID )
        {
            if( dbID == null )
            {
                // An entry cannot exist without an identity, because every database lookup is
                // keyed by it.
                throw new ArgumentNullException();
            }

            DatabaseID = dbID;
        }

        public DatabaseFrameEntry( SerializationInfo info, StreamingContext context )
        {
            // Only the identity is restored here; the name, comment, signals and cycle range stay
            // unset until Initialize is called.
            DatabaseID = info.GetValue( PersistenceNames.DatabaseID, typeof( DatabaseFrameID ) )
                as DatabaseFrameID;
        }

        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            info.AddValue( PersistenceNames.DatabaseID, DatabaseID );
        }

        internal ReadOnlyCollection<DatabaseSignalEntry> Signals
        {
            get
            {
                ThrowDisposedExceptionIfNecessary();
                return mSignalsReadOnly;
            }
        }

        internal bool HasDbConnection
        {
            get
            {
                ThrowDisposedExceptionIfNecessary();
                return mHasDatabaseConnection;
            }

            private set
            {
                mHasDatabaseConnection = value;
            }
        }

        /// <summary>
        /// This is reset to false on every successful lookup; otherwise it keeps whatever value was
        /// last assigned to it.
        /// </summary>
        internal bool InvalidDatabaseDataLength
        {
            get;
            set;
        }

        internal void Initialize( DatabaseAdapter dbAdapter )
        {
            ThrowDisposedExceptionIfNecessary();

            // initialy we assume, that the database contains our messages
            HasDbConnection = true;
            Vector.COMdbLib.IFrameOrPDU dbEntry = null;

            string oldSendNodeName = this.DatabaseID.NodeName;

            // first check, if our frame exists in the network database under the same database channel
            // in that case we update our info to be in line with the database
            if( HasDbConnection )
            {
                string nameOfNetwork = this.DatabaseID.NetworkName;
                string nameOfDatabase = this.DatabaseID.DatabaseName;
                string nameOfSendNode = this.DatabaseID.NodeName;
                string nameOfFrame = this.DatabaseID.FrameName;

                // update database id with current database and send node
                this.DatabaseID = new DatabaseFrameID( nameOfDatabase,
                    nameOfSendNode,
                    nameOfFrame,
                    nameOfNetwork );

                //recompute over name
                dbEntry = dbAdapter.GetCOMdbLibEntryForDatabaseID( DatabaseID );
                if( dbEntry == null )
                {
                    // our frame is not part of the database anymore
                    HasDbConnection = false;
                }
            }

            // The lookup above decides the branch: a found frame refreshes all cached details, and
            // a missing frame drops every signal.
            if( HasDbConnection )
            {
                // get all information from database related to this frame, if database
                // connection is present
                GetDatabaseInformation( dbEntry,
                    dbAdapter,
                    oldSendNodeName );
            }
            else
            {
                // remove no more valid signals from list, so signals have no link to
                // signals in DB any more
                foreach( DatabaseSignalEntry entry in mSignals )
                {
                    // Old signal entries are invalidated before the list is replaced, so any code
                    // still holding them can see that they no longer link to the database.
                    entry.Invalidate();
                }

                // An empty list is installed rather than null, so Signals returns an empty
                // collection after the connection is lost.
                SetSignalList( new List<DatabaseSignalEntry>() );
            }

            // update all depending entities, because frame information has been changed
            DatabaseEntryWasChanged();
        }

        /// <summary>
        /// Running the full initialization again picks up a changed database and raises
        /// DatabaseEntryChanged once more.
        /// </summary>
        internal void UpdateDBConnection( DatabaseAdapter dbAdapter )
        {
            ThrowDisposedExceptionIfNecessary();

            Initialize( dbAdapter );
        }

        internal uint GetFrameID()
        {
            ThrowDisposedExceptionIfNecessary();

            return mFrameID;
        }

        internal string GetQualifiedName()
        {
            // For example, database "DB1" and frame "F1" give "DB1::F1"; before any successful
            // lookup both parts are null and the result is just "::".
            return NameOfDatabase + "::" + Name;
        }

        internal DatabaseFrameID DatabaseID
        {
            get;
            private set;
        }

        internal string Name
        {
            get
            {
                ThrowDisposedExceptionIfNecessary();
                return mName;
            }

            private set
            {
                mName = value;
            }
        }

        internal string NameOfDatabase
        {
            get
            {
                ThrowDisposedExceptionIfNecessary();
                return mDatabaseName;
            }

            private set
            {
                mDatabaseName = value;
            }
        }

        internal string Comment
        {
            get
            {
                ThrowDisposedExceptionIfNecessary();
                return mComment;
            }

            private set
            {
                mComment = value;
            }
        }

        /// <summary>
        /// This is null when the attribute is missing or when both bounds are zero; a found value
        /// is the attribute divided by 1000.
        /// </summary>
        internal double? DBCSendCycleMin
        {
            get;
            set;
        }

        internal double? DBCSendCycleMax
        {
            get;
            set;
        }

        private void GetDatabaseInformation( Vector.COMdbLib.IFrameOrPDU dbEntry,
            DatabaseAdapter dbAdapter,
            string oldSendNodeName )
        {
            mFrameID = dbEntry.ID;

            Name = dbEntry.Name;
            Comment = dbEntry.Comment;

            NameOfDatabase = dbAdapter.GetDatabaseName( dbEntry.DBNetwork );

            //get cycle times from database
            //get define dbcLower and dbcUpper cycle time range values
            DBCSendCycleMin = DatabaseAttributeAccess.GetDBAttributeByName( dbEntry.Attributes,
                "A429CycleMin" );
            if( DBCSendCycleMin != null )
            {
                // For example, an attribute value of 20 becomes 0.02.
                DBCSendCycleMin = (DBCSendCycleMin / 1000.0);
            }

            DBCSendCycleMax = DatabaseAttributeAccess.GetDBAttributeByName( dbEntry.Attributes,
                "A429CycleMax" );
            if( DBCSendCycleMax != null )
            {
                DBCSendCycleMax = (DBCSendCycleMax / 1000.0);
            }

            // A range where both ends are zero is treated as no range at all, so both bounds are
            // cleared.
            if(DBCSendCycleMin != null && DBCSendCycleMax != null && DBCSendCycleMin == 0.0 && DBCSendCycleMax == 0.0)
            {
                DBCSendCycleMin = null;
                DBCSendCycleMax = null;
            }

            Comment = dbEntry.Comment;

            InvalidDatabaseDataLength = false;

            // get all signals connected with this frame
            SetSignalList( GetSignalsFromDB( dbEntry ) );
        }

        private void SetSignalList( List<DatabaseSignalEntry> newSignals )
        {
            mSignals = newSignals;
            // A new wrapper is built over the new list each time, so a collection obtained earlier
            // from Signals still shows the previous list.
            mSignalsReadOnly = new ReadOnlyCollection<DatabaseSignalEntry>( mSignals );
        }

        private List<DatabaseSignalEntry> GetSignalsFromDB( Vector.COMdbLib.IFrameOrPDU dbEntry )
        {
            List<DatabaseSignalEntry> newSignals = new List<DatabaseSignalEntry>();

            foreach( Vector.COMdbLib.IMappedSignal signal in dbEntry.MappedSignals )
            {
                // Every signal is tagged with the identity that Initialize just rebuilt, so all
                // signals share this frame's current database ID.
                newSignals.Add( new DatabaseSignalEntry( signal, DatabaseID ) );
            }

            return newSignals;
        }

        #region ISerializable Members

        private class PersistenceNames
        {
            internal static readonly string ConfiguredFrame = "ConfiguredFrame";
            internal static readonly string DatabaseID = "DatabaseID";
        }

        #endregion ISerializable Members

        #region Database change events

        private void DatabaseEntryWasChanged()
        {
            OnDatabaseEntryChanged();
        }

        public event DatabaseChangedEventHandler DatabaseEntryChanged;

        protected virtual void OnDatabaseEntryChanged()
        {
            // This runs at the end of every Initialize call, whether or not the frame was found,
            // and handlers run before Initialize returns.
            if( DatabaseEntryChanged != null )
                DatabaseEntryChanged();
        }

        #endregion Database change events

        #region IDisposable Members

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        protected virtual void Dispose( bool disposing )
        {
            // Disposal only sets the flag so that the checked getters throw afterwards; the signal
            // entries are not invalidated here.
            Disposed = true;
        }

        ~DatabaseFrameEntry()
        {
        }

        #endregion IDisposable Members
    }
}
