using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Application
{
	/// <summary>
	/// Holds the bus type, the channel and the CAN FD flag of one device transport. The channel and
	/// CAN FD setters notify listeners, while the bus type setter does not.
	/// </summary>
	class VTransportLayer
	{
		#region Delegates

		public delegate void ChannelChangedHandler();
		public delegate void CANFDSettingChangedHandler();

		#endregion

		#region Members

		/// <summary>
		/// The type of this transport layer
		/// </summary>
		private BusType mBusType;

		/// <summary>
		/// The CAN channel this transport layer is sending XCP messages to
		/// </summary>
		private ushort mChannel;

		/// <summary>
		/// The channel is a CAN FD channel or not.
		/// </summary>
		private bool mIsCANFDChannel;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:VTransportLayer"/> class.
		/// </summary>
		public VTransportLayer()
		{
			// The bus type stays Unknown until it is set, and channel 0 serves as the initial
			// value.
			mBusType = BusType.Unknown;
			mChannel = 0;
			mIsCANFDChannel = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:VTransportLayer"/> class with a transport type.
		/// </summary>
		/// <param name="busType">The type of these transport layer</param>
		public VTransportLayer(BusType busType)
		{
			mBusType = busType;
			mChannel = 0;
			mIsCANFDChannel = false;
		}

		#endregion

		#region Events

		public event ChannelChangedHandler ChannelChanged;
		public event CANFDSettingChangedHandler CANFDSettingChanged;

		#endregion

		#region Properties

		/// <summary>
		/// Get or set the BusType property
		/// </summary>
		public BusType BusType
		{
			get { return mBusType; }
			set { mBusType = value; }
		}

		/// <summary>
		/// Get or set the channel
		/// </summary>
		public ushort Channel
		{
			get { return mChannel; }
			set
			{
				// The event fires only when the value actually changes, so assigning the same
				// channel again has no effect.
				if (mChannel != value)
				{
					mChannel = value;
					if (ChannelChanged != null)
					{
						// The field is updated before the event fires, so handlers read the new
						// channel.
						ChannelChanged();
					}
				}
			}
		}

		/// <summary>
		/// Get or set the IsCANFDChannel attribute
		/// </summary>
		public bool IsCANFDChannel
		{
			get
			{
				return mIsCANFDChannel;
			}
			set
			{
				// Same rule as Channel: CANFDSettingChanged is raised only when the flag flips.
				if (mIsCANFDChannel != value)
				{
					mIsCANFDChannel = value;
					if (CANFDSettingChanged != null)
					{
						CANFDSettingChanged();
					}
				}
			}
		}

		#endregion
	}
}
