using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;

using JaldaNex;
using JaldaNex.DatabaseUtils;
using JaldaNex.Serialization;
using JaldaNex.LIN;
using ZenraRo.Simulation;

namespace ZenraRo.LIN.StressIG
{
	[Serializable]
	[Versionable( (ushort)1, (ushort)0, (ushort)0 )]
	[RequiredApplicationVersion( (short)71 )]
    public class StressIG : IControlProvider, ISimulationComponent, ISerializable
	{
		private JaldaNex.IApplication mApp = null;
		private DBLibManager mDBLibMan = null;
		private StressIGForm mForm = null;
		private StressIGData mData = null;
		private Icon mTestSetupBlockIcon = null;
		private bool mIsActive = true;
		private bool mIsInitializationCompleted = false;
		private List<IBus> mBusesList = new List<IBus>();

		/// <summary>
		/// Constructor of the component.
		/// </summary>
		public StressIG( JaldaNex.IApplication app )
		{
			try
			{
				// store the application object locally
				mApp = app;

				// create the database wrapper
				mDBLibMan = new DBLibManager( mApp.Database );

				// create the model
				mData = new StressIGData( mApp, mDBLibMan, mIsActive );

				// register to the model modified event
				mData.DataModified += new EventHandler( OnModifed );

				// Initialization code like resource loading
				InitializeComponents();
			}
			catch ( Exception e )
			{
				MessageBox.Show( "Exception: " + e.ToString() );
			}
		}

		/// <summary>
		/// This constructor is invoked by the serialization routine
		/// </summary>
		public StressIG( SerializationInfo info, StreamingContext context )
		{
			try
			{
				// get current serialization version by comparing the
				// required version with the stored version
				SerializationVersion oSerVersion = (SerializationVersion)info.GetValue( "SerializationVersion", typeof( SerializationVersion ) );
				// Only a stored version of 1.0.0 or newer is read; for an older one mApp and mData
				// stay null and InitializeComponents below will throw, which the catch turns into
				// a message box.
				if ( oSerVersion.IsGreaterOrEqualTo( (ushort)1, (ushort)0, (ushort)0 ) )
				{
					// restore the application object
					mApp = (IApplication)info.GetValue( "mApp", typeof( JaldaNex.IApplication ) );

					// init DBLaubManager
					mDBLibMan = new DBLibManager( mApp.Database );

					// restore model object and register to its modified event
					mData = (StressIGData)info.GetValue( "mData", typeof( StressIGData ) );
					// The restored model gets the current active flag, which starts as true for
					// every new instance, and must be rebound to the live application and database
					// wrapper because those are not part of its saved state.
					mData.ModuleActive = mIsActive;
					mData.SetApplicationObject( mApp, mDBLibMan );
					mData.DataModified += new EventHandler( OnModifed );
				}

				// Initialization code like loading RessourcesOutCfgChgSh
				InitializeComponents();
			}
			catch ( Exception e )
			{
				MessageBox.Show( "Exception: " + e.ToString() );
			}
		}

		/// <summary>
		/// the serializer of the component.
		/// It is called whenever the programm is saved and stores all reqired data
		/// </summary>
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The keys "mApp" and "mData" must match the names read in the deserialization
			// constructor, or a saved configuration can no longer be restored.
			info.AddValue( "mApp", mApp );
			info.AddValue( "mData", mData );
		}

		/// <summary>
		/// Retrieve all component's resources and intialize the model data
		/// </summary>
		private void InitializeComponents()
		{
			// load resources
			mTestSetupBlockIcon = ResourcesIG.IconWindow;

			// init model data
			Initialize();
		}

		// creates the graphical user interface 
		private void InitializeGUI()
		{
			// create form
			mForm = new StressIGForm( mData );

			// set window title
			mForm.SetWindowText( Strings.STR_WINDOW_TITLE );

			// notify the gui about the end of the initialization phase
			// needed for data displaying
			mForm.OnInitializationDone();

			// Sends an initial options event so the new form reads the current global options at
			// once instead of waiting for the next change.
			ProcessCANwinEvent( CANwinEvent.GlobalOptionsChange );

		}

		// register our event handler
		private void InitializeEventHandlers()
		{
			// register global options event handler
			mApp.Options.OptionsChanged += new EventHandler( OnGlobalOptionsChanged );

			// register configuration change event handler (signals, Value and range tables)
			mApp.Configuration.ChannelConfigurationChanged += new EventHandler( OnChannelConfigurationChanged );

			// register to specific simulation setup change event (buses)
			IApplication oApp = mApp as IApplication;
			if ( oApp != null )
			{
				oApp.SimulationSetup.SimulationSetupChanged += new SimulationSetupChangedHandler( OnSimulationSetupChanged );
				RegisterToSpecificSimSetupChanges();
			}

			// register database change event handler
			mApp.Database.DatabaseChanged += new JaldaNex.Database.DatabaseChangedEventHandler( OnCANalyzer_DatabaseChanged );

			// register hw change event handler
			ILINApplication oLINAppli = mApp as ILINApplication;
			if ( oLINAppli != null ) oLINAppli.LINHardwareCfgChanged += new EventHandler( OnLinHardwareCfgChanged );
		}

