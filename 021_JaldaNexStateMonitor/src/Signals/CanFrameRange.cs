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
	/// Object to monitor a range of CAN IDs
	/// </summary>
	[Versionable(1, 0, 0)]
	[Serializable]
	internal class CanFrameRange : CanFrameBase
	{
		#region Fields

		/// <summary>
		/// Bus interface
		/// </summary>
		private IConfiguredCANIDRange mCANIDRange;

		/// <summary>
		/// value description object
		/// </summary>
		protected CANFrameRangeDescription mValTable;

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
				return mDisplayName + " (Channel " + mCANIDRange.ChannelNumber + ")";
			}
		}

		#endregion

		#region Creation and Setup

		/// <summary>
		/// Factory method for an output object
		/// </summary>
		internal static IMonitoredSignal Create(IConfiguredCANIDRange confMsg, IStateMonitor sm)
		{
			CanFrameRange newVar = new CanFrameRange(confMsg);
			// SetDefaults subscribes to database changes, so the returned object stays subscribed
			// until it is disposed.
			newVar.SetDefaults(sm);
			return newVar;
		}

		/// <summary>
		/// setup of interface
		/// </summary>
		public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
		{
			base.InitializeAfterDeserialization(sm, factory, layoutManager);

			//the interface was never serialized, we have to create this here
			mImage = Images.messageCAN;
			//QualifierInterface is defined in the base class
			mCANIDRange = (IConfiguredCANIDRange)mQualifier;
			mActive = true;

			//value table
			mValTable = new CANFrameRangeDescription(this);

			StateMonitor stateMonitor = sm as StateMonitor;
			mSimpleTrigger.InitAfterReload(this, stateMonitor.Component.TriggerManager);
			// This dereferences mStateMonitor, not sm, and the handler reads mCANIDRange. Both
			// must be set before this subscription and the initial call.
			mStateMonitor.Application.Database.DatabaseChanged += Database_DatabaseChanged;
			// Run the handler once so the display name exists before any database change is
			// raised.
			Database_DatabaseChanged(); //initialization call
		}

		/// <summary>
		/// default constructor
		/// </summary>
		internal CanFrameRange(IConfiguredCANIDRange confMsg)
			: base(confMsg)
		{
			mImage = Images.messageCAN;
			// mStateMonitor is not known yet, so event subscription waits for SetDefaults or
			// InitializeAfterDeserialization.
			mDrawMissingUpdate = false;
			mCANIDRange = confMsg;
			mValueDisplayMode = new ValueDisplayModePresenter();
			mValTable = new CANFrameRangeDescription(this);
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
			//database changed registration
			mStateMonitor.Application.Database.DatabaseChanged += Database_DatabaseChanged;
			Database_DatabaseChanged(); //initialization call
		}


		/// <summary>
		/// Reacts on database change
		/// </summary>
		void Database_DatabaseChanged()
		{
			// The name is rebuilt before the legend updates so the legend sees the new value. The
			// legend presenter may be null.
			RetrieveInfos();
			//in case of db changes update IComparable objects
			if (mLegendPresenter != null)
				mLegendPresenter.Update();
		}


		#endregion

		#region serialization

		/// <summary>
		/// deserialization constructor
		/// </summary>
		protected CanFrameRange(SerializationInfo info, StreamingContext context)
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
				// Unsubscribing and disposing the range happen at most once, and only on an
				// explicit dispose. The null check also skips them if the range was never set.
				if (disposing && mCANIDRange != null)
				{
					//you must deregister from events otherwise the destructor of stateMonitor won't be called automatically and you get a memory leak 
					mStateMonitor.Application.Database.DatabaseChanged -= Database_DatabaseChanged;
					mCANIDRange.Dispose();
					mCANIDRange = null;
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
		/// Builds the display name from the ID range
		/// </summary>
		private void RetrieveInfos()
		{
			// The name depends only on the two range bounds, not on database content. Frame names
			// inside the range appear only through ResolveMessageName.
			mDisplayName = "Range " + CANFrameDescriptionBase.GetHexIdentifier(mCANIDRange.ID1) + ".. " + CANFrameDescriptionBase.GetHexIdentifier(mCANIDRange.ID2);
		}

		/// <summary>
		/// Resolves a message by its ID
		/// </summary>
		internal string ResolveMessageName(uint id)
		{
			// Every CAN network the DBManager lists for this channel is searched. The channel
			// number is narrowed to ushort for the lookup.
			var matchingMessages = from item in mStateMonitor.DBManager.GetAllCANNetworksForChannel((ushort)mCANIDRange.ChannelNumber)
								   where item.CANFrames.GetCANFrameByID(id) != null
								   select item.CANFrames.GetCANFrameByID(id);

			// When several networks define the same id, the first one in enumeration order wins.
			// With no match, the hex identifier is returned, so a frame always gets a non-empty
			// label.
			var foundMsg = matchingMessages.FirstOrDefault();
			if (foundMsg != null)
			{
				return foundMsg.Name;
			}
			else
				return CANFrameDescriptionBase.GetHexIdentifier(id);
		}

		#endregion
	}
	#endregion
}
