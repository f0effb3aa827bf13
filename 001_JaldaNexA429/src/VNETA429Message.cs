using JaldaNex.BasicTypes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using JaldaNex.A429;
using JaldaNex.Serialization;

namespace JaldaNex.A429
{
    /// <summary>
    /// In this class a A429 message and its settings are stored.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class VNETA429Message
        :
        VNETVersionableEvent,
        IA429Message
    {
        #region private members
        
        private ApplicationChannel mAppChannel;
        private double mBaudrate;
        private byte mBitCount;
        private byte mBTLCycles;
        /// <summary>
        /// Never null once constructed, because both constructors assign it.
        /// </summary>
        private List< byte > mDataBytes;
        private long mEventDuration;
        private string mEventTypeName = string.Empty;
        private uint mID;
        private string mName = string.Empty;
        private long mStartOfFrame;
        private long mSamplePoint;
        private byte mSyncJumpWidth;
        private ulong mTime;

        #endregion
        #region ctors

        /// <summary>
        /// Default ctor
        /// </summary>
        public VNETA429Message()
        {
            mDataBytes = new List< byte >();
        }

        /// <summary>
        /// Deserialization ctor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        private VNETA429Message( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            // The base constructor has already read from info by now, so a null info fails there
            // before this check is reached.
            if( info == null )
            {
                throw new System.NullReferenceException( "Serialization info is null !" );
            }
            // The channel is stored as two values, an index and an integer bus type, and is
            // rebuilt here because ApplicationChannel itself is not written.
            uint channelIndex = ( uint )info.GetValue( "ChannelIndex", typeof( uint ) );
            BusType busType = ( BusType )( int )info.GetValue( "BusType", typeof( int ) );
            mAppChannel = new ApplicationChannel( channelIndex, busType );
            mBaudrate = (double)info.GetValue( "Baudrate", typeof(double) );
            mBitCount = ( byte )info.GetValue( "BitCount", typeof( byte ) );
            mBTLCycles = info.GetByte( "BTLCycles" );
            // Every key read here must match a name written in GetObjectData; a missing key makes
            // deserialization throw, so older files without a new field will not load.
            mDataBytes = ( List< byte > )info.GetValue( "DataBytes", typeof( List< byte > ) );
            mEventDuration = ( long )info.GetValue( "EventDuration", typeof( long ) );
            mEventTypeName = info.GetString("EventTypeName");
            mID = ( uint )info.GetValue( "ID", typeof( uint ) );
            mName = ( string )info.GetValue( "Name", typeof( string ) );
            mTime = ( ulong )info.GetValue( "Time", typeof( ulong ) );
            mSamplePoint = info.GetInt64( "SamplePoint" );
            mStartOfFrame = ( long )info.GetValue( "StartOfFrame", typeof( long ) );
            mSyncJumpWidth = info.GetByte( "SyncJumpWidth" );
        }

        #endregion
        #region public properties

        /// <summary>
        /// Gets or sets the baudrate.
        /// </summary>
        public double Baudrate
        {
            get
            {
                return mBaudrate;
            }
            set
            {
                mBaudrate = value;
            }
        }

        /// <summary>
        /// Gets or sets the bit count -- should be always 32.
        /// </summary>
        public byte BitCount
        {
            get
            {
                return mBitCount;
            }
            set
            {
                mBitCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the CAN bus time logic cycle of the bus message.
        /// </summary>
        public byte BTLCycles
        {
            get
            {
                return mBTLCycles;
            }
            set
            {
                mBTLCycles = value;
            }
        }

        /// <summary>
        /// Returns the data bytes.
        /// </summary>
        public ReadOnlyCollection< byte > DataBytes
        {
            get
            {
                // Callers get a read-only view; bytes are added only through AddDataByte.
                return mDataBytes.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets or sets the value of the logged application.
        /// </summary>
        public long EventDuration
        {
            get
            {
                return mEventDuration;
            }
            set
            {
                mEventDuration = value;
            }
        }

        /// <summary>
        /// See <see cref="IEvent.LongName">IEvent</see>.
        /// </summary>
        public string EventTypeName
        {
            get
            {
                return ( mEventTypeName );
            }
            set
            {
                mEventTypeName = value;
            }
        }

        /// <summary>
        /// Gets or sets the identifier of the bus message.
        /// </summary>
        public uint ID
        {
            get
            {
                return mID;
            }
            set
            {
                mID = value;
            }
        }

        /// <summary>
        /// The objects name
        /// </summary>
        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        /// <summary>
        /// Gets or sets the value for the initial segment of the CAN-A429 message represented during the synchronous idle period of the physical bus.
        /// </summary>
        public long SamplePoint
        {
            get
            {
                return mSamplePoint;
            }
            set
            {
                mSamplePoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the value for the beginning of the bus message.
        /// </summary>
        public long StartOfFrame
        {
            get
            {
                return mStartOfFrame;
            }
            set
            {
                mStartOfFrame = value;
            }
        }

        /// <summary>
        /// Gets or sets the resynchronization value of the A429 bus message
        /// </summary>
        public byte SyncJumpWidth
        {
            get
            {
                return mSyncJumpWidth;
            }
            set
            {
                mSyncJumpWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the value representing the time stamp of the received bus message (in nanoseconds).
        /// </summary>
        public ulong Time
        {
            get
            {
                return mTime;
            }
            set
            {
                mTime = value;
            }
        }

        /// <summary>
        /// Must be non-null before serializing, because GetObjectData reads its channel number and
        /// bus type.
        /// </summary>
        public ApplicationChannel AppChannel
        {
            get
            {
                return ( mAppChannel );
            }
            set
            {
                mAppChannel = value;
            }
        }

        #endregion
        #region public methods

        public void AddDataByte( byte data )
        {
            mDataBytes.Add( data );
        }

        #endregion
        #region ISerializable implementation

        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The base call writes the version entry first so the reader can check it before
            // reading the message fields.
            base.GetObjectData( info, context );
            // Key names and value types here must stay in step with the deserialization
            // constructor; renaming one breaks loading of saved files.
            info.AddValue( "ChannelIndex", mAppChannel.ChannelNumber );
            info.AddValue( "BusType", ( int ) mAppChannel.BusType );
            info.AddValue( "Baudrate", mBaudrate );
            info.AddValue( "BitCount", mBitCount );
            info.AddValue( "BTLCycles", mBTLCycles );
            info.AddValue( "DataBytes", mDataBytes );
            info.AddValue( "EventDuration", mEventDuration );
            info.AddValue( "EventTypeName", mEventTypeName );
            info.AddValue( "ID", mID );
            info.AddValue( "Name", mName );
            info.AddValue( "StartOfFrame", mStartOfFrame );
            info.AddValue( "SamplePoint", mSamplePoint );
            info.AddValue( "SyncJumpWidth", mSyncJumpWidth );
            info.AddValue( "Time", mTime );
        }

        #endregion
    }
}
