using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Controls;
using JaldaNex.CAN;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using System.Linq;
using JaldaNex.StateMonitor.Resources;
using Vector.COMdbLib;

namespace JaldaNex.StateMonitor.Signals
{
	#region Implementation class

	/// <summary>
	/// Object to monitor a network
	/// </summary>
	[Versionable(1, 0, 0)]
	[Serializable]
	internal class CanNetwork : CanFrameBase
	{
		#region Fields

		/// <summary>
		/// Bus interface
		/// </summary>
		private IConfiguredEventType mCANEventType;

		/// <summary>
		/// value description object
		/// </summary>
		protected CANNetworkFrameDescription mValTable;
		#endregion

		#region Properties

		/// <summary>
		/// value description object
		/// </summary>
		public override IValueDescription ValueDescription
		{
			get
			{
				return mValTable;
			}
		}

		/// <summary>
		/// value display mode
		/// </summary>
		public override ValueDisplayModePresenter DisplayMode
		{
			get
			{
				return mValueDisplayMode;
			}
		}

		/// <summary>
		/// reduction support
		/// </summary>
		public override bool SupportsSamplingReduction
		{
			get
			{
				return false;
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// tooltiptext, the displayname with the channel
		/// </summary>
		public override string ToolTipText
		{
			get
			{
				return mDisplayName + " (Channel: " + mCANEventType.ChannelNumber.ToString() + ")";
			}
		}

		#endregion

		#region Creation and Setup

		/// <summary>
		/// Factory method for an output object
		/// </summary>
		internal static IMonitoredSignal Create(IConfiguredEventType confMsg, IStateMonitor sm)
		{
			CanNetwork newVar = new CanNetwork(confMsg);
			// SetDefaults subscribes to network setup changes, so the returned object stays
			// subscribed until it is disposed.
			newVar.SetDefaults(sm);
			return newVar;
		}

		/// <summary>
		/// setup of interface
		/// </summary>
		public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
		{
			base.InitializeAfterDeserialization(sm, factory, layoutManager);

			//QualifierInterface is defined in the base class
			mCANEventType = (IConfiguredEventType)mQualifier;
			mImage = Images.networkDefault;
			mActive = true;

			//value table
			mValTable = new CANNetworkFrameDescription(this);

			StateMonitor stateMonitor = sm as StateMonitor;
			mSimpleTrigger.InitAfterReload(this, stateMonitor.Component.TriggerManager);
			// This dereferences mStateMonitor, not sm, and the handler reads mCANEventType. Both
			// must be set before this subscription and the initial call.
			mStateMonitor.NetworkSetupChanged += StateMonitor_NetworkSetupChanged;
			StateMonitor_NetworkSetupChanged(null,EventArgs.Empty); //call once for Displayname retrieval
		}

		/// <summary>
		/// default constructor
		/// </summary>
		internal CanNetwork(IConfiguredEventType confMsg)
			: base(confMsg)
		{
			mImage = Images.networkDefault;
			// mStateMonitor is not known yet, so event subscription waits for SetDefaults or
			// InitializeAfterDeserialization.
			mDrawMissingUpdate = false;
			mCANEventType = confMsg;
			mValueDisplayMode = new ValueDisplayModePresenter();
			mValTable = new CANNetworkFrameDescription(this);
		}

		/// <summary>
		/// setup initial defaults
		/// </summary>
		protected void SetDefaults(IStateMonitor sm)
		{
			// Must be assigned before the subscription and initial call below, which dereference
			// it.
			mStateMonitor = sm;
			mRendererType = DrawType.FrameState;
			mActive = true;
			// The display name comes from the configuration's network name, so it follows network
			// setup changes rather than database changes.
			mStateMonitor.NetworkSetupChanged += StateMonitor_NetworkSetupChanged;
			// The handler ignores sender and arguments, so null and EventArgs.Empty are enough for
			// the initial call.
			StateMonitor_NetworkSetupChanged(null, EventArgs.Empty); //call once for Displayname retrieval
		}

		/// <summary>
		/// reacts on change
		/// </summary>
		private void StateMonitor_NetworkSetupChanged(object sender, EventArgs e)
		{
			RetrieveDisplayName();
		}


		#endregion

		#region serialization

		/// <summary>
		/// deserialization constructor
		/// </summary>
		protected CanNetwork(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// serialization method
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			//call base method
			base.GetObjectData(info, context);
		}

		#endregion
		#region Dispose pattern

		/// <summary>
		/// Keeps track whether Dispose() was called already
		/// </summary>
		private bool _disposed;

		/// <summary>
		/// Called from inside Dispose(disposing:=True) and the FINALIZER.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				// Unsubscribing and disposing the event type happen at most once, and only on an
				// explicit dispose. The null check also skips them if it was never set.
				if (disposing && mCANEventType != null)
				{
					//you must deregister from events otherwise the destructor of stateMonitor won't be called automatically and you get a memory leak
					mStateMonitor.NetworkSetupChanged -= StateMonitor_NetworkSetupChanged;
					mCANEventType.Dispose();
					mCANEventType = null;
				}
				//set a flag when the object already has been disposed, this avoids multiple disposings of the same object
				_disposed = true;
			}
			// The base class is called on every call, including repeated ones.
			base.Dispose(disposing);
		}
		#endregion

		#region Private

		/// <summary>
		/// Retrieves the display name of the network
		/// </summary>
		private void RetrieveDisplayName()
		{
			//Get network name from Legacy configuration
			var networkName =
				mStateMonitor.Application.Configuration.GetNetworkName(
					new JaldaNex.ApplicationChannel(mCANEventType.ChannelNumber, BusType.BusType_CAN));

			// A null, empty or whitespace network name falls back to the channel. For example,
			// channel 2 gives "CAN 2", and a configured name "Body" gives "Body (CAN)".
			if (string.IsNullOrWhiteSpace(networkName))
			{
				mDisplayName = "CAN " + mCANEventType.ChannelNumber.ToString();
			}
			else
			{
				mDisplayName = networkName + " (CAN)";
			}
		}

		/// <summary>
		/// Resolves a message by its ID
		/// </summary>
		internal string ResolveMessageName(uint id)
		{
			// Every CAN network the DBManager lists for this channel is searched. The channel
			// number is narrowed to ushort for the lookup.
			var matchingMessages = from item in mStateMonitor.DBManager.GetAllCANNetworksForChannel((ushort) mCANEventType.ChannelNumber)
			                       where item.CANFrames.GetCANFrameByID(id) != null
			                       select item.CANFrames.GetCANFrameByID(id);

			// The first network in enumeration order that defines the id wins. Unlike the range
			// entry, an unknown id yields an empty string, not a hex identifier.
			var foundMsg = matchingMessages.FirstOrDefault();
			if (foundMsg != null)
			{
				return foundMsg.Name;
			}
			else
				return string.Empty;
		}

		#endregion
	}
	#endregion
}
