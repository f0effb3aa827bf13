/*
 * Connects the J1587 filter block to the host application: it creates a runtime hook from the
 * application, owns a FilterBlockComponent, and forwards application, option, database, activation
 * and measurement events to that component. The filters persist through ISerializable:
 * GetObjectData writes the application, the configuration and the model's dynamic filters, and the
 * protected constructor reads them back into SerializedFilters before the component's model loads
 * them. Dispose detaches every handler that InitializeEventHandlers attached, then disposes the
 * component and the hook. PostEditor subscribers are raised when the configuration commits pending
 * actions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using DevComponents.DotNetBar;
using DevExpress.XtraGrid; 
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using JaldaNex;
using JaldaNex.J1587;
using JaldaNex.Serialization;
using Vector.CommonUtilities;
using Vector.SymbolSelection;
using Vector.SymbolSelection.Controls;
using System.Runtime.Serialization;

namespace JaldaNex.J1587.FilterBlock
{
	[RequiredApplicationVersion(80)]
	[Versionable(1, 0, 0)]
	[Serializable]
	public class ApplicationProxy : IControlProvider, IDisposable, IRuntimeComponent, IMeasurementClient, IMeasurementSetupBoxClient, IFilterBlock, ISerializable
	{
		#region Private Fields

		private IApplication mApplication;

		private EventHandler mPostEditor;

		/// <summary>
		/// Created in both constructors after the hook, configuration and filter list exist,
		/// because it is built with this proxy.
		/// </summary>
		private FilterBlockComponent mComponent;
		
		private IJ1587FilterBlockHook mHook;

		private ComponentConfiguration mConfiguration;

		/// <summary>
		/// Filled only by the deserializing constructor; on save the filters come from the
		/// component's model, not from this list.
		/// </summary>
		private List<IConfiguredFilter> mSerializedFilters;

		#endregion

		#region Construction

		public ApplicationProxy(IApplication application)
		{
			// The hook is obtained from the application, so the application is set first.
			Application = application;
			Hook = ((IJ1587Application)Application).CreateJ1587FilterBlockHook(this);
			mConfiguration = new ComponentConfiguration();
			mSerializedFilters = new List<IConfiguredFilter>();

			mComponent = new FilterBlockComponent(this);

			InitializeEventHandlers();
		}

		/// <summary>
		/// Rebuilds the proxy from saved data; the hook and component are created fresh, and only
		/// the application, configuration and filters come from the stream.
		/// </summary>
		protected ApplicationProxy(SerializationInfo info, StreamingContext context)
		{
			Application = (IApplication)info.GetValue("Application", typeof(IApplication));
			mConfiguration = (ComponentConfiguration)info.GetValue("Configuration", typeof(ComponentConfiguration));
			mSerializedFilters = new List<IConfiguredFilter>();

			// Filters are stored under "Filter_0" up to "Filter_{n-1}", the count under "FiltersCount".
			int count = (int)info.GetValue("FiltersCount", typeof(int));
			// Null entries are skipped, so the list can end up shorter than the stored count.
			for (int i = 0; i < count; ++i)
			{
				IConfiguredFilter filter = (IConfiguredFilter)info.GetValue("Filter_" + i.ToString(), typeof(IConfiguredFilter));
				if (filter != null)
				{
					mSerializedFilters.Add(filter);
				}
			}

			// The hook is recreated rather than restored.
			Hook = ((IJ1587Application)Application).CreateJ1587FilterBlockHook(this);
			// A stored null configuration is replaced with a default one so later code always has
			// a configuration.
			if (mConfiguration == null)
			{
				mConfiguration = new ComponentConfiguration();
			}

			mComponent = new FilterBlockComponent(this);
			// Must run after the component exists and after mSerializedFilters is filled, since
			// the model loads the filters read above.
			mComponent.Model.LoadSerializedFilters();

			InitializeEventHandlers();
		}

		#endregion

		#region Properties

		public IApplication Application
		{
			get
			{
				return mApplication;
			}
			private set
			{
				mApplication = value;
			}
		}

		public event EventHandler PostEditor
		{
			add
			{
				// Lock-free subscribe: combine with the value read, and publish only if the field
				// still holds that value; if another thread changed it in between, CompareExchange
				// returns the newer delegate and the loop retries with it.
				EventHandler currentHandler = this.mPostEditor;
				EventHandler previousHandler;
				do
				{
					previousHandler = currentHandler;
					EventHandler combinedHandler = (EventHandler)Delegate.Combine(previousHandler, value);
					currentHandler = Interlocked.CompareExchange<EventHandler>(ref this.mPostEditor, combinedHandler, previousHandler);
				}
				while (currentHandler != previousHandler);
			}
			remove
			{
				EventHandler currentHandler = this.mPostEditor;
				EventHandler previousHandler;
				do
				{
					previousHandler = currentHandler;
					// Same retry loop as add, using Delegate.Remove; removing a handler that was
					// never added leaves the delegate unchanged.
					EventHandler reducedHandler = (EventHandler)Delegate.Remove(previousHandler, value);
					currentHandler = Interlocked.CompareExchange<EventHandler>(ref this.mPostEditor, reducedHandler, previousHandler);
				}
				while (currentHandler != previousHandler);
			}
		}

		public IJ1587FilterBlockHook Hook
		{
			get
			{
				return mHook;
			}
			private set
			{
				mHook = value;
			}
		}

		internal ComponentConfiguration ComponentConfiguration
		{
			get
			{
				return mConfiguration;
			}
		}

		internal List<IConfiguredFilter> SerializedFilters
		{
			get
			{
				return mSerializedFilters;
			}
		}

		#endregion

		#region IFilterBlock members

		ComponentConfiguration IFilterBlock.Configuration
		{
			get
			{
				return mConfiguration;
			}
		}
				
		#endregion

		#region Private Methods

		private void InitializeEventHandlers()
		{
			// Each subscription here has a matching removal in UninitializeEventHandlers; keep the
			// two lists in step when adding events.
			Application.Database.DatabaseChanged += new Database.DatabaseChangedEventHandler(Database_DatabaseChanged);
			Application.Configuration.ConfigurationOpened += new EventHandler(Configuration_ConfigurationOpened);
			Application.Options.OptionsChanged += new EventHandler(Options_OptionsChanged);
			Application.Configuration.CommitPendingActions += new EventHandler(Configuration_CommitPendingActions);
			Hook.ActivatedChanged += new EventHandler<IRuntimeHook.FunctionBlockActivatedChangedEventArgs>(Hook_ActivatedChanged);
		}

		private void UninitializeEventHandlers()
		{
			// Unsubscribing with new delegate instances works because delegates compare equal by
			// target and method.
			Application.Database.DatabaseChanged -= new Database.DatabaseChangedEventHandler(Database_DatabaseChanged);
			Application.Configuration.ConfigurationOpened -= new EventHandler(Configuration_ConfigurationOpened);
			Application.Options.OptionsChanged -= new EventHandler(Options_OptionsChanged);
			Application.Configuration.CommitPendingActions -= new EventHandler(Configuration_CommitPendingActions);
			Hook.ActivatedChanged -= new EventHandler<IRuntimeHook.FunctionBlockActivatedChangedEventArgs>(Hook_ActivatedChanged);
		}

		private void Database_DatabaseChanged()
		{
			mComponent.DatabaseChanged();
		}
		
		private void Configuration_CommitPendingActions(object sender, EventArgs e)
		{
			// Lets subscribers flush editor state when the configuration commits; nothing happens
			// when no one subscribed.
			if (mPostEditor != null)
			{
				mPostEditor.Invoke(this, EventArgs.Empty);
			}
		}

		private void Configuration_ConfigurationOpened(object sender, EventArgs e)
		{
			mComponent.ConfigurationOpened();
		}

		private void Options_OptionsChanged(object sender, EventArgs e)
		{
			mComponent.ConfigurationChanged();
		}

		private void Hook_ActivatedChanged(object sender, IRuntimeHook.FunctionBlockActivatedChangedEventArgs e)
		{
			// Activation from the runtime hook takes the same path as the Activate setter.
			mComponent.SetActiveComponent(e.Activated);
		}

		#endregion

		#region Public Methods
		public string GetNetworkName(int appChannel)
		{
			// The int channel is cast to uint and paired with the J1587 bus type to look up the
			// network name.
			ApplicationChannel appChannel2 = new ApplicationChannel((uint)appChannel, BusType.J1587);
			return mApplication.Configuration.GetNetworkName(appChannel2);
		}
		#endregion

		#region IControlProvider Members

		public System.Windows.Forms.Control Control
		{
			get { return mComponent.Control; }
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Handlers are removed first so no application event reaches the component after it is
			// disposed.
			UninitializeEventHandlers();

			mComponent.Dispose();
			Hook.Dispose();
		}

		#endregion

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Application", mApplication);
			info.AddValue("Configuration", mConfiguration);

			// Save the number of current filters
			info.AddValue("FiltersCount", mComponent.Model.GetDynamicFiltersCount());

			int filterIndex = 0;
			// Add all filters available in model List<IConfiguredFilter>
			foreach (IConfiguredFilter filter in mComponent.Model.GetDynamicFilters())
			{
				info.AddValue("Filter_" + filterIndex.ToString(), filter);
				filterIndex++;	
			}
		}

		#endregion

		#region IRuntimeComponent Members

		public IRuntimeHook RuntimeHook
		{
			get { return Hook; }
		}

		/// <summary>
		/// Write-only; setting it forwards to the component just as a hook activation change does.
		/// </summary>
		public bool Activate
		{
			set
			{
				mComponent.SetActiveComponent(value);
			}
		}

		#endregion

		#region IMeasurementClient Members

		public void InitMeasurement()
		{
			mComponent.MeasurementInit();
		}

		[ThreadSafe]
		public void StartMeasurement()
		{
			mComponent.MeasurementStart();
		}

		[ThreadSafe]
		public void StopMeasurement()
		{
			mComponent.MeasurementStop();
		}

		public void EndMeasurement()
		{
			mComponent.MeasurementEnd();
		}

		public bool HelpRequested()
		{
			return mComponent.ShowHelpPage();
		}

		/// <summary>
		/// Always true, so activation can change during a running measurement.
		/// </summary>
		public bool IsActivateAllowedWhileRunning
		{
			get { return true; }
		}

		public string ShortName
		{
			get { return "1587"; }
		}

		#endregion

	}

}
