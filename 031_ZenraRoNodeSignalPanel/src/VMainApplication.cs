/*
 * Acts as the panel's main object: it keeps the settings that belong to the saved configuration
 * (channel, database name, transmitting ECU name, bus context, bus type and node selection),
 * pushes them into a VModel on each Update when something changed, and then triggers the model's
 * data load. GetObjectData writes those values together with the host application and the
 * VMainView, and the protected constructor reads them back, reading the bus type only for patch
 * version 1. Both constructors finish with Initialize, which subscribes to host events and fans
 * this class's events out to the view, its three sub-views and the model; Dispose removes the same
 * subscriptions. After every load the bus is looked up again so a bus rename refreshes the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using JaldaNex;
using JaldaNex.Serialization;
using JaldaNex.Database;
using ZenraRo.Simulation;
using System.Windows.Forms;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// Serialized through GetObjectData and the protected constructor; the stored
    /// SerializationVersion decides whether a BusType entry is read back.
    /// </summary>
    [Serializable]
    [RequiredApplicationVersion(75)]
    [Versionable(1, 0, 1)]
    public class VMainApplication :  
        INodeSignalPanel, 
        IControlProvider,
        ISerializable
    {
        /// <summary>
        /// delegates definition
        /// </summary>
        public delegate void OnNodeSignalPanelHelperChangedHandler(INodeSignalPanelHelper nodeSignalPanelHelper);
        public delegate void OnActiveChangedHandler(bool active);
        public delegate void OnMeasurementStartedHandler();
        public delegate void OnMeasurementStoppedHandler();

        /// <summary>
        /// delegates implementation
        /// </summary>
        public event OnNodeSignalPanelHelperChangedHandler OnNodeSignalPanelHelperChanged;
        public event OnActiveChangedHandler OnActiveChanged;
        /// <summary>
        /// Initialize attaches no handler to this event, unlike the other three, so
        /// StartMeasurement reaches only handlers added elsewhere.
        /// </summary>
        public event OnMeasurementStartedHandler OnMeasurementStarted;
        public event OnMeasurementStoppedHandler OnMeasurementStopped;

        /// <summary>
        /// Makes Dispose return early on a second call.
        /// </summary>
        private bool mDisposed = false;

        /// <summary>
        /// Static, so every instance shares one host reference; each constructor overwrites it, and
        /// the static Application property and HelpRequested read it.
        /// </summary>
        private static IApplication mApplication;
        private VMainView mMainView;

        //This information should be stored
        private Int32 mAppChannel;
        /// <summary>
        /// These values and BusContext are written by GetObjectData; the setters compare the old
        /// and new value to raise mDataChanged.
        /// </summary>
        private String mDatabaseName;
        private String mTxECUName;
        /// <summary>
        /// Not serialized; Update copies it into the model as RxECUInitialSelection.
        /// </summary>
        private List<string> mRxECUInitialList;
        /// <summary>
        /// Stays true once set, until Update copies the settings into the model and clears it.
        /// </summary>
        private Boolean mDataChanged;
        /// <summary>
        /// Raised by the RxECUInitialList setter when the new list holds a different set of names;
        /// also cleared by Update.
        /// </summary>
        private Boolean mRxECUInitListChanged;

        // The not stored information
        private VModel mModel;
        private INodeSignalPanelHelper mNodeSignalPanelHelper;
        private IBus mBus;
        private bool mActivated = true;
        private bool mBusContext;
        private BusType mBusType;
        /// <summary>
        /// Filled only by the deserialization constructor when BusContext was saved as true, and
        /// holds only the names that were saved as active; otherwise it stays null.
        /// </summary>
        private List<string> mPersistentNodeSelectionList;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="app"></param>
        public VMainApplication(JaldaNex.IApplication app)
        {
            // default settings
            mDataChanged = false;
            mRxECUInitListChanged = false;
            mNodeSignalPanelHelper = null;
            mBus = null;
            mActivated = true;
            mAppChannel = -1;
            mDatabaseName = String.Empty;
            mTxECUName = String.Empty;
            // BusContext and BusType go through their properties, whose setters only store the
            // value and do not touch mDataChanged.
            this.BusContext = false;
            this.BusType = BusType.Invalid;
            mRxECUInitialList = new List<string>();

            // components
            mApplication = (IApplication)app;
            // The model gets the host database and a back reference to this object, and the view
            // is built on that model.
            mModel = new VModel(app.Database, this);
            mMainView = new VMainView(mModel);
            // Must run after the model and view exist, because it subscribes their handlers.
            this.Initialize();
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">serialization info of the object</param>
        /// <param name="context">serialization context of the object</param>
        protected VMainApplication(SerializationInfo info, StreamingContext context)
        {
            // Read first because its patch number decides below whether a BusType entry exists in
            // the stream.
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            // Set true so the first Update copies the restored values into the model and loads
            // data even if no setter is called.
            mDataChanged = true;
            mRxECUInitListChanged = false;
            mNodeSignalPanelHelper = null;
            mBus = null;
            mActivated = true;
            mRxECUInitialList = new List<string>();

            mAppChannel = (Int32) info.GetValue("AppChannel", typeof(System.Int32));
            mDatabaseName = (String) info.GetValue("DatabaseName", typeof(System.String));
            mTxECUName = (String) info.GetValue("TxECUName", typeof(System.String));
            this.BusContext = (Boolean) info.GetValue("BusContext", typeof(System.Boolean));
            // > V1.0.1

            if (version.Patch == 1)
            {
                // Stored as an int, cast to the persistent enum and mapped back, mirroring the int
                // written in GetObjectData.
                VBusTypeMapper.PersistentBusType persistentBusType = (VBusTypeMapper.PersistentBusType)info.GetValue("BusType", typeof(int));
                this.BusType = VBusTypeMapper.Convert(persistentBusType);
            }
            else
            {
                // Streams of other patch versions hold no BusType entry, so the type falls back to
                // Invalid.
                this.BusType = BusType.Invalid;
            }

            // Node selection entries exist only if BusContext was true when saving.
            if (this.BusContext)
            {
                mPersistentNodeSelectionList = new List<string>();
                // With a count of 2 the keys read are NodeSelectionName0, NodeSelectionActive0,
                // NodeSelectionName1 and NodeSelectionActive1; names saved as inactive are
                // dropped.
                int count = (Int32)info.GetValue("NodeSelectionCount", typeof(System.Int32));
                for (int i = 0; i < count; i++)
                {
                    String name = (String)info.GetValue("NodeSelectionName" + i, typeof(System.String));
                    Boolean activated = (Boolean)info.GetValue("NodeSelectionActive" + i, typeof(System.Boolean));
                    if (activated)
                    {
                        mPersistentNodeSelectionList.Add(name);
                    }
                }
            }

            // Restoring the host reference also overwrites the static field shared by all
            // instances.
            mApplication = (IApplication)info.GetValue("Application", typeof(IApplication));
            mModel = new VModel(mApplication.Database, this);
            // The view comes from the stream but the model is newly built, so the view's Model is
            // reassigned before Initialize subscribes its handlers.
            mMainView = (VMainView)info.GetValue("MainView", typeof(VMainView));
            mMainView.Model = mModel;
            this.Initialize();
        }

        /// <summary>
        /// Serialization of this object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("AppChannel", mAppChannel);
            info.AddValue("DatabaseName", mDatabaseName);
            info.AddValue("TxECUName", mTxECUName);
            info.AddValue("BusContext", this.BusContext);

            // >= V1.0.1
            info.AddValue("BusType", (int)VBusTypeMapper.Convert(this.BusType));

            // BusType is always written, so saved data carries that entry regardless of
            // BusContext.
            if (this.BusContext)
            {
                // Saves the model's current node list with each node's active flag, using the key
                // names the deserialization constructor reads.
                info.AddValue("NodeSelectionCount", mModel.NodeSelectionList.Count);
                for (int i = 0; i < mModel.NodeSelectionList.Count; i++)
                {
                    info.AddValue("NodeSelectionName" + i, mModel.NodeSelectionList[i].Name);
                    info.AddValue("NodeSelectionActive" + i, mModel.NodeSelectionList[i].Activated);
                }
            }

            // The application and the view are stored as objects; the model is not stored and gets
            // rebuilt on load.
            info.AddValue("Application", mApplication);
            info.AddValue("MainView", mMainView);
        }

        /// <summary>
        /// IDispose interface implementation
        /// </summary>
        public void Dispose()
        {
            if (mDisposed) { return;  }

            // Removes the host subscriptions made in Initialize; each object is null-checked
            // because Dispose can run on a partly built instance.
            if (mApplication != null)
            {
                mApplication.Database.DatabaseChanged -= OnDatabaseChanged;
                if (mModel != null)
                {
                    mApplication.Options.OptionsChanged -= mModel.OnOptionsChanged;
                }
                mApplication.Configuration.ConfigurationOpened -= OnConfigurationOpened;
                mApplication.SimulationSetup.SimulationSetupCleanup -= this.SimulationSetup_SimulationSetupCleanup;
            }

            // The view and sub-view handlers are removed before the view is disposed, so the
            // events no longer reach disposed views.
            if (mMainView != null)
            {
                if (mMainView.MessageView != null)
                {
                    OnNodeSignalPanelHelperChanged -= mMainView.MessageView.OnNodeSignalPanelHelperChanged;
                }

                if (mMainView.SignalView != null)
                {
                    OnNodeSignalPanelHelperChanged -= mMainView.SignalView.OnNodeSignalPanelHelperChanged;
                }

                if (mMainView.RxNodeView != null)
                {
                    OnNodeSignalPanelHelperChanged -= mMainView.RxNodeView.OnNodeSignalPanelHelperChanged;
                }

                if (mMainView != null)
                {
                    OnActiveChanged -= mMainView.OnActiveChanged;
                }

                if (mMainView.MessageView != null)
                {
                    OnActiveChanged -= mMainView.MessageView.OnActiveChanged;
                }

                if (mMainView.SignalView != null)
                {
                    OnActiveChanged -= mMainView.SignalView.OnActiveChanged;
                }

                if (mMainView.RxNodeView != null)
                {
                    OnActiveChanged -= mMainView.RxNodeView.OnActiveChanged;
                }

                if (mMainView.MessageView != null)
                {
                    OnMeasurementStopped -= mMainView.MessageView.OnMeasurementStopped;
                }

                if (mMainView.SignalView != null)
                {
                    OnMeasurementStopped -= mMainView.SignalView.OnMeasurementStopped;
                }

                if (mMainView.RxNodeView != null)
                {
                    OnMeasurementStopped -= mMainView.RxNodeView.OnMeasurementStopped;
                }

                if (mMainView.ViewControl != null)
                {
                    // This handler is attached only in the Control getter, when the view control
                    // is first built.
                    mMainView.ViewControl.HelpRequested -= OnHelpRequested;
                }

                mMainView.Dispose();
                mMainView = null;
            }

            if (mModel != null)
            {
                // The model's measurement handler is removed before the model is disposed and
                // released.
                OnMeasurementStopped -= mModel.OnMeasurementStopped;
                mModel.Dispose();
                mModel = null;
            }

            mDisposed = true;
        }

        //
        // Private functions
        //

        private void Initialize()
        {
            // The help handler is not attached here; it is added once the view control exists, in
            // the Control getter.
            mApplication.Database.DatabaseChanged += OnDatabaseChanged;
            mApplication.Options.OptionsChanged += mModel.OnOptionsChanged;

            OnNodeSignalPanelHelperChanged += mMainView.MessageView.OnNodeSignalPanelHelperChanged;
            OnNodeSignalPanelHelperChanged += mMainView.SignalView.OnNodeSignalPanelHelperChanged;
            OnNodeSignalPanelHelperChanged += mMainView.RxNodeView.OnNodeSignalPanelHelperChanged;

            // Handlers run in subscription order, so the main view gets the active state before
            // its sub-views.
            OnActiveChanged += mMainView.OnActiveChanged;
            OnActiveChanged += mMainView.MessageView.OnActiveChanged;
            OnActiveChanged += mMainView.SignalView.OnActiveChanged;
            OnActiveChanged += mMainView.RxNodeView.OnActiveChanged;

            // The model handles a measurement stop before the three sub-views do.
            OnMeasurementStopped += mModel.OnMeasurementStopped;
            OnMeasurementStopped += mMainView.MessageView.OnMeasurementStopped;
            OnMeasurementStopped += mMainView.SignalView.OnMeasurementStopped;
            OnMeasurementStopped += mMainView.RxNodeView.OnMeasurementStopped;

            mApplication.Configuration.ConfigurationOpened += OnConfigurationOpened;
            mApplication.SimulationSetup.SimulationSetupCleanup += this.SimulationSetup_SimulationSetupCleanup;
        }

        /// <summary>
        /// Drops the bus reference after unhooking it, so RegisterBusNameChangedHandler looks the
        /// bus up again on the next load.
        /// </summary>
        private void SimulationSetup_SimulationSetupCleanup()
        {
            if (mBus != null)
            {
                mBus.NameChanged -= this.OnBusNameChanged;
                mBus = null;
            }
        }

        public static IApplication Application
        {
            get { return mApplication; }
        }

        /// <summary>
        /// With nodesChanged true the node selection is rebuilt before the model loads; then the
        /// bus is looked up again from the model's bus type and channel, which Update has just set.
        /// </summary>
        private void LoadData(Boolean nodesChanged)
        {
            if (mModel != null)
            {
                if (nodesChanged)
                {
                    LoadNodeSelection();
                }
                mModel.LoadData();

                RegisterBusNameChangedHandler();
            }
        }

        /// <summary>
        /// If no saved list exists, the model's initial selection is used; if both exist and the
        /// initial selection is not empty, the initial selection wins; only a saved list with an
        /// empty initial selection restores the saved choice.
        /// </summary>
        private void LoadNodeSelection()
        {
            if (mModel != null)
            {
                List<string> nodeList;
                if ((mPersistentNodeSelectionList == null) || (mPersistentNodeSelectionList.Count == 0))
                {
                    // First time loading, do not restore previous selection
                    nodeList = mModel.RxECUInitialSelection;
                }
                else if (mModel.RxECUInitialSelection.Count > 0)
                {
                    nodeList = mModel.RxECUInitialSelection;
                }
                else
                {
                    nodeList = mPersistentNodeSelectionList;
                }
                mModel.InitNodeSelectionList(nodeList);
            }
        }

        /// <summary>
        /// The old bus is unhooked first, so repeated calls never leave more than one rename
        /// handler on a bus.
        /// </summary>
        private void RegisterBusNameChangedHandler()
        {
            if (mBus != null)
            {
                mBus.NameChanged -= this.OnBusNameChanged;
            }

            if (mModel != null && mApplication != null) 
            {
                // The channel is cast to ushort, so the default -1 becomes 65535 in an unchecked
                // context.
                mBus = mApplication.SimulationSetup.GetBus(mModel.BusType, (ushort)mModel.AppChannel);
                if (mBus != null)
                {
                    mBus.NameChanged += this.OnBusNameChanged;
                }
            }

        }

        //
        // Event handler
        //

        private void OnDatabaseChanged()
        {
            // Grid details in all three sub-views are collapsed before the data is reloaded.
            if (mMainView.SignalView.ViewControl != null)
            {
                mMainView.SignalView.ViewControl.GridView.CollapseAllDetails();
            }

            // Collapse the details of all rows in the RxNodeView grid controls.
            if (mMainView.RxNodeView.ViewControl != null)
            {
                mMainView.RxNodeView.ViewControl.GridView.CollapseAllDetails();
            }

            // Collapse the details of all rows in the MessageView grid controls.
            if (mMainView.MessageView.ViewControl != null)
            {
                mMainView.MessageView.ViewControl.GridView.CollapseAllDetails();
            }

            // A database change always forces a reload that rebuilds the node selection.
            mDataChanged = true;
            LoadData(true);
        }

        /// <summary>
        /// Opening a configuration refreshes the view, finds the bus again and reloads the data
        /// with a fresh node selection.
        /// </summary>
        private void OnConfigurationOpened(object sender, EventArgs e)
        {
            if (mMainView != null)
            {
                mMainView.UpdateView();
            }

            RegisterBusNameChangedHandler();

            LoadData(true);
        }

        /// <summary>
        /// A bus rename only refreshes the view; no data is reloaded.
        /// </summary>
        private void OnBusNameChanged(object sender, EventArgs e)
        {
            if (mMainView != null)
            {
                mMainView.UpdateView();
            }
        }

        //
        // Properties
        //
        /// <summary>
        /// Application channel
        /// </summary>
        public Int32 AppChannel
        {
            get { return mAppChannel; }
            set
            {
                // The flag is sticky: with channel 3, setting 3 leaves it false, setting 4 makes
                // it true, and setting 3 again keeps it true until Update clears it.
                mDataChanged = (mDataChanged == true) ? mDataChanged : (mAppChannel != value);
                mAppChannel = value;
            }
        } //AppChannel

        /// <summary>
        /// A flag indicating whether the node signal panel is bused context or not
        /// </summary>
        public Boolean BusContext
        {
            get { return mBusContext; }
            // Changing this does not raise mDataChanged; the new value reaches the model only when
            // another change triggers Update.
            set { mBusContext = value; }
        } //BusContext

        /// <summary>
        /// Bus type
        /// </summary>
        public BusType BusType
        {
            get { return mBusType; }
            set { mBusType = value; }
        } //BusType

        /// <summary>
        /// Name of the used database
        /// </summary>
        public String DatabaseName
        {
            get { return mDatabaseName; }
            set
            {
                mDataChanged = (mDataChanged == true) ? mDataChanged : (mDatabaseName != value);
                mDatabaseName = value;
            }
        } // DatabaseName

        /// <summary>
        /// A flag indicating whether the node signal panel is active or not
        /// </summary>
        public Boolean Activated
        {
            get { return mActivated; }
            set
            {
                // The event fires only on a real change, so setting the same value twice notifies
                // once.
                if (mActivated != value)
                {
                    mActivated = value;
                    if (OnActiveChanged != null)
                    {
                        OnActiveChanged(mActivated);
                    }
                }
            }
        }

        /// <summary>
        /// The default window title
        /// </summary>
        public string DefaultWindowTitle
        {
            get
            {
                // The title is derived from the model's state by a shared helper.
                return VUtilFunctions.Instance.GetWindowTitle(mModel);
            }
        }

        /// <summary>
        /// Name of the transmitting ECU
        /// </summary>
        public String TxECUName
        {
            get { return mTxECUName; }
            set
            {
                mDataChanged = (mDataChanged == true) ? mDataChanged : (mTxECUName != value);
                mTxECUName = value;
            }
        } //TxECUName

        /// <summary>
        /// Currently preselected receiving ECUs (list of (ECU-)node names)
        /// </summary>
        public List<string> RxECUInitialList
        {
            get { return mRxECUInitialList; }
            set
            {
                // The comparison ignores order and duplicates, so ["A","B"] replaced by
                // ["B","A","A"] keeps the flag false; a null value makes SetEquals throw while the
                // flag is false.
                mRxECUInitListChanged = (!mRxECUInitListChanged) ? !new HashSet<string>(mRxECUInitialList).SetEquals(value) : mRxECUInitListChanged;
                mRxECUInitialList = value;
            }
        } //RxECUInitialList

        /// <summary>
        /// NodeSignalPanelHelper property
        /// </summary>
        public INodeSignalPanelHelper NodeSignalPanelHelper
        {
            get { return mNodeSignalPanelHelper; }
            set
            {
                // There is no equality check, so every assignment notifies the sub-views, even
                // with the same helper.
                mNodeSignalPanelHelper = value;
                if (OnNodeSignalPanelHelperChanged != null)
                {
                    OnNodeSignalPanelHelperChanged(mNodeSignalPanelHelper);
                }
            }
        } // NodeSignalPanelHelper

        /// <summary>
        /// This interface method is called according to the update method/update cycle defined in the .ppl script.
        /// </summary>
        public void Update()
        {
            // A non-empty initial list by itself passes this check, so every Update cycle reloads
            // while the list has entries.
            if (mDataChanged || mRxECUInitListChanged || (mRxECUInitialList.Count > 0))
            {
                mModel.AppChannel = AppChannel;
                mModel.DatabaseName = DatabaseName;
                mModel.TxECUName = TxECUName;
                mModel.RxECUInitialSelection = RxECUInitialList;
                mModel.BusContext = BusContext;
                mModel.BusType = BusType;
 

                // The node selection is rebuilt only when data changed or the initial list has
                // entries; a list changed to empty reloads without rebuilding it.
                LoadData(mDataChanged || (mRxECUInitialList.Count > 0));
            }
            // Both flags are cleared even when nothing was loaded.
            mDataChanged = false;
            mRxECUInitListChanged = false;
        }

        public Control Control
        {
            get 
            {
                // The view controls are built lazily on first access; afterwards the same control
                // is returned.
                if (mMainView.ViewControl == null)
                {
                    // create a control tree
                    mMainView.Initialize();
                    mMainView.ViewControl.HelpRequested += OnHelpRequested;

                    // Raised right after the views are built so the new controls take on the
                    // current active state.
                    if (OnActiveChanged != null)
                    {
                        OnActiveChanged(mActivated);
                    }
                }

                return mMainView.ViewControl;
            }
        }

        public void EndMeasurement()
        {
            // Do nothing here
        }

        public void InitMeasurement()
        {
            // Do nothing here
        }

        /// <summary>
        /// Only forwards to subscribers; no state of this class changes.
        /// </summary>
        public void StartMeasurement()
        {
            if (OnMeasurementStarted != null)
            {
                OnMeasurementStarted();
            }
        }

        /// <summary>
        /// Reaches the model first and then the three sub-views, in the order Initialize subscribed
        /// them.
        /// </summary>
        public void StopMeasurement()
        {
            if (OnMeasurementStopped != null)
            {
                OnMeasurementStopped();
            }
        }

        public bool HelpRequested()
        {
            // Uses the static host reference shared by all instances and always reports the
            // request as handled.
            VMainApplication.Application.ShowHelp(202);
            return true;
        }

        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
			// Forwards the control's help request to HelpRequested, ignoring its sender and
			// arguments.
			HelpRequested();
        }
    }
}