		// initialize the component
		private void Initialize()
		{
			// Guards against registering the event handlers twice, which would make every
			// notification update the channel data more than once.
			if ( !mIsInitializationCompleted )
			{
				// init the components Event's
				InitializeEventHandlers();

				// update channel data
				mData.AppData.UpdateChannelsData();

				// update active paths, signals, frames with channel numbers and DB handles
				mData.ResolveSymbolically();

				// tell the components that we have completed our initialization
				mIsInitializationCompleted = true;
			}
		}

		// register specific simsetup event (buses)
		private void RegisterToSpecificSimSetupChanges()
		{
			IApplication oApp = mApp as IApplication;
			if ( oApp != null )
			{
				// The bus list is kept so the same bus objects can be unsubscribed later; buses
				// added afterwards are picked up only when the simulation setup change
				// re-registers.
				mBusesList = oApp.SimulationSetup.GetAllBuses();
				foreach ( IBus bus in mBusesList )
				{
					// Only LIN buses are subscribed, and the unregister loop applies the same
					// filter so that both lists of handlers match.
					if ( bus.BusType == BusType.BusType_LIN )
					{
						bus.ChannelAttachmentChanged += new EventHandler( OnLinBus_ChannelAttachmentChanged );
						bus.NameChanged += new EventHandler( OnLinBus_NameChanged );
					}
				}
			}
		}

		// unregister specific simsetup event (buses)
		private void UnregisterToSpecificSimSetupChanges()
		{
			IApplication oApp = mApp as IApplication;
			if ( oApp != null && mBusesList != null )
			{
				foreach ( IBus bus in mBusesList )
				{
					if ( bus.BusType == BusType.BusType_LIN )
					{
						// Removing a freshly created delegate works because delegate equality
						// compares the target and method, not the instance.
						bus.ChannelAttachmentChanged -= new EventHandler( OnLinBus_ChannelAttachmentChanged );
						bus.NameChanged -= new EventHandler( OnLinBus_NameChanged );
					}
				}
				// Clearing the list keeps a repeated unregister, such as one from Dispose after a
				// setup change, from removing handlers twice.
				mBusesList.Clear();
			}
		}

		/// <summary>
		/// Destructor. Called by CANoe when shutting down
		/// </summary>
		public void Dispose()
		{
			// Every handler added in InitializeEventHandlers is removed here so the host
			// application holds no reference to this component after shutdown.
			if ( mApp != null )
			{
				// unregister global options event handler
				mApp.Options.OptionsChanged -= new EventHandler( OnGlobalOptionsChanged );

				// unregister configuration change event handler (signals, Value and range tables)
				mApp.Configuration.ChannelConfigurationChanged -= new EventHandler( OnChannelConfigurationChanged );

				// unregister specific simulation setup change event (buses)
				IApplication oApp = mApp as IApplication;
				if ( oApp != null )
				{
					oApp.SimulationSetup.SimulationSetupChanged -= new SimulationSetupChangedHandler( OnSimulationSetupChanged );
					UnregisterToSpecificSimSetupChanges();
				}

				// unregister database change event handler
				mApp.Database.DatabaseChanged -= new JaldaNex.Database.DatabaseChangedEventHandler( OnCANalyzer_DatabaseChanged );			

				// unregister hw change event handler
				ILINApplication oLINAppli = mApp as ILINApplication;
				if ( oLINAppli != null ) oLINAppli.LINHardwareCfgChanged -= new EventHandler( OnLinHardwareCfgChanged );				
			}

			if ( mForm != null ) mForm.Dispose();

			// dispose DBLibManager
			if ( mDBLibMan != null ) mDBLibMan.Dispose();
		}

		// Return the control for the configuration dialog (non modal windows that can
		// be arranged on a tabbed window as OutputWindow and ImageWindow
		public Control Control
		{
			get
			{
				// create form when it is not done yet
				if ( mForm == null )
				{
					// The form is created lazily on first request, so mForm may be null at any
					// time before that and every GUI update checks it.
					InitializeGUI();
				}

				// return form
				return mForm;
			}
		}

		// return the application object
		public JaldaNex.IApplication Application
		{
			get
			{
				return mApp;
			}
		}

		// activate or deactivate the module
		public bool Activate
		{
			set
			{
				mIsActive = value;
				// The model keeps its own copy of the flag and has to be told each time it
				// changes.
				mData.ModuleActive = mIsActive;
			}
		}

		// return the icon used in the testsetup
		public Icon SimulationBlockIcon
		{
			get
			{
				return mTestSetupBlockIcon;
			}
		}

		// Implementation of IConfigurationClient
		public event EventHandler Modified;

		/// <summary>
		/// The explicit interface event forwards to the public Modified event, so subscribers added
		/// through either one are raised by OnModifed.
		/// </summary>
		event EventHandler IConfigurationClient.Modified
		{
			add
			{
				Modified += value;
			}
			remove
			{
				Modified -= value;
			}
		}

