/*
 * Connects an embedded trace view with the native trace side and the host application that
 * contains it. AdviseNativeTraceControl stores the native services and hooks the host's
 * measurement start and stop events, and the view is created the first time View is read. UI state
 * is pulled from the host by raising UpdateUICommand with a list of commands. The returned
 * Checked, Enabled and Visible flags are cached in fields, and the view reads them through the
 * internal properties. Host notifications that arrive through OnUIUpdateRequired are passed on as
 * internal events, and key presses are handled locally first and forwarded to the host only when
 * nothing here handles them.
 */
using System;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
   /// <summary>
   /// Exposes public events, which the host answers synchronously, and internal events, which the
   /// view subscribes to. Most queries to the host work by raising an event and then reading back
   /// what the handlers wrote into the event args.
   /// </summary>
   public class TraceViewController : INETTraceControl, IDisposable
   {
      #region Members

      /// <summary>
      /// Stays null until View is first read, so every Advise and Unadvise view call and the
      /// BufferNavigatorVisible refresh do nothing before that.
      /// </summary>
      private TraceView mTraceView;
      private GUIConfiguration mGUIConfiguration;
      /// <summary>
      /// This field and the four service fields after it are assigned only in
      /// AdviseNativeTraceControl, and they stay null until that call supplies a native control.
      /// </summary>
      private INativeTraceControl mNativeTraceControl;
      private INativeTraceSearchService mTraceSearchService;
      private INativeTraceFilterService mTraceFilterService;
      private INativeTraceConfigurationService mTraceConfigurationService;
      private ITraceHostApplication mTraceHostApplication;
      /// <summary>
      /// Starts as true and is overwritten only by OnAdditionalViewStateChanged.
      /// </summary>
      private bool mAdditionalViewAllowed = true;
      /// <summary>
      /// This flag and the cached UI flags below it, apart from the search and measurement flags,
      /// are overwritten by UpdateUIStates. Their initial values hold until the first update that
      /// returns all eleven entries.
      /// </summary>
      private bool mAdditionalViewEnabled;
      /// <summary>
      /// Set by OnSearchStateChanged and read by IsSearchAllowed.
      /// </summary>
      private bool mIsSearchInProgress;
      private bool mIsContinuousMode;
      private bool mIsPaused;
      private bool mIsDiffTimeMode;
      private bool mIsMarkerNavigationEnabled;
      /// <summary>
      /// Kept up to date by the host's MeasurementStarted and MeasurementStopped handlers.
      /// </summary>
      private bool mMeasurementRunning;
      private bool mIsInputSourceSwitchAllowed;
      private bool mIsToggleDisplayModeEnabled = true;
      private bool mIsAnalysisFilterEnabled = true;
      private bool mIsMarkerNavigationVisible = true;
      private bool mIsHideFadedEventsEnabled = true;
      private bool mIsBufferNavigatorVisible = true;
      private bool mIsPreviousNavigationStepEnabled;
      private bool mIsNextNavigationStepEnabled;
      #endregion

      #region Constructors

      /// <summary>
      /// A null argument is replaced by a default GUIConfiguration, so GUIConfiguration and
      /// GetSerializationData never return null.
      /// </summary>
      public TraceViewController(GUIConfiguration configurationData)
      {
         if (configurationData != null)
         {
            mGUIConfiguration = configurationData;
         }
         else
         {
            mGUIConfiguration = new GUIConfiguration();
         }
      }

      /// <summary>
      /// Because this is an explicit interface implementation, it can only be called through an
      /// IDisposable reference. Removing a newly created delegate works because delegate equality
      /// compares the target and the method, so this undoes the subscriptions made in
      /// AdviseNativeTraceControl.
      /// </summary>
      void IDisposable.Dispose()
      {
         if (mTraceView != null)
         {
            mTraceView.Dispose();
         }

         if (mTraceHostApplication != null)
         {
            mTraceHostApplication.MeasurementStarted -= new EventHandler(mTraceHostApplication_MeasurementStarted);
            mTraceHostApplication.MeasurementStopped -= new EventHandler(mTraceHostApplication_MeasurementStopped);
         }
      }
      #endregion

      #region Public properties
      /// <summary>
      /// Creates the view lazily and passes it this controller, so one controller owns one
      /// TraceView for its whole lifetime.
      /// </summary>
      public System.Windows.Forms.Control View
      {
         get
         {
            if (mTraceView == null)
            {
               mTraceView = new TraceView(this);
            }
            return mTraceView;
         }
      }

      /// <summary>
      /// The getter is internal and the setter is public; setting the value also asks an existing
      /// view to re-apply it.
      /// </summary>
      public bool BufferNavigatorVisible
      {
         internal get
         {
            return mIsBufferNavigatorVisible;
         }
         set
         {
            mIsBufferNavigatorVisible = value;
            if (mTraceView != null)
            {
               mTraceView.UpdateBufferNavigatorVisible();
            }
         }
      }
      #endregion

      #region Internal properties

      internal INativeTraceControl NativeTraceControl
      {
         get { return mNativeTraceControl; }
      }

      internal ITraceHostApplication TraceHostApplication
      {
         get { return mTraceHostApplication; }
      }

      internal INativeTraceSearchService TraceSearchService
      {
         get { return mTraceSearchService; }
      }

      internal INativeTraceFilterService TraceFilterService
      {
         get { return mTraceFilterService; }
      }

      internal INativeTraceConfigurationService TraceConfigurationService
      {
         get { return mTraceConfigurationService; }
      }

      internal GUIConfiguration GUIConfiguration
      {
         get { return mGUIConfiguration; }
      }

      internal bool IsContinuousMode
      {
         get { return mIsContinuousMode; }
      }

      internal bool IsToggleDisplayModeEnabled
      {
         get { return mIsToggleDisplayModeEnabled; }
      }

      internal bool IsPaused
      {
         get { return mIsPaused; }
      }

      internal bool MeasurementRunning
      {
         get { return mMeasurementRunning; }
      }

      /// <summary>
      /// Dereferences mTraceHostApplication directly, so it can only be read after
      /// AdviseNativeTraceControl has supplied a host application.
      /// </summary>
      internal bool IsLoggingImportAllowed
      {
         get { return mTraceHostApplication.IsLoggingImportAllowed; }
      }

      internal bool IsAdditionalViewAllowed
      {
         get { return mAdditionalViewAllowed; }
      }

      internal bool IsAdditionalViewEnabled
      {
         get { return mAdditionalViewEnabled; }
      }

      internal bool IsHideFadedEventsEnabled
      {
         get { return mIsHideFadedEventsEnabled; }
      }

      internal bool IsDiffTimeMode
      {
         get { return mIsDiffTimeMode; }
      }

      internal bool IsAnalysisFilterEnabled
      {
         get { return mIsAnalysisFilterEnabled; }
      }

      internal bool IsMarkerNavigationEnabled
      {
         get { return mIsMarkerNavigationEnabled; }
      }

      internal bool IsMarkerNaviggationVisible
      {
         get { return mIsMarkerNavigationVisible; }
      }

      /// <summary>
      /// Not cached: each read asks the host for the SystemBufferAvailable command and returns the
      /// Enabled flag of the first CommandUIs entry.
      /// </summary>
      internal bool IsSystemBufferAvailable
      {
         get
         {
            UpdateCommandUIArgs updateUIEventArgs = new UpdateCommandUIArgs(ControlCommand.SystemBufferAvailable);
            OnUpdateUICommand(updateUIEventArgs);
            return updateUIEventArgs.CommandUIs[0].Enabled;
         }
      }

      internal bool IsInputSourceSwitchAllowed
      {
         get { return mIsInputSourceSwitchAllowed; }
      }

      internal bool IsNextNavigationStepEnabled
      {
         get { return mIsNextNavigationStepEnabled; }
      }

      internal bool IsPreviousNavigationStepEnabled
      {
         get { return mIsPreviousNavigationStepEnabled; }
      }
      #endregion

      #region Public Events

      public event ControlCommandClickedHandler ControlCommandClicked;
      public event UpdateUICommandHandler UpdateUICommand;
      public event UpdateUIMenuItemsHandler UpdateUIMenuItems;
      public event UpdateContextMenuPosHandler UpdateContextMenuPos;
      public event BufferRangeHandler ViewBufferRangeRequested;
      public event BufferRangeHandler MainBufferRangeRequested;
      public event NavigationStartingHandler NavigationStarting;
      public event NavigationEndedHandler NavigationEnded;
      public event ReloadStartedHandler ReloadStarted;  
      public event ReloadStoppedHandler ReloadStopped;
      public event BufferRefillStatusHandler RefillStatusRequested;  
      public event TraceExplorerContentChangingHandler TraceExplorerContentChanging;
      public event UpdateGlobalTraceSettingsHandler UpdateGlobalTraceSettings;
      public event AdditionalViewClosingHandler AdditionalViewClosing;
      public event MainViewOpeningHandler MainViewOpening;
      public event MainViewClosingHandler MainViewClosing;

      #endregion

      #region Internal Events

      internal event UIUpdateEventHandler AnalyseBufferTimestampChanged;

      internal event UIUpdateEventHandler BufferStatusChanged;
      internal event UIUpdateEventHandler ExplorerUpdateRequired;
      internal event UIUpdateEventHandler ToolbarUpdateRequired;
      internal event KeyEventHandler KeyDownEvent;
      internal event KeyEventHandler KeyUpEvent;
      internal event EventHandler MainBufferTimestampChanged;
      internal event EventHandler MainViewSelectionChanged;
      internal event EventHandler MainViewDropFromTraceExplorer;  
      internal event EventHandler SearchTextChanged;
      internal event EventHandler AdditionalViewStateChanged;
      internal event EventHandler AnalysisFilterToggled;
      internal event EventHandler ToolbarSearchTextChanged;
      internal event EventHandler SerializeData;
      #endregion

      #region Internal Methods
      
      /// <summary>
      /// Asks the host for eleven commands in one UpdateUICommand call and maps the results by
      /// position. Entry 2 (ToggleDisplayMode) supplies both continuous mode (Checked) and whether
      /// the toggle is enabled. Entry 5 supplies both enabled and visible for marker navigation.
      /// For example, if entry 2 is Checked, the buffer navigator is shown even when entry 10
      /// (DataHistoryFixedMode) is disabled.
      /// </summary>
      internal void UpdateUIStates()
      {
         UpdateCommandUIArgs updateUIEventArgs = new UpdateCommandUIArgs(ControlCommand.PauseResume, ControlCommand.ToggleTimeMode,
            ControlCommand.ToggleDisplayMode, ControlCommand.ToggleAnalysisFilter, ControlCommand.HideFadedEvents,
            ControlCommand.GoToMarker, ControlCommand.ViewAdditionalOutput, ControlCommand.InputSource, ControlCommand.NavigationNext,
            ControlCommand.NavigationPrevious, ControlCommand.DataHistoryFixedMode);
         OnUpdateUICommand(updateUIEventArgs);

         // If the handlers return any count other than 11, none of the cached flags change and the
         // previous values stay in effect.
         if (updateUIEventArgs.CommandUIs.Count == 11)
         {
            mIsPaused = updateUIEventArgs.CommandUIs[0].Checked;
            mIsDiffTimeMode = updateUIEventArgs.CommandUIs[1].Checked;
            mIsContinuousMode = updateUIEventArgs.CommandUIs[2].Checked;
            mIsToggleDisplayModeEnabled = updateUIEventArgs.CommandUIs[2].Enabled;
            mIsAnalysisFilterEnabled = updateUIEventArgs.CommandUIs[3].Checked;
            mIsHideFadedEventsEnabled = updateUIEventArgs.CommandUIs[4].Enabled;
            mIsMarkerNavigationEnabled = updateUIEventArgs.CommandUIs[5].Enabled;
            mIsMarkerNavigationVisible = updateUIEventArgs.CommandUIs[5].Visible;
            mAdditionalViewEnabled = updateUIEventArgs.CommandUIs[6].Checked;
            mIsInputSourceSwitchAllowed = updateUIEventArgs.CommandUIs[7].Visible;
            mIsNextNavigationStepEnabled = updateUIEventArgs.CommandUIs[8].Enabled;
            mIsPreviousNavigationStepEnabled = updateUIEventArgs.CommandUIs[9].Enabled;
            // Assigns through the property rather than the field so that the view's buffer
            // navigator is refreshed as well.
            BufferNavigatorVisible = mIsContinuousMode || updateUIEventArgs.CommandUIs[10].Enabled;
         }
         
      }

      /// <summary>
      /// This raiser and the ones after it follow the same pattern: they raise the event only when
      /// it has subscribers. With no subscriber, the args keep whatever values they were created
      /// with.
      /// </summary>
      internal void OnControlCommandClicked(ControlCommandEventArgs e)
      {
         if (ControlCommandClicked != null)
         {
            ControlCommandClicked(this, e);
         }
      }

      internal void OnAnalysisFilterToggled()
      {
         if (AnalysisFilterToggled != null)
         {
            AnalysisFilterToggled(this, new EventArgs());
         }
      }

      internal void OnMainViewOpening()
      {
         if (MainViewOpening != null)
         {
            MainViewOpening(this, new EventArgs());
         }
      }

      internal void OnMainViewClosing()
      {
         if (MainViewClosing != null)
         {
            MainViewClosing(this, new EventArgs());
         }
      }

      internal void OnAdditionalViewClosing()
      {
         if (AdditionalViewClosing != null)
         {
            AdditionalViewClosing(this, new EventArgs());
         }
      }

      internal void OnTraceExplorerContentChanging()
      {
         if (TraceExplorerContentChanging != null)
         {
            TraceExplorerContentChanging(this, new EventArgs());
         }
      }

      internal void OnUpdateUICommand(UpdateCommandUIArgs e)
      {
         if (UpdateUICommand != null)
         {
            UpdateUICommand(this, e);
         }
      }

      internal void OnUpdateUIMenuItem(UpdateMenuItemsUIArgs e)
      {
         if (UpdateUIMenuItems != null)
         {
            UpdateUIMenuItems(this, e);
         }
      }

      internal void OnShowMainContextMenu(ContextMenuPosArgs e)
      {
         if (UpdateContextMenuPos != null)
         {
            UpdateContextMenuPos(this, e);
         }
      }

      internal void OnToolbarSearchTextChanged()
      {
         if (ToolbarSearchTextChanged != null)
         {
            ToolbarSearchTextChanged(this, new EventArgs());
         }
      }

      /// <summary>
      /// Subscribers may set Cancel on the CancelEventArgs, and the caller reads it after this
      /// returns.
      /// </summary>
      internal void OnNavigationStarting(System.ComponentModel.CancelEventArgs e)
      {
         if (NavigationStarting != null)
         {
            NavigationStarting(this, e);
         }
      }

      internal void OnNavigationEnded(NavigationEventArgs e)
      {
         if (NavigationEnded != null)
         {
            NavigationEnded(this, e);
         }
      }

      internal void OnReloadStarted(BufferEventArgs e)
      {
         if (ReloadStarted != null)
         {
            ReloadStarted(this, e);
         }
      }

      internal void OnReloadStopped(BufferEventArgs e)
      {
         if (ReloadStopped != null)
         {
            ReloadStopped(this, e);
         }
      }

      internal void OnViewBufferRangeRequested(BufferRangeEventArgs e)
      {
          if(ViewBufferRangeRequested != null)
          {
             ViewBufferRangeRequested(this, e);
          }
      }

      internal void OnMainBufferRangeRequestd(BufferRangeEventArgs e)
      {
          if(MainBufferRangeRequested != null)
          {
             MainBufferRangeRequested(this, e);
          }
      }

      internal void OnBufferRefillStateRequested(BufferRefillStatusEventArgs e)
      {
          if(RefillStatusRequested != null)
          {
             RefillStatusRequested(this,e);
          }
      }

      internal void OnSearchTextChanged()
      {
         if (SearchTextChanged != null)
         {
            SearchTextChanged(this, new EventArgs());
         }
      }

      internal void OnUpdateGlobalTraceSettings(GlobalTraceSettingsArgs e)
      {
         if (UpdateGlobalTraceSettings != null)
         {
            UpdateGlobalTraceSettings(this, e);
         }
      }
      /// <summary>
      /// Tries the local key handling first and forwards the key to the host only when that
      /// handling returns false. The result is the local result only, so a key that is forwarded to
      /// the host is still reported as false.
      /// </summary>
      internal bool PreviewKeyDownEvent(int keyCode)
      {
         bool keyHandlerResult = ProcessKeyDownEvent(keyCode);
         if (!keyHandlerResult && mTraceHostApplication != null)
         {
            mTraceHostApplication.KeyDown((Keys)keyCode);
         }
         return keyHandlerResult;
      }

      internal bool PreviewKeyUpEvent(int keyCode)
      {
         bool keyHandlerResult = ProcessKeyUpEvent(keyCode);
         if (!keyHandlerResult && mTraceHostApplication != null)
         {
            mTraceHostApplication.KeyUp((Keys)keyCode);
         }
         return keyHandlerResult;
      }

      /// <summary>
      /// Rebuilds a drop-down menu from the items the host supplies for the given command. Removing
      /// targetHandler from the old items before clearing them stops discarded items from still
      /// calling it. Every drop-down item must be a TraceMenuItem, otherwise the foreach cast
      /// throws. When the menu is not visible, its items and Enabled state are left as they were.
      /// </summary>
      internal void OnUpdateDropDownItems(ToolStripDropDownItem menuItem, ControlCommand command,
         EventHandler targetHandler, bool visible, bool enabled)
      {
         menuItem.Visible = visible;
         if (visible)
         {
            foreach (TraceMenuItem item in menuItem.DropDownItems)
            {
               item.Click -= targetHandler;
            }
            menuItem.DropDownItems.Clear();

            menuItem.Enabled = enabled;
            if (enabled)
            {
               UpdateMenuItemsUIArgs eventArgs = new UpdateMenuItemsUIArgs(command);
               OnUpdateUIMenuItem(eventArgs);
               // An enabled menu for which the host supplies no items is shown disabled instead of
               // as an empty drop-down.
               if (eventArgs.MenuItems.Count == 0)
               {
                  menuItem.Enabled = false;
                  return;
               }
               foreach (TraceMenuItem item in eventArgs.MenuItems)
               {
                  item.Click += targetHandler;
                  menuItem.DropDownItems.Add(item);
               }
            }
         }
      }

      /// <summary>
      /// A search is blocked only in continuous mode while no search is running and the host
      /// reports a refill status of eLoadingData. In every other case the result stays true. For
      /// example, in continuous mode with a search already in progress, no refill status is
      /// requested and the result is true.
      /// </summary>
      internal bool IsSearchAllowed()
      {
         bool result = true;
         if (IsContinuousMode && !mIsSearchInProgress)
         {
            BufferRefillStatusEventArgs eventArgs = new BufferRefillStatusEventArgs();
            OnBufferRefillStateRequested(eventArgs);
            result = ((eventArgs.RefillStatus) != RefillStatus.eLoadingData);
         }
         return result;
      }

      /// <summary>
      /// A pageIndex of 0 opens the dialog on its default page; any other value is passed on as the
      /// start page. Returns true whenever the user confirms with OK. The settings are applied only
      /// if the dialog reports a change and a configuration service is present. The dialog is
      /// disposed before returning in both the OK and the other cases.
      /// </summary>
      internal bool ShowTraceConfigurationDialog(UInt32 pageIndex)
      {
         bool result = false;
         TraceConfigurationDialog configurationDialog = null;
         if (pageIndex == 0)
         {
            configurationDialog = new TraceConfigurationDialog(this);
         }
         else
         {
            configurationDialog = new TraceConfigurationDialog(this, pageIndex);
         }

         if (configurationDialog.ShowDialog() == DialogResult.OK)
         {
            if (configurationDialog.DirtyFlag && (TraceConfigurationService != null))
            {
               TraceConfigurationService.SetTraceSettings(configurationDialog.Settings);
            }
            result = true;
         }
         configurationDialog.Dispose();
         configurationDialog = null;
         return result;
      }

      #endregion

      #region Protected Methods
      /// <summary>
      /// Raised from OnUIUpdateRequired for eAnalyseBufferTimestamp.
      /// </summary>
      protected void OnAnalyseBufferTimestampChanged(UIUpdateInfoArgs e)
      {
         if (AnalyseBufferTimestampChanged != null)
         {
            AnalyseBufferTimestampChanged(this, e);
         }
      }

      /// <summary>
      /// Raised from OnUIUpdateRequired for eBufferState.
      /// </summary>
      protected void OnBufferStatusChanged(UIUpdateInfoArgs e)
      {
         if (BufferStatusChanged != null)
         {
            BufferStatusChanged(this, e);
         }
      }

      /// <summary>
      /// Raised from OnUIUpdateRequired for eExplorerView.
      /// </summary>
      protected void OnExplorerUpdateRequired(UIUpdateInfoArgs e)
      {
         if (ExplorerUpdateRequired != null)
         {
            ExplorerUpdateRequired(this, e);
         }
      }

      /// <summary>
      /// Raised from OnUIUpdateRequired for eToolbar, after the cached UI states have been
      /// refreshed.
      /// </summary>
      protected void OnToolbarUpdateRequired(UIUpdateInfoArgs e)
      {
         if (ToolbarUpdateRequired != null)
         {
            ToolbarUpdateRequired(this, e);
         }
      }

      /// <summary>
      /// Raised from OnUIUpdateRequired for eMainBufferTimestamp with new EventArgs, so the update
      /// info is not passed on to subscribers.
      /// </summary>
      protected void OnMainBufferTimestampChanged(EventArgs e)
      {
         if (MainBufferTimestampChanged != null)
         {
            MainBufferTimestampChanged(this, e);
         }
      }

      /// <summary>
      /// Raised by GetSerializationData before it returns mGUIConfiguration, so every subscriber
      /// runs before the caller receives the configuration object.
      /// </summary>
      protected void OnSerializData(EventArgs e)
      {
         if (SerializeData != null)
         {
            SerializeData(this, e);
         }
      }
      #endregion

      #region Private Methods
      /// <summary>
      /// Does nothing when the view has not been created yet.
      /// </summary>
      private void OpenSearchView()
      {
         if (mTraceView != null)
         {
            mTraceView.OpenTraceExplorerContent(TraceExplorerContent.SearchView);
         }
      }

      /// <summary>
      /// Returns false when there is no subscriber or when no subscriber sets KeyEventHandled.
      /// </summary>
      private bool OnKeyDownEvent(KeyHandlerEventArgs e)
      {
         if (KeyDownEvent != null)
         {
            KeyDownEvent(this, e);
         }
         return e.KeyEventHandled;
      }

      private bool OnKeyUpEvent(KeyHandlerEventArgs e)
      {
         if (KeyUpEvent != null)
         {
            KeyUpEvent(this, e);
         }
         return e.KeyEventHandled;
      }

      private void mTraceHostApplication_MeasurementStopped(object sender, EventArgs e)
      {
         mMeasurementRunning = false;
      }

      private void mTraceHostApplication_MeasurementStarted(object sender, EventArgs e)
      {
         mMeasurementRunning = true;
      }

      #endregion

      #region Nested Classes

      internal delegate void KeyEventHandler(object sender, KeyHandlerEventArgs e);
      /// <summary>
      /// The key code is fixed at construction, and the handled flag starts as false until a
      /// subscriber sets it.
      /// </summary>
      internal class KeyHandlerEventArgs : EventArgs
      {
         private Keys mKeyCode;
         private bool mHandled;

         internal KeyHandlerEventArgs(Keys keyCode)
         {
            mKeyCode = keyCode;
         }

         internal bool KeyEventHandled
         {
            get { return mHandled; }
            set { mHandled = value; }
         }

         internal Keys KeyCode
         {
            get { return mKeyCode; }
         }
      }

      internal delegate void UIUpdateEventHandler(object sender, UIUpdateInfoArgs e);
      #endregion

      #region Public Methods

      /// <summary>
      /// Forwards to the view, and does nothing when the view has not been created.
      /// </summary>
      public void ResetInputSources()
      {
         if (mTraceView != null)
         {
            mTraceView.ResetInputSources();
         }
      }

      /// <summary>
      /// Returns the same GUIConfiguration instance that the controller holds, not a copy.
      /// </summary>
      public GUIConfiguration GetSerializationData()
      {
         OnSerializData(new EventArgs());
         return mGUIConfiguration;
      }

      /// <summary>
      /// Copies the host application and the three services from the native control once, so later
      /// changes inside the native control are not picked up. Passing null sets only
      /// mNativeTraceControl to null, and the other service fields keep their earlier values. Every
      /// call with a host application adds one more pair of measurement handlers, and Dispose
      /// removes one pair.
      /// </summary>
      public void AdviseNativeTraceControl(INativeTraceControl nativeControl)
      {
         mNativeTraceControl = nativeControl;
         if (mNativeTraceControl != null)
         {
            mTraceHostApplication = mNativeTraceControl.TraceHostApplication;
            mTraceSearchService = mNativeTraceControl.TraceSearchService;
            mTraceFilterService = mNativeTraceControl.TraceFilterService;
            mTraceConfigurationService = mNativeTraceControl.TraceConfigurationService;
            if (mTraceHostApplication != null)
            {
               mTraceHostApplication.MeasurementStarted += new EventHandler(mTraceHostApplication_MeasurementStarted);
               mTraceHostApplication.MeasurementStopped += new EventHandler(mTraceHostApplication_MeasurementStopped);
            }
         }
      }

      /// <summary>
      /// This method and the Advise methods for the main and additional views ignore a null
      /// control. They also do nothing if View has not been read yet, so View must be created
      /// first.
      /// </summary>
      public void AdviseNativeAnalysisTraceView(System.Windows.Forms.Control analysisView)
      {
         if ((analysisView != null) && (mTraceView != null))
         {
            mTraceView.AdviseNativeAnalysisTraceView(analysisView);
         }
      }

      public void UnadviseNativeAnalysisTraceView()
      {
         if (mTraceView != null)
         {
            mTraceView.UnadviseNativeAnalysisTraceView();
         }
      }

      public void AdviseMainTraceView(System.Windows.Forms.Control mainView)
      {
         if ((mainView != null) && (mTraceView != null))
         {
            mTraceView.AdviseMainTraceView(mainView);
         }
      }

      public void UnadviseMainTraceView()
      {
         if (mTraceView != null)
         {
            mTraceView.UnadviseMainTraceView();
         }
      }

      public void AdviseAdditionalTraceView(System.Windows.Forms.Control additionalView)
      {
         if ((additionalView != null) && (mTraceView != null))
         {
            mTraceView.AdviseAdditionalTraceView(additionalView);
         }
      }

      public void UnadviseAdditionalTraceView()
      {
         if (mTraceView != null)
         {
            mTraceView.UnadviseAdditionalTraceView();
         }
      }

      /// <summary>
      /// Routes each host notification to the matching internal event, and ignores any
      /// UIUpdateElement value not listed here. The toolbar case refreshes the cached command
      /// states before raising ToolbarUpdateRequired, so toolbar subscribers read current flags.
      /// </summary>
      public void OnUIUpdateRequired(UIUpdateInfoArgs e)
      {
         switch (e.UIElement)
         {
            case UIUpdateElement.eAnalyseBufferTimestamp:
               OnAnalyseBufferTimestampChanged(e);
               break;
            case UIUpdateElement.eMainBufferTimestamp:
               OnMainBufferTimestampChanged(new EventArgs());
               break;
            case UIUpdateElement.eBufferState:
               OnBufferStatusChanged(e);
               break;
            case UIUpdateElement.eExplorerView:
               OnExplorerUpdateRequired(e);
               break;
            case UIUpdateElement.eToolbar:
            {
               UpdateUIStates();
               OnToolbarUpdateRequired(e);
               break;
            }
         }
      }

      /// <summary>
      /// F3 runs a search when a search service is present, passing false when Shift is the only
      /// modifier held and true otherwise. Without a search service, F3 falls through to the
      /// KeyDownEvent subscribers. Ctrl+F matches only when Ctrl is the sole modifier, and it uses
      /// mTraceView directly, so the view must exist. Every other key goes to the KeyDownEvent
      /// subscribers, whose KeyEventHandled flag becomes the result.
      /// </summary>
      public bool ProcessKeyDownEvent(int keyCode)
      {
         bool returnValue = false;
         if (keyCode == (int)Keys.F3 && mTraceSearchService != null)
         {
            mTraceSearchService.PerformSearch(Control.ModifierKeys != Keys.Shift);
            returnValue = true;
         }
         else if (keyCode == (int)Keys.F && (Control.ModifierKeys == Keys.Control) && (Control.ModifierKeys != Keys.Shift) && (Control.ModifierKeys != Keys.Alt))
         {
            this.OpenSearchView();
            mTraceView.TraceExplorerPanel.FocusSearchText();
            returnValue = true;
         }
         else
         {
            returnValue = this.OnKeyDownEvent(new KeyHandlerEventArgs((Keys)keyCode));
         }
         return returnValue;
      }

      /// <summary>
      /// Key-up has no built-in shortcuts, so the result comes entirely from the KeyUpEvent
      /// subscribers.
      /// </summary>
      public bool ProcessKeyUpEvent(int keyCode)
      {
         return this.OnKeyUpEvent(new KeyHandlerEventArgs((Keys)keyCode));
      }

      public void OnMainViewSelectionChanged()
      {
         if (MainViewSelectionChanged != null)
         {
            MainViewSelectionChanged(this, new EventArgs());
         }
      }

      public void OnMainViewDropFromTraceExplorer()
      {
         if (MainViewDropFromTraceExplorer != null)
         {
            MainViewDropFromTraceExplorer(this, new EventArgs());
         }
      }

      /// <summary>
      /// Records the search state that IsSearchAllowed checks and refreshes the cached states. It
      /// then raises ToolbarUpdateRequired directly with new, empty update info, so the toolbar
      /// reflects whether a search is running.
      /// </summary>
      public void OnSearchStateChanged(SearchStateChangedArgs e)
      {
         mIsSearchInProgress = e.SearchInProgress;
         UpdateUIStates();
         if (ToolbarUpdateRequired != null)
         {
            ToolbarUpdateRequired(this, new UIUpdateInfoArgs());
         }
      }

      /// <summary>
      /// Stores whether an additional view is allowed and notifies the view, which reads the new
      /// value through IsAdditionalViewAllowed.
      /// </summary>
      public void OnAdditionalViewStateChanged(AdditionalViewStateChangedArgs e)
      {
         mAdditionalViewAllowed = e.AdditionalViewAllowed;
         if (AdditionalViewStateChanged != null)
         {
            AdditionalViewStateChanged(this, new UIUpdateInfoArgs());
         }
      }

      /// <summary>
      /// Public entry for the host; it has the same page rule and return value as
      /// ShowTraceConfigurationDialog.
      /// </summary>
      public bool OnOpenConfigurationDialog(uint pageIndex)
      {
         return this.ShowTraceConfigurationDialog(pageIndex);
      }
      #endregion
   }
}