		/// <summary>
		/// Called whenever a modification of the test setup component
		/// and all its child has been applied.
		/// This method fires the Modified event
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">details of the event</param>
		protected virtual void OnModifed( object sender, EventArgs e )
		{
			if ( Modified != null ) Modified( this, e );
		}

		// IMeasurementClient

		/// <summary>
		/// Is called right before measurement start
		/// </summary>
		public void InitMeasurement()
		{
		}

		/// <summary>
		/// Is called right after measurement start.
		/// </summary>
		public void StartMeasurement()
		{
			try
			{
				mData.AppData.IsMeasurementRunning = true;

				// update GUI if GUI exist
				if ( mForm != null ) mForm.OnMeasurementStart();
			}
			catch ( Exception e )
			{
				MessageBox.Show( "Exception: " + e.ToString() );
			}
		}

		/// <summary>
		/// Called when measurement is going to halt
		/// </summary>
		public void StopMeasurement()
		{
			try
			{
				// Stops only once: a repeated stop while no measurement runs does not notify the
				// form again.
				if ( mData.AppData.IsMeasurementRunning )
				{
					mData.AppData.IsMeasurementRunning = false;

					// update GUI if GUI exist
					if ( mForm != null ) mForm.OnMeasurementStop();
				}
			}
			catch ( Exception e )
			{
				MessageBox.Show( "Exception: " + e.ToString() );
			}
		}

		/// <summary>
		/// Called when measurement is stopped
		/// </summary>
		public void EndMeasurement()
		{
			// Resets the flag without informing the form, so it must be valid even if
			// StopMeasurement was never called.
			mData.AppData.IsMeasurementRunning = false;			
		}

		// Help call invoked
		public bool HelpRequested()
		{
			mData.AppData.ShowHelp( OnlineHelpPage.Main );
			return true;
		}

		#region Event handlers

		void OnChannelConfigurationChanged( object sender, EventArgs e )
		{
			ProcessCANwinEvent( CANwinEvent.ChannelConfigurationChanged );
		}		

		void OnSimulationSetupChanged()
		{
			// Buses may have been added or removed, so all old subscriptions are dropped before
			// the current bus list is subscribed again.
			UnregisterToSpecificSimSetupChanges();
			RegisterToSpecificSimSetupChanges();
		}

		void ProcessCANwinEvent( CANwinEvent eventType )
		{
			// update everything
			if ( eventType == CANwinEvent.ChannelConfigurationChanged )
			{
				// Only the configuration change refreshes channel data here; the other handlers
				// refresh before calling this method.
				mData.AppData.UpdateChannelsData();
			}

			// forward the event to the GUI
			if ( mForm != null )
			{
				mForm.OnCANwinEvent( eventType );
			}
		}

		// CANalyzer database has been changed
		void OnCANalyzer_DatabaseChanged()
		{
			mData.AppData.UpdateChannelsData();
			ProcessCANwinEvent( CANwinEvent.DbChange );
		}

		// Lin hardware configuration has changed
		void OnLinHardwareCfgChanged( object sender, EventArgs e )
		{
			mData.AppData.UpdateChannelsData();
			ProcessCANwinEvent( CANwinEvent.LinHWChange );
		}

		// Options OK has been clicked or some options has been set by COM interface
		void OnGlobalOptionsChanged( object sender, EventArgs e )
		{
			mData.AppData.UpdateChannelsData();
			ProcessCANwinEvent( CANwinEvent.GlobalOptionsChange );
		}
		
		// Lin bus channel attachment has been modified
		void OnLinBus_ChannelAttachmentChanged( object sender, EventArgs e )
		{
			mData.AppData.UpdateChannelsData();
			ProcessCANwinEvent( CANwinEvent.ChannelAttachmentChanged );
		}

		// Lin bus name has been changed
		void OnLinBus_NameChanged( object sender, EventArgs e )
		{
			mData.AppData.UpdateChannelsData();
			ProcessCANwinEvent( CANwinEvent.NetworkNameChanged );
		}

		#endregion Event handlers

        #region Predefined static members

        /// <summary>
        /// A fixed en-US culture with user overrides off, so numbers are formatted with the same
        /// separators whatever the Windows locale is.
        /// </summary>
        public static System.Globalization.NumberFormatInfo kNumFormatEn_Us = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

        internal static Color kBckColorEdiatble = System.Drawing.SystemColors.Window;
        internal static Color kBckColorReadOnly = System.Drawing.SystemColors.Control;
        internal static Color kBckColorStressed = Color.Moccasin;
		internal static Color kBckSelColorStressed = Color.DarkOrange;
        internal static Color kFckColorDiagViolation = Color.OrangeRed;

        #endregion Predefined static members

        /// <summary>
        /// Raising Modified tells the host that the configuration has unsaved changes.
        /// </summary>
        public void SetDirtyFlag()
        {
            this.OnModifed(this, new EventArgs());
        }
	}
}
