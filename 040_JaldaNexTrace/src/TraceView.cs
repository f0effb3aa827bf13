/*
 * Hosts the trace tab as a WinForms user control built from a toolbar, a main output view, an
 * optional second output view and an explorer panel that docks left or bottom, each of the movable
 * parts sitting behind an ExpandableSplitter. Toolbar and context-menu clicks are mapped to
 * ControlCommand values and forwarded to TraceViewController, while the controller's events flow
 * back to refresh toolbar states, the search history and the output views' buffer displays.
 * Splitter states, explorer sizes and the split ratio are shared by the layout helpers and are
 * read from and written to GUIConfiguration. The explorer panel and the additional output view are
 * created lazily, the additional view can only open once the main view has been advised, and
 * layout is saved when the handle is destroyed or when the controller asks for it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

using DevComponents.DotNetBar;
using Vector.Common.Forms;


namespace JaldaNex.Trace
{
	/// <summary>
	/// This is the user control holding all contents of the Trace tab.
    /// </summary>
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	internal partial class TraceView : UserControl
	{
		/// <summary>
		/// Smallest width in pixels the explorer panel gets when docked left; ShowTraceExplorerArea
		/// raises any smaller stored width to this value. The constructor also uses it as the
		/// control's minimum width, because mLeftExplorerWidth still holds this default when
		/// MinimumSize is set, before RestoreSerializedData runs.
		/// </summary>
		private const int DefaultExplorerAreaWidth = 100;
		/// <summary>
		/// Smallest height in pixels the explorer panel gets when docked at the bottom;
		/// ShowTraceExplorerArea raises any smaller stored height to this value before applying the
		/// upper bound of half the space below the toolbar.
		/// </summary>
		private const int DefaultExplorerAreaHeight = 30;
        /// <summary>
        /// Window message number that WndProc compares against after base processing; when it
        /// arrives the controller is told that the trace window was activated.
        /// </summary>
        private const int WM_FOCUS = 7;

		/// <summary>
		/// Width of the explorer panel when docked left, kept even while the panel is collapsed or
		/// docked at the bottom. It is updated when the user drags the vertical splitter, raised to
		/// the default in ShowTraceExplorerArea, and persisted through GUIConfiguration.
		/// </summary>
		private int mLeftExplorerWidth = DefaultExplorerAreaWidth;
		/// <summary>
		/// Height of the explorer panel when docked at the bottom, kept while collapsed. It is
		/// updated on splitter drag, clamped in ShowTraceExplorerArea and persisted through
		/// GUIConfiguration; TraceView_Resize only shrinks the panel itself, never this value.
		/// </summary>
		private int mBottomExplorerHeight = DefaultExplorerAreaHeight;
		/// <summary>
		/// Fraction of the available width or height that the additional output view takes. It is
		/// reset to 0.5 when the view is freshly opened, recomputed from the real sizes when the
		/// user drags its splitter, and applied by AdjustAdditionalOutputViewSize; for example 0.5
		/// of 790 free pixels gives the view 395 pixels.
		/// </summary>
		private double mAdditionalOutputViewRelation = 0.5;
		/// <summary>
		/// Remembers on which side the explorer area was last opened, so collapsing and
		/// re-expanding it, or toggling a content button, reopens it in the same place.
		/// RestoreSerializedData derives it as the opposite of the restored bottom splitter state,
		/// so left is the default when nothing was expanded.
		/// </summary>
		private bool mExplorerAreaIsLeft = true;
		/// <summary>
		/// Orientation of the additional output view, set by OpenTraceAdditionalView. It decides
		/// which splitter CloseAdditionalTraceView closes, which orientation
		/// OpenAdditionalTraceView reopens, and whether AdjustAdditionalOutputViewSize sizes the
		/// width or the height.
		/// </summary>
		private bool mAdditionalOutputViewIsVertical = true;

		/// <summary>
		/// Controller that receives every command from this control and raises the events this
		/// control subscribes to in the constructor.
		/// </summary>
		private TraceViewController mTraceViewController;
        /// <summary>
        /// Created once by AdviseMainTraceView, and null before that and again after
        /// CloseMainTraceView; several event handlers and navigation helpers check it for null or
        /// compare output views against it by reference.
        /// </summary>
        private TraceOutputView mMainOutputView;
		/// <summary>
		/// Backing field of the lazily created AdditionalOutputView property; code that must not
		/// create the view as a side effect tests this field instead of the property. It is
		/// disposed and nulled when the additional view closes.
		/// </summary>
		private TraceOutputView mAdditionalOutputView;
		/// <summary>
		/// Backing field of the lazily created TraceExplorerPanel property;
		/// UpdateTraceExplorerToolbar and EnableTextMarkerInSearchView test this field so they do
		/// not create the panel as a side effect.
		/// </summary>
		private TraceExplorerPanel mTraceExplorer;

		#region Constructor & Destructor

		/// <summary>
		/// Construction of a new instance.
		/// </summary>
		/// <param name="traceViewController">The corresponding controller for this TraceView instance.</param>
		internal TraceView(TraceViewController traceViewController)
		{
			// Every handler subscribed below is removed again in Dispose with a matching delegate;
			// any new subscription needs its counterpart there, since an event keeps a reference
			// to this control as long as the subscription lasts.
			mTraceViewController = traceViewController;
			// Subscribe to value changes done within domains' command processing
			mTraceViewController.SerializeData += new System.EventHandler(mTraceViewController_SerializeData);
			mTraceViewController.ToolbarUpdateRequired += new JaldaNex.Trace.TraceViewController.UIUpdateEventHandler(this.mTraceViewController_ToolbarUpdateRequired);
			mTraceViewController.SearchTextChanged += new System.EventHandler(this.mTraceViewController_SearchTextChanged);
            mTraceViewController.AnalyseBufferTimestampChanged += new JaldaNex.Trace.TraceViewController.UIUpdateEventHandler(this.mTraceViewController_AnalyseBufferTimestampChanged);
            mTraceViewController.BufferStatusChanged += new JaldaNex.Trace.TraceViewController.UIUpdateEventHandler(this.mTraceViewController_BufferStatusChanged);
			mTraceViewController.AdditionalViewStateChanged += new System.EventHandler(mTraceViewController_AdditionalViewStateChanged);
			mTraceViewController.MainViewSelectionChanged += new System.EventHandler(mTraceViewController_MainViewSelectionChanged);

			// The host application may be absent, so the measurement-start subscription is guarded
			// here, and the same guard protects the removal in Dispose.
			if (mTraceViewController.TraceHostApplication != null)
			{
				mTraceViewController.TraceHostApplication.MeasurementStarted += new System.EventHandler(TraceHostApplication_MeasurementStarted);
			}			

			// Must run before the next steps, because MinimumSize reads the toolbar's height and
			// RestoreSerializedData sets Expanded on the splitters that InitializeComponent
			// creates.
			InitializeComponent();

			// Layout restoration
			this.MinimumSize = new System.Drawing.Size(mLeftExplorerWidth, 4 * mMainToolStrip.Height);
            this.Text = "Trace 2010";
            // Overrides the designer defaults, such as the bottom splitter starting collapsed,
            // with the splitter states and explorer sizes stored in GUIConfiguration.
            RestoreSerializedData();
		}

		/// <summary>
		/// Disposition of all resources.
		/// </summary>
		/// <param name="disposing">True to dispose all mmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The unsubscription below runs only on the disposing path; components is always
			// created by InitializeComponent, so in practice the condition reduces to the
			// disposing flag.
			if (disposing && (components != null))
			{
				components.Dispose();

				// Unsubscribe from value changes done within domains' command processing
				mTraceViewController.SerializeData -= new System.EventHandler(mTraceViewController_SerializeData);
				mTraceViewController.ToolbarUpdateRequired -= new JaldaNex.Trace.TraceViewController.UIUpdateEventHandler(this.mTraceViewController_ToolbarUpdateRequired);
				mTraceViewController.SearchTextChanged -= new System.EventHandler(this.mTraceViewController_SearchTextChanged);
                mTraceViewController.AnalyseBufferTimestampChanged -= new JaldaNex.Trace.TraceViewController.UIUpdateEventHandler(this.mTraceViewController_AnalyseBufferTimestampChanged);
                mTraceViewController.BufferStatusChanged -= new JaldaNex.Trace.TraceViewController.UIUpdateEventHandler(this.mTraceViewController_BufferStatusChanged);
				mTraceViewController.AdditionalViewStateChanged -= new System.EventHandler(mTraceViewController_AdditionalViewStateChanged);
				mTraceViewController.MainViewSelectionChanged -= new System.EventHandler(mTraceViewController_MainViewSelectionChanged);

				if (mTraceViewController.TraceHostApplication != null)
				{
					mTraceViewController.TraceHostApplication.MeasurementStarted -= new System.EventHandler(TraceHostApplication_MeasurementStarted);
				}

                // The toolbar's overflow drop-down is disposed explicitly here, in addition to the
                // components container and the base class cleanup.
                mMainToolStrip.OverflowButton.DropDown.Dispose();
			}

			// Runs on both the disposing and the finalizer path, after the managed cleanup above.
			base.Dispose(disposing);
		}
		#endregion

		#region Properties

        /// <summary>
        /// Creates the explorer panel on first access and adds it to Controls, so merely reading
        /// this property has the side effect of creating the panel. Callers such as
        /// InitializeExplorerArea only reach it when an explorer splitter is expanded.
        /// </summary>
        internal TraceExplorerPanel TraceExplorerPanel
		{
			get
			{
				if (mTraceExplorer == null)
				{
					mTraceExplorer = new TraceExplorerPanel(mTraceViewController);
					Controls.Add(mTraceExplorer);
					// A newly added control lands at the end of Controls, so the toolstrip is
					// moved back to the last index. In WinForms that index is the back of the
					// z-order, and its docked controls claim their edge before those with lower
					// indices.
					Controls.SetChildIndex(mMainToolStrip, this.Controls.Count - 1);
				}
				return mTraceExplorer;
			}
		}

		/// <summary>
		/// Creates the additional output view on first read; every read goes through this check, so
		/// code that only wants to act on an existing view uses mAdditionalOutputView directly.
		/// </summary>
		private TraceOutputView AdditionalOutputView
		{
			get
			{
				if (mAdditionalOutputView == null)
				{
					mAdditionalOutputView = new TraceOutputView(mTraceViewController, this);

					// The field is assigned before this line, so reading the property here returns
					// the new instance instead of creating another one.
					Controls.Add(AdditionalOutputView);
					Controls.SetChildIndex(mMainToolStrip, this.Controls.Count - 1); // Keep toolstrip always at last z-order
				}
				return mAdditionalOutputView;
			}
		}

		#endregion

		#region Advise and Unadvise

		/// <summary>
		/// Creates the main output view once and hosts the native control in it; a second call
		/// returns immediately and leaves the passed control unattached. The view fills the
		/// remaining client area and receives the shared context menu, whose content is rebuilt on
		/// every opening.
		/// </summary>
		internal void AdviseMainTraceView(Control nestedControl)
		{
			if (mMainOutputView != null)
			{
				// Display is already advised.
				return;
			}
			mMainOutputView = new TraceOutputView(mTraceViewController, this);
			mMainOutputView.Dock = System.Windows.Forms.DockStyle.Fill;

			Controls.Add(mMainOutputView);
			// Index 0 puts the fill-docked view at the front of the z-order, so it is laid out
			// last and fills only what the toolbar, splitters, explorer and additional view leave
			// free.
			Controls.SetChildIndex(mMainOutputView, 0);

			// Init native control and attach it to the output view.
			nestedControl.ContextMenuStrip = mContextMenuStrip;

			// The nested control is handed to the output view only after the view has been docked
			// and ordered in Controls.
			mMainOutputView.AddNestedControl(nestedControl);
		}

		/// <summary>
		/// Only detaches the native control; the main output view itself stays alive until
		/// CloseMainTraceView disposes it.
		/// </summary>
		internal void UnadviseMainTraceView()
		{
			if (mMainOutputView != null)
			{
				mMainOutputView.UnadviseNativeNestedControl();
			}
		}

		/// <summary>
		/// Goes through the TraceExplorerPanel property, so the explorer panel is created here if
		/// it does not exist yet.
		/// </summary>
		internal void AdviseNativeAnalysisTraceView(Control nestedControl)
		{
            this.TraceExplorerPanel.AddNestedControl(nestedControl, true);
		}

		/// <summary>
		/// Also goes through the TraceExplorerPanel property, so it creates the panel when none
		/// exists before detaching.
		/// </summary>
		internal void UnadviseNativeAnalysisTraceView()
		{
            this.TraceExplorerPanel.UnadviseNativeNestedControl();
		}

		/// <summary>
		/// The shared context menu is assigned first, then the native control is placed in the
		/// lazily created additional view, which is told about the buffer timestamp and sized to
		/// the stored ratio.
		/// </summary>
		internal void AdviseAdditionalTraceView(Control additionalView)
		{
			additionalView.ContextMenuStrip = mContextMenuStrip;

			AdditionalOutputView.AddNestedControl(additionalView);
			AdditionalOutputView.OnAnalyseBufferTimestampChanged(); // After advise the additional view shall be information about the new size
			// Applies mAdditionalOutputViewRelation to the current free space; without it a
			// freshly opened view keeps the zero width or height set in OpenTraceAdditionalView.
			AdjustAdditionalOutputViewSize();
		}

		/// <summary>
		/// Checks the field so that unadvising never creates an additional view just to detach from
		/// it.
		/// </summary>
		internal void UnadviseAdditionalTraceView()
		{
			if (mAdditionalOutputView != null)
			{
				mAdditionalOutputView.UnadviseNativeNestedControl();
			}
		}

		#endregion

		#region internals

		/// <summary>
		/// Expands the explorer on its remembered side if it is collapsed, switches it to the
		/// requested content, and then syncs the content buttons' check marks with the new state.
		/// </summary>
		internal void OpenTraceExplorerContent(TraceExplorerContent newContent)
		{
			OpenTraceExplorer();
			this.TraceExplorerPanel.OpenExplorerView(newContent);
			UpdateTraceExplorerToolbar();
		}
		#endregion

		#region Message handling

		/// <summary>
		/// Base processing runs first; afterwards the focus message triggers a TraceWindowActivated
		/// command to the controller, while every other message passes through unchanged.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);

			if (m.Msg == WM_FOCUS)
			{				
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.TraceWindowActivated));
			}
		}

		/// <summary>
		/// Notifies the controller that the main view is opening only once the window handle
		/// exists.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			mTraceViewController.OnMainViewOpening(); // Open the main view

		}

		/// <summary>
		/// Layout is saved to GUIConfiguration first, then the additional and main views and the
		/// explorer panel are closed and disposed.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed (e);

			StoreSerializedData();

			DisposeNestedControls();
		}

		/// <summary>
		/// Lets the controller request that the current splitter states and explorer sizes be
		/// written to GUIConfiguration at any time, not only on handle destruction.
		/// </summary>
		private void mTraceViewController_SerializeData(object sender, System.EventArgs e)
		{
			StoreSerializedData();
		}

		/// <summary>
		/// When a measurement starts, pause becomes available while marker navigation and the
		/// previous/next buttons are disabled; DoUICommandUpdate likewise enables the navigation
		/// buttons only while no measurement is running.
		/// </summary>
		private void TraceHostApplication_MeasurementStarted(object sender, System.EventArgs e)
		{
			mToolStripButtonPauseResume.Enabled = true;
			mToolStripButtonMarkerNav.Enabled = false;
			mToolStripButtonNavNext.Enabled = false;
			mToolStripButtonNavPrevious.Enabled = false;
		}

		/// <summary>
		/// Only the context-search command is queried, so the arguments hold a single entry and
		/// CommandUIs[0] is that entry. Its Visible and Enabled flags drive how the controller
		/// refills the context-search submenu with items wired to ContextSearch_Click.
		/// </summary>
		private void mTraceViewController_MainViewSelectionChanged(object sender, System.EventArgs e)
		{
			UpdateCommandUIArgs commandUIArgs = new UpdateCommandUIArgs(ControlCommand.ContextSearches);
			mTraceViewController.OnUpdateUICommand(commandUIArgs);
			mTraceViewController.OnUpdateDropDownItems(mContextSearchToolStripMenuItem, ControlCommand.ContextSearches, new EventHandler(ContextSearch_Click), commandUIArgs.CommandUIs[0].Visible, commandUIArgs.CommandUIs[0].Enabled);
		}

		/// <summary>
		/// If the controller still reports the additional view as enabled but no longer allows it,
		/// the view is closed first; the splitter button is then enabled only while additional
		/// views are allowed.
		/// </summary>
		private void mTraceViewController_AdditionalViewStateChanged(object sender, System.EventArgs e)
		{
			if (mTraceViewController.IsAdditionalViewEnabled && !mTraceViewController.IsAdditionalViewAllowed)
			{
				CloseAdditionalTraceView();
			}
			mToolStripButtonSplitter.Enabled = mTraceViewController.IsAdditionalViewAllowed;
		}

		/// <summary>
		/// Search enablement is re-evaluated on every buffer change; the notification is then
		/// routed to the main view when MainViewBuffer is true and otherwise to the additional
		/// view, and is dropped when the target view does not exist.
		/// </summary>
		private void mTraceViewController_BufferStatusChanged(object sender, UIUpdateInfoArgs e)
		{
			EnableSearch();

			if (e.MainViewBuffer)
			{
				if (mMainOutputView != null)
				{
					mMainOutputView.OnBufferStatusChanged();
				}
			}
			else
			{
				if (mAdditionalOutputView != null)
				{
					mAdditionalOutputView.OnBufferStatusChanged();
				}
			}
		}

		/// <summary>
		/// Routes the timestamp change to the output view owning the buffer by the MainViewBuffer
		/// flag; a missing target view means the notification is ignored.
		/// </summary>
		private void mTraceViewController_AnalyseBufferTimestampChanged(object sender, UIUpdateInfoArgs e)
		{
			if (e.MainViewBuffer)
			{
				if (mMainOutputView != null)
				{
					mMainOutputView.OnAnalyseBufferTimestampChanged();
				}
			}
			else
			{
				if (mAdditionalOutputView != null)
				{
					mAdditionalOutputView.OnAnalyseBufferTimestampChanged();
				}
			}
		}

		/// <summary>
		/// Reloads the combo box from the search history and then shows the first history entry as
		/// the current text; with an empty history the text is left as it was.
		/// </summary>
		private void mTraceViewController_SearchTextChanged(object sender, System.EventArgs e)
		{
			SearchTextUpdated();
			if (mToolStripComboBox.Items.Count > 0)
			{
                mToolStripComboBox.Text = mToolStripComboBox.Items[0].ToString();
			}
		}

		/// <summary>
		/// Passes false, so the toolbar is refreshed from the controller's current state without
		/// asking it to recompute, unlike OnLoad.
		/// </summary>
		private void mTraceViewController_ToolbarUpdateRequired(object sender, UIUpdateInfoArgs e)
		{
			DoUICommandUpdate(false);
		}

		/// <summary>
		/// Shared handler for the main toolstrip and the marker, global options, decimal places,
		/// splitter, font size and layout drop-downs. Items are matched by reference, and anything
		/// unmatched (separators, the combo box, parent drop-down buttons) does nothing.
		/// </summary>
		private void mMainToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == mToolStripButtonClearContent)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ClearContent));
			}
			else if (e.ClickedItem == mToolStripButtonPauseResume)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.PauseResume));
			}
			else if (e.ClickedItem == mToolStripButtonToggleDisplayMode)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ToggleDisplayMode));
			}
			else if (e.ClickedItem == mToolStripButtonToggleTimeMode)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ToggleTimeMode));
			}
			else if (e.ClickedItem == mToolStripButtonConfiguration)
			{
				// Opens configuration page 0 after releasing the toolbar's mouse capture.
				ShowConfigurationDialog();
			}
			else if (e.ClickedItem == mToolStripButtonLayoutLeft)
			{
				ShowTraceExplorerArea(ControlCommand.ExplorerLayoutLeft);
			}
			else if (e.ClickedItem == mToolStripButtonLayoutBottom)
			{
				ShowTraceExplorerArea(ControlCommand.ExplorerLayoutBottom);
			}
			else if (e.ClickedItem == mToolStripButtonHideTraceExplorer)
			{
				ShowTraceExplorerArea(ControlCommand.ExplorerLayoutHide);
			}
			else if (e.ClickedItem == mToolStripButtonHorizontalSplitter)
			{
				// The three splitter-menu items map to the two orientations and hiding of the
				// additional output view.
				ShowAdditionalTraceView(ControlCommand.AdditionalOutputHorizontal);
			}
			else if (e.ClickedItem == mToolStripButtonVerticalSplitter)
			{
				ShowAdditionalTraceView(ControlCommand.AdditionalOutputVertical);
			}
			else if (e.ClickedItem == mToolStripButtonSplitterHide)
			{
				ShowAdditionalTraceView(ControlCommand.AdditionalOutputHide);
			}
			else if (e.ClickedItem == mToolStripButtonFindDown)
			{
				// The toolbar's find-down button passes true as the search direction and find-up
				// passes false; pressing Return in the combo box also searches downward.
				SearchForText(true);
			}
			else if (e.ClickedItem == mToolStripButtonFindUp)
			{
				SearchForText(false);
			}
			else if (e.ClickedItem == mToolStripButtonToggleAnalysisFilter)
			{
				// ToggleAnalysisFilter both dispatches the command and notifies the controller
				// that the filter was toggled.
				ToggleAnalysisFilter();
			}
			else if (e.ClickedItem == mToolStripButtonIncreaseFontSize)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.IncreaseFontSize));
			}
			else if (e.ClickedItem == mToolStripButtonDecreaseFontSize)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.DecreaseFontSize));
			}
			else if (e.ClickedItem == mToolStripButtonDefaultFontSize)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SetDefaultFontSize));
			}
			else if (e.ClickedItem == mFontToolStripMenuItem)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.FontDialog));
			}
			else if (e.ClickedItem == mTraceHighlightingToolStripMenuItem)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.TraceHighlightingDialog));
			}
			else if (e.ClickedItem == mThreeDecimalPlacesFloatToolStripMenuItem)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ThreeDecimalPlacesFloat));
			}
			else if (e.ClickedItem == mSixDecimalPlacesFloatToolStripMenuItem)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SixDecimalPlacesFloat));
			}
			else if (e.ClickedItem == mSelectDecimalPlacesFloatToolStripMenuItem)
			{
				// Both "select" entries of the decimal places submenus and the global settings
				// item dispatch the same GlobalTraceSettingsSelect command.
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GlobalTraceSettingsSelect));
			}
			else if (e.ClickedItem == mThreeDecimalPlacesTimeToolStripMenuItem)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ThreeDecimalPlacesTime));
			}
			else if (e.ClickedItem == mSixDecimalPlacesTimeToolStripMenuItem)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SixDecimalPlacesTime));
			}
			else if (e.ClickedItem == mSelectDecimalPlacesTimeToolStripMenuItem)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GlobalTraceSettingsSelect));
			}
            else if (e.ClickedItem == mHistoryToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.DataHistorySettings));
            }
			else if (e.ClickedItem == mGlobalTraceSettingsToolStripMenuItem)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GlobalTraceSettingsSelect));
			}
			else if (e.ClickedItem == mToolStripButtonDetails)
			{
				// Each explorer content button toggles: clicking the content already shown in an
				// expanded explorer collapses it, and any other state opens the explorer with that
				// content.
				ToggleTraceExplorerContent(TraceExplorerContent.DetailView);
			}
			else if (e.ClickedItem == mToolStripButtonDiffView)
			{
				ToggleTraceExplorerContent(TraceExplorerContent.DifferenceView);
			}
			else if (e.ClickedItem == mToolStripButtonStatistics)
			{
				ToggleTraceExplorerContent(TraceExplorerContent.StatisticView);
			}
			else if (e.ClickedItem == mToolStripButtonAnalysisFilter)
			{
				ToggleTraceExplorerContent(TraceExplorerContent.AnalysisFilterView);
			}
			else if (e.ClickedItem == mToolstripButtonPredefFilter)
			{
				ToggleTraceExplorerContent(TraceExplorerContent.PredefinedFilterView);
			}			
			else if (e.ClickedItem == mToolStripButtonSearch)
			{
				ToggleTraceExplorerContent(TraceExplorerContent.SearchView);
			}
			else if (e.ClickedItem == mToolStripButtonClearFadedEvents)
			{
				// Dispatches the command that hides faded events; the button's Enabled state comes
				// from IsHideFadedEventsEnabled in DoUICommandUpdate.
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.HideFadedEvents));
			}
			else if (e.ClickedItem == mToolStripButtonGoToMarker)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GoToMarker));
			}
			else if (e.ClickedItem == mToolStripButtonNextMarker)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.NextMarker));
			}
			else if (e.ClickedItem == mToolStripButtonPreviousMarker)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.PreviousMarker));
			}
			else if (e.ClickedItem == mToolStripButtonNavPrevious)
			{
				// Buffer navigation buttons; they are enabled only while no measurement is running
				// and the controller allows a step in that direction.
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.NavigationPrevious));
			}
			else if (e.ClickedItem == mToolStripButtonNavNext)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.NavigationNext));
			}
		}

		private void mToolStripComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Return is handled, triggering a downward search with the combo box text; every
			// other key keeps the combo box's normal behavior because the event is not marked
			// handled.
			Keys k = e.KeyCode;
			switch (k)
			{
				case Keys.Return:
					SearchForText(true);
					return;

				default:
					break;
			}
		}

		/// <summary>
		/// ItemClicked on the context menu fires only for its top-level items; items inside the
		/// expand/collapse and import/export submenus are wired to ContextMenu_SubItemClicked
		/// instead, and both paths end in DispatchMenuItemCommand.
		/// </summary>
		private void ContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem != null)
			{
				DispatchMenuItemCommand(e.ClickedItem);
			}
		}

		/// <summary>
		/// Click handler for submenu items; the sender is the clicked item itself, which
		/// DispatchMenuItemCommand matches by reference.
		/// </summary>
		private void ContextMenu_SubItemClicked(object sender, System.EventArgs e)
		{
			ToolStripItem item = sender as ToolStripItem;
			if (item != null)
			{
				DispatchMenuItemCommand(item);
			}
		}

		/// <summary>
		/// Runs when the combo box drops down or loses focus, so the drop-down list always shows
		/// the service's current search history.
		/// </summary>
		private void mToolStripComboBox_SearchTextUpdated(object sender, System.EventArgs e)
		{
			SearchTextUpdated();
		}

		/// <summary>
		/// The designer fills the menu with every possible item, but each opening clears it and
		/// adds only the group matching what lies under the mouse: header items for a column
		/// header, the main group for trace output, marker items for the marker column. Any other
		/// part cancels the opening, so no menu appears.
		/// </summary>
		private void mContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			mContextMenuStrip.Items.Clear();
			HitTestPart part = ShowContextMenuOnHeader();

			e.Cancel = false;
			switch (part)
			{
				case HitTestPart.eHeader:
					UpdateHeaderContextMenu();
					break;
				case HitTestPart.eOutput:
					UpdateMainContextMenu();
					break;
                case HitTestPart.eMarkerColumn:
                    UpdateMarkerContextMenu();
                    break;
				default:
					e.Cancel = true;
					break;
			}
		}

		/// <summary>
		/// Shared by both explorer splitters. Only a user expanding with the mouse re-runs
		/// ShowTraceExplorerArea on the remembered side, which reapplies dock and size; expansion
		/// done in code, such as inside ShowTraceExplorerArea, does not re-enter. The content
		/// buttons are resynced in every case.
		/// </summary>
		private void Splitter_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
		{
            if (e.EventSource == eEventSource.Mouse && e.NewExpandedValue)
			{
				ShowTraceExplorerArea(mExplorerAreaIsLeft ? ControlCommand.ExplorerLayoutLeft : ControlCommand.ExplorerLayoutBottom);
			}
			UpdateTraceExplorerToolbar();
		}

		/// <summary>
		/// Shared by both explorer splitters; the vertical one records the panel's width and the
		/// horizontal one its height, so reopening and StoreSerializedData use the size the user
		/// dragged to.
		/// </summary>
		private void Splitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (sender.Equals(mVerticalSplitter))
			{
				mLeftExplorerWidth = TraceExplorerPanel.Size.Width;
			}
			else
			{
				mBottomExplorerHeight = TraceExplorerPanel.Size.Height;
			}
		}

		/// <summary>
		/// Places the two additional-view splitters right behind the main output view in Controls
		/// order; OpenTraceAdditionalView later puts the additional view right behind its splitter.
		/// With the main view at index 0, the horizontal splitter goes to 1 and the vertical to 2,
		/// so the view docks first, then its splitter, and the main view fills the rest.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			int i = Controls.GetChildIndex(mMainOutputView);
			Controls.SetChildIndex(mAdditionalHorizontalViewSplitter, i + 1);
			Controls.SetChildIndex(mAdditionalVerticalViewSplitter, i + 2);

			// Applies the restored splitter states to the layout, then refreshes search
			// availability, the toolbar from newly retrieved controller states, and the content
			// button check marks.
			InitializeExplorerArea();

			EnableSearch();
			DoUICommandUpdate(true);
			UpdateTraceExplorerToolbar();

			// Sets the watermark text shown in the search combo box while it is empty.
			Win32Utils.SetWatermark(mToolStripComboBox.ComboBox, ResourcesTrace.SearchTerm);
		}

		/// <summary>
		/// Rebuilds the column layout list on every opening so it reflects the controller's current
		/// layouts and the active one.
		/// </summary>
		private void mToolStripButtonColumnLayout_DropDownOpening(object sender, System.EventArgs e)
		{
			UpdateColumnLayouts();
		}

		/// <summary>
		/// Check marks mirror the explorer splitters: left or bottom is checked when that splitter
		/// is expanded, and hide is checked only when neither is.
		/// </summary>
		private void mToolStripDropDownButton_DropDownOpening(object sender, System.EventArgs e)
		{
			mToolStripButtonLayoutLeft.Checked = mVerticalSplitter.Expanded;
			mToolStripButtonLayoutBottom.Checked = mHorizontalSplitter.Expanded;
			mToolStripButtonHideTraceExplorer.Checked = !mVerticalSplitter.Expanded && !mHorizontalSplitter.Expanded;
		}

		/// <summary>
		/// A non-negative ItemID selects that column layout through the controller; a negative one
		/// is the configuration entry that UpdateColumnLayouts appends with ID -1, which opens
		/// configuration page 2. The list is rebuilt afterwards so the button shows the newly
		/// active layout.
		/// </summary>
		private void ColumnLayout_Click(object sender, System.EventArgs e)
		{
			TraceMenuItem tMenuItem = sender as TraceMenuItem;
			if (tMenuItem != null)
			{
				if (tMenuItem.ItemID >= 0)
				{
					mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.ColumnLayouts, tMenuItem.ItemID));
				}
				else
				{
					OpenConfigurationDialog(2);
				}
				UpdateColumnLayouts();
			}
		}

		/// <summary>
		/// A non-negative ItemID switches the input source through the controller; the list is
		/// refreshed in every case so the button picture, text and tooltip follow the checked
		/// source.
		/// </summary>
		private void InputSource_Click(object sender, System.EventArgs e)
		{
			TraceMenuItem tMenuItem = sender as TraceMenuItem;
			if (tMenuItem != null)
			{
				if (tMenuItem.ItemID >= 0)
				{
					mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.InputSource, tMenuItem.ItemID));
				}
                UpdateInputSources();
			}
		}

		/// <summary>
		/// Shows the trace overview help only when a host application exists; otherwise the help
		/// request does nothing here.
		/// </summary>
		private void TraceView_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			if (mTraceViewController.TraceHostApplication != null)
			{
				mTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.TraceOverview);
			}
		}
		#endregion

		#region Helper methods

		#region Layout
		/// <summary>
		/// Layout is suspended while both splitters and stored sizes are restored. The side is
		/// derived from the bottom splitter alone, so if neither splitter was stored as expanded
		/// the explorer side defaults to left.
		/// </summary>
		private void RestoreSerializedData()
		{
			SuspendLayout();
			// Restore from GUI config data
			mVerticalSplitter.Expanded = mTraceViewController.GUIConfiguration.VerticalSplitterExpanded;
			mLeftExplorerWidth = mTraceViewController.GUIConfiguration.VerticalSplitterPos;

			mHorizontalSplitter.Expanded = mTraceViewController.GUIConfiguration.HorizontalSplitterExpanded;
			mBottomExplorerHeight = mTraceViewController.GUIConfiguration.HorizontalSplitterPos;

			mExplorerAreaIsLeft = !mHorizontalSplitter.Expanded;
			ResumeLayout();
		}

		/// <summary>
		/// Stores the remembered sizes from the fields rather than the live panel size, so a panel
		/// that TraceView_Resize temporarily shrank still saves the height the user chose.
		/// </summary>
		private void StoreSerializedData()
		{
			mTraceViewController.GUIConfiguration.VerticalSplitterPos = mLeftExplorerWidth;
			mTraceViewController.GUIConfiguration.VerticalSplitterExpanded = mVerticalSplitter.Expanded;

			mTraceViewController.GUIConfiguration.HorizontalSplitterPos = mBottomExplorerHeight;
			mTraceViewController.GUIConfiguration.HorizontalSplitterExpanded = mHorizontalSplitter.Expanded;
		}

		/// <summary>
		/// Closes the additional view first and then the main view, each of which notifies the
		/// controller before disposal, and finally disposes and removes the explorer panel if it
		/// was ever created.
		/// </summary>
		private void DisposeNestedControls()
		{
			CloseAdditionalTraceView();
            CloseMainTraceView();

			if (mTraceExplorer != null)
			{
				mTraceExplorer.Dispose();
				Controls.Remove(mTraceExplorer); // Remove mTraceExplorer from the items collection
				mTraceExplorer = null;
			}		
		}

		/// <summary>
		/// An explorer restored as expanded is laid out through ShowTraceExplorerArea, which
		/// creates, docks and sizes the panel. Otherwise only the splitter on the remembered side
		/// is made visible, collapsed, so the user can expand it with the mouse, and the panel is
		/// not created yet.
		/// </summary>
		private void InitializeExplorerArea()
		{
			if (mVerticalSplitter.Expanded)
			{
				ShowTraceExplorerArea(ControlCommand.ExplorerLayoutLeft);
			}
			else if (mHorizontalSplitter.Expanded)
			{
				ShowTraceExplorerArea(ControlCommand.ExplorerLayoutBottom);
			}
			else
			{
				mVerticalSplitter.Visible = mExplorerAreaIsLeft;
				mHorizontalSplitter.Visible = !mExplorerAreaIsLeft;
			}
		}
		#endregion

		#region Additional Methods

        /// <summary>
        /// Rebuilds the input source drop-down from the controller's current list.
        /// </summary>
        internal void ResetInputSources()
        {
            UpdateInputSources();
        }

        /// <summary>
        /// Forwards the navigator visibility refresh to whichever output views exist.
        /// </summary>
        internal void UpdateBufferNavigatorVisible()
        {
            if (mMainOutputView != null)
            {
                mMainOutputView.UpdateBufferNavigatorVisible();
            }
            if (mAdditionalOutputView != null)
            {
                mAdditionalOutputView.UpdateBufferNavigatorVisible();
            }
        }

        /// <summary>
        /// Returns true when no controller is set; otherwise the controller's flag decides.
        /// </summary>
        internal bool IsBufferNavigatorVisible
        {
            get
            {
                if (mTraceViewController == null)
                {
                    // Shall usually but nerevr be the case, but normaly the visibility is not a good indicator whether the applicaiton has been closed, the UI
                    return true; 
                }
                return mTraceViewController.BufferNavigatorVisible;
            }
        }

        /// <summary>
        /// Maps every context-menu item to its action by reference. The two configuration items
        /// open pages 0 and 2 of the dialog directly, and the rest become controller commands.
        /// Parent items such as context search, quick highlighting and show marker are not listed,
        /// because their generated children carry their own click handlers.
        /// </summary>
        private void DispatchMenuItemCommand(ToolStripItem item)
        {
            if (item == mSetAsReferenceEventToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SetAsReferenceEvent));
            }
            else if (item == mFindReferenceEventToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.FindReferenceEvent));
            }
            else if (item == mConfigurationToolStripMenuItem)
            {
                OpenConfigurationDialog(0);
            }
            else if (item == mGlobalCursorToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ToggleGlobalCursorActive));
            }
            else if (item == mSortAscendingStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SortAscending));
            }
            else if (item == mSortsDescendingStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SortsDescending));
            }
            else if (item == mResetSortStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ResetSort));
            }
            else if (item == mRestoreSortStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.RestoreSort));
            }
            else if (item == mColumnWidthStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.AdaptColumnWidth));
            }
            else if (item == mResetColumnFiltersStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ResetColumnFilter));
            }
            else if (item == mFieldChooserToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.FieldChooser));
            }
            else if (item == mColumnsConfToolStripMenuItem)
            {
                OpenConfigurationDialog(2);
            }
            else if (item == mPauseToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.PauseResume));
            }
            else if (item == mClearAllToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ClearContent));
            }
            else if (item == mMarkAllToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.SelectAll));
            }
            else if (item == mTraceWindowCommentToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.WindowComment));
            }
            else if (item == mCopyToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.CopyToClipboard));
            }
            else if (item == mCopyAsTextToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.CopyAsText));
            }
            else if (item == mPinEventToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.PinEvent));
            }
            else if (item == mNewMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.NewMarker));
            }
            else if (item == mEditMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.EditMarker));
            }
            else if (item == mGoToMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GoToMarker));
            }
            else if (item == mPreviousMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.PreviousMarker));
            }
            else if (item == mNextMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.NextMarker));
            }
            else if (item == mRemoveMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.RemoveMarker));
            }
            else if (item == mRemoveAllMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.RemoveAllMarker));
            }
            else if (item == mShowAllMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ShowAllMarker));
            }
            else if (item == mHideMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.HideMarker));
            }
            else if (item == mHideAllMarkerToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.HideAllMarker));
            }
            else if (item == mExpandAllToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ExpandAll));
            }
            else if (item == mCollapseAllToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.CollapseAll));
            }
            else if (item == mExpandSimilarToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ExpandAllOfSameType));
            }
            else if (item == mExpandAllMarkedToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ExpandMarked));
            }
            else if (item == mImportToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.Import));
            }
            else if (item == mExportToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.Export));
            }
            else if (item == mExportSelectionToolStripMenuItem)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ExportSelection));
            }
        }

		/// <summary>
		/// Leaves the combo box unchanged when no search service exists; otherwise it fetches the
		/// history into a fresh list and replaces all combo box items in the order the service
		/// returns them.
		/// </summary>
		private void SearchTextUpdated()
		{
			if (mTraceViewController.TraceSearchService == null)
			{
				return;
			}
			List<string> history = new List<string>();
			mTraceViewController.TraceSearchService.GetSearchTextHistory(history);

            mToolStripComboBox.Items.Clear();

			foreach (string searchText in history)
			{
                mToolStripComboBox.Items.Add(searchText);
			}
		}

		/// <summary>
		/// Single path through which this control sends ControlCommand values to the controller.
		/// </summary>
		private void DispatchControlCommand(ControlCommandEventArgs e)
		{
			mTraceViewController.OnControlCommandClicked(e);
		}

		/// <summary>
		/// The toggle command is dispatched first and only then is the controller notified that the
		/// analysis filter was toggled.
		/// </summary>
		private void ToggleAnalysisFilter()
		{
			DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ToggleAnalysisFilter));
			mTraceViewController.OnAnalysisFilterToggled();
		}

		/// <summary>
		/// Releases the toolbar's mouse capture before the configuration dialog opens on page 0.
		/// </summary>
		private void ShowConfigurationDialog()
		{
			mMainToolStrip.Capture = false;

			OpenConfigurationDialog(0);
		}

		/// <summary>
		/// Collapses and hides the splitter and detaches the panel from it, so the other splitter
		/// can take over the same explorer panel.
		/// </summary>
		private void CloseExplorerArea(DevComponents.DotNetBar.ExpandableSplitter splitter)
		{
			splitter.Expanded = false;
			splitter.Visible = false;
			splitter.ExpandableControl = null;
		}

		/// <summary>
		/// The splitter is made visible before it is expanded, and the side is remembered from
		/// which splitter was opened.
		/// </summary>
		private void OpenExplorerArea(DevComponents.DotNetBar.ExpandableSplitter splitter)
		{
			splitter.Visible = true;
			splitter.Expanded = true;
			mExplorerAreaIsLeft = splitter.Equals(mVerticalSplitter);
		}

		#region TraceExplorer

		/// <summary>
		/// True when the explorer is open on either side; both splitters are never expanded
		/// together because opening one side closes the other first.
		/// </summary>
		private bool IsExplorerExpanded
		{
			get
			{
				return mVerticalSplitter.Expanded || mHorizontalSplitter.Expanded;
			}
		}
		/// <summary>
		/// Example: with the detail view shown in an expanded explorer, clicking Details collapses
		/// both splitters, while clicking Statistics keeps the area open and switches its content.
		/// The content buttons are resynced afterwards in both cases.
		/// </summary>
		private void ToggleTraceExplorerContent(TraceExplorerContent newContent)
		{
            if (this.TraceExplorerPanel.ActiveExplorerContent == newContent && IsExplorerExpanded)
			{
				mVerticalSplitter.Expanded = false;
				mHorizontalSplitter.Expanded = false;
			}
			else
			{
				OpenTraceExplorer();
                this.TraceExplorerPanel.OpenExplorerView(newContent);
			}
			UpdateTraceExplorerToolbar();
		}

		/// <summary>
		/// Expands the explorer only if the splitter on the remembered side is collapsed; an
		/// explorer that is already open is left alone.
		/// </summary>
		private void OpenTraceExplorer()
		{
			if (!mVerticalSplitter.Expanded && mExplorerAreaIsLeft)
			{
				ShowTraceExplorerArea(ControlCommand.ExplorerLayoutLeft);
			}
			else if (!mHorizontalSplitter.Expanded && !mExplorerAreaIsLeft)
			{
				ShowTraceExplorerArea(ControlCommand.ExplorerLayoutBottom);
			}
		}

		/// <summary>
		/// Returns before touching the property when the panel was never created, so no panel is
		/// created just to update check marks. A content button is checked only when its content is
		/// active and the explorer is expanded.
		/// </summary>
		private void UpdateTraceExplorerToolbar()
		{
			if (mTraceExplorer == null)
			{
				return;
			}
			bool expanded = this.IsExplorerExpanded;
            mToolStripButtonAnalysisFilter.Checked = (this.TraceExplorerPanel.ActiveExplorerContent == TraceExplorerContent.AnalysisFilterView) ? expanded : false;
            mToolstripButtonPredefFilter.Checked = (this.TraceExplorerPanel.ActiveExplorerContent == TraceExplorerContent.PredefinedFilterView) ? expanded : false;
            mToolStripButtonDetails.Checked = (this.TraceExplorerPanel.ActiveExplorerContent == TraceExplorerContent.DetailView) ? expanded : false;
            mToolStripButtonStatistics.Checked = (this.TraceExplorerPanel.ActiveExplorerContent == TraceExplorerContent.StatisticView) ? expanded : false;
            mToolStripButtonDiffView.Checked = (this.TraceExplorerPanel.ActiveExplorerContent == TraceExplorerContent.DifferenceView) ? expanded : false;
            mToolStripButtonSearch.Checked = (this.TraceExplorerPanel.ActiveExplorerContent == TraceExplorerContent.SearchView) ? expanded : false;
		}

		/// <summary>
		/// Hide only collapses both splitters and keeps their visibility and the remembered side,
		/// so a mouse expand later reopens the same layout. Left and bottom close the other
		/// splitter, dock and size the panel, attach it to the chosen splitter, open it, and then
		/// resize the additional view for the changed free space.
		/// </summary>
		private void ShowTraceExplorerArea(ControlCommand command)
		{
			if (command == ControlCommand.ExplorerLayoutHide)
			{
				mVerticalSplitter.Expanded = false;
				mHorizontalSplitter.Expanded = false;
			}
			else if (command == ControlCommand.ExplorerLayoutLeft)
			{
				CloseExplorerArea(mHorizontalSplitter);				
				TraceExplorerPanel.Dock = DockStyle.Left;
				if (mLeftExplorerWidth < DefaultExplorerAreaWidth)
				{
					mLeftExplorerWidth = DefaultExplorerAreaWidth;
				}
				TraceExplorerPanel.Size = new Size(mLeftExplorerWidth, TraceExplorerPanel.Size.Height);
				mVerticalSplitter.ExpandableControl = TraceExplorerPanel;

				OpenExplorerArea(mVerticalSplitter);
				AdjustAdditionalOutputViewSize();
			}
			else if (command == ControlCommand.ExplorerLayoutBottom)
			{
				CloseExplorerArea(mVerticalSplitter);
				TraceExplorerPanel.Dock = DockStyle.Bottom;
				if (mBottomExplorerHeight < DefaultExplorerAreaHeight)
				{
					mBottomExplorerHeight = DefaultExplorerAreaHeight;
				}
				// The bottom panel is capped at half of the space below the toolbar: with Height
				// 400 and a 25-pixel toolbar the cap is 187, so a stored 250 becomes 187, while a
				// stored 10 was already raised to 30 above.
				mBottomExplorerHeight = Math.Min(mBottomExplorerHeight, (Height - mMainToolStrip.Height) / 2);
				TraceExplorerPanel.Size = new Size(TraceExplorerPanel.Size.Width, mBottomExplorerHeight);
				mHorizontalSplitter.ExpandableControl = TraceExplorerPanel;

				OpenExplorerArea(mHorizontalSplitter);
				AdjustAdditionalOutputViewSize();
			}
		}

		#endregion

		#region Additional output

		/// <summary>
		/// Needs an existing main output view and returns silently otherwise. The view starts with
		/// zero width or height in the split direction and is docked right or bottom;
		/// AdjustAdditionalOutputViewSize gives it its real size later.
		/// </summary>
		private void OpenTraceAdditionalView(DevComponents.DotNetBar.ExpandableSplitter splitter)
		{
			if (mMainOutputView == null)
			{
				return;
			}

			splitter.ExpandableControl = AdditionalOutputView;
			splitter.Visible = true;
			splitter.Expanded = true;
			mAdditionalOutputViewIsVertical = splitter.Equals(mAdditionalVerticalViewSplitter);
			if (mAdditionalOutputViewIsVertical)
			{
				AdditionalOutputView.Size = new Size(0, mMainOutputView.Height);
				AdditionalOutputView.Dock = DockStyle.Right;
			}
			else
			{
				AdditionalOutputView.Size = new Size(mMainOutputView.Width, 0);
				AdditionalOutputView.Dock = DockStyle.Bottom;
			}
			// Putting the view right behind its splitter in Controls order lets the view dock at
			// the edge first, then the splitter beside it, with the main view filling the rest.
			Controls.SetChildIndex(AdditionalOutputView, Controls.GetChildIndex(splitter) + 1);
		}

		/// <summary>
		/// True when the additional view is open in either orientation.
		/// </summary>
		private bool IsTraceAdditionalViewExpanded
		{
			get
			{
				return mAdditionalHorizontalViewSplitter.Expanded || mAdditionalVerticalViewSplitter.Expanded;
			}
		}

		/// <summary>
		/// Reacts only to mouse input: expanding reopens the view in its remembered orientation,
		/// and collapsing closes and disposes it through the horizontal splitter.
		/// </summary>
		private void mAdditionalHorizontalViewSplitter_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
		{
			if (e.EventSource == eEventSource.Mouse)
			{
				if (e.NewExpandedValue)
				{
					OpenAdditionalTraceView();
				}
				else
				{
					CloseAdditionalTraceView(mAdditionalHorizontalViewSplitter);
				}
			}
		}

		/// <summary>
		/// Same as the horizontal handler but for the vertical splitter; expansion done in code is
		/// ignored here as well.
		/// </summary>
		private void mAdditionalVerticalViewSplitter_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
		{
			if (e.EventSource == eEventSource.Mouse)
			{
				if (e.NewExpandedValue)
				{
					OpenAdditionalTraceView();
				}
				else
				{
					CloseAdditionalTraceView(mAdditionalVerticalViewSplitter);
				}
			}
		}

		/// <summary>
		/// Does nothing when no additional splitter is expanded; otherwise closes the view through
		/// the splitter that matches the remembered orientation.
		/// </summary>
		private void CloseAdditionalTraceView()
		{
			if (IsTraceAdditionalViewExpanded)
			{
				if (mAdditionalOutputViewIsVertical)
				{
					CloseAdditionalTraceView(mAdditionalVerticalViewSplitter);
				}
				else
				{
					CloseAdditionalTraceView(mAdditionalHorizontalViewSplitter);
				}
			}
		}

        /// <summary>
        /// Notifies the controller before disposing the main view and clears the field, so later
        /// null checks skip it.
        /// </summary>
        private void CloseMainTraceView()
        {
            if (mMainOutputView != null)
            {
                mTraceViewController.OnMainViewClosing();
                mMainOutputView.Dispose();
                mMainOutputView = null;
            }
        }

		/// <summary>
		/// Does nothing when the controller reports the additional view as not enabled, leaving the
		/// splitter untouched. Otherwise it hides and detaches the splitter, disposes the view
		/// after notifying the controller, and finally dispatches AdditionalOutputHide.
		/// </summary>
		private void CloseAdditionalTraceView(DevComponents.DotNetBar.ExpandableSplitter splitter)
		{
			if (!mTraceViewController.IsAdditionalViewEnabled)
			{
				return;
			}

			splitter.Expanded = false;
			splitter.Visible = false;
			splitter.ExpandableControl = null;

			if (mAdditionalOutputView != null)
			{
				mTraceViewController.OnAdditionalViewClosing();
				mAdditionalOutputView.Dispose();
				mAdditionalOutputView = null;
			}
			mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.AdditionalOutputHide));
		}

		/// <summary>
		/// Moves the existing additional view from the source splitter to the destination without
		/// disposing it, keeping the current ratio; the source splitter is always cleared, and the
		/// destination is opened only when a view exists.
		/// </summary>
		private void ReassignAdditionalTraceView(DevComponents.DotNetBar.ExpandableSplitter sSplitter, DevComponents.DotNetBar.ExpandableSplitter dSplitter)
		{
			if (!mTraceViewController.IsAdditionalViewEnabled)
			{
				return;
			}

			sSplitter.Expanded = false;
			sSplitter.Visible = false;
			sSplitter.ExpandableControl = null;

			if (mAdditionalOutputView != null)
			{
				OpenTraceAdditionalView(dSplitter);
				AdjustAdditionalOutputViewSize();
			}
		}

		/// <summary>
		/// Reopens the additional view in its last orientation if the splitter for that orientation
		/// is collapsed.
		/// </summary>
		private void OpenAdditionalTraceView()
		{
			if (!mAdditionalVerticalViewSplitter.Expanded && mAdditionalOutputViewIsVertical)
			{
				ShowAdditionalTraceView(ControlCommand.AdditionalOutputVertical);
			}
			else if (!mAdditionalHorizontalViewSplitter.Expanded && !mAdditionalOutputViewIsVertical)
			{
				ShowAdditionalTraceView(ControlCommand.AdditionalOutputHorizontal);
			}
		}

		/// <summary>
		/// Requesting the orientation already open returns without notifying the controller.
		/// Switching orientation reuses the existing view and keeps its ratio, while a fresh
		/// opening resets the ratio to 0.5. Hiding goes through CloseAdditionalTraceView, which
		/// dispatches its own hide command.
		/// </summary>
		private void ShowAdditionalTraceView(ControlCommand command)
		{
			if (command == ControlCommand.AdditionalOutputHide)
			{
				CloseAdditionalTraceView();
			}
			else if (command == ControlCommand.AdditionalOutputVertical)
			{
				if (mAdditionalVerticalViewSplitter.Expanded)
				{
					return;
				}

				if (mAdditionalHorizontalViewSplitter.Expanded)
				{
					ReassignAdditionalTraceView(mAdditionalHorizontalViewSplitter, mAdditionalVerticalViewSplitter);
				}
				else
				{
					mAdditionalOutputViewRelation = 0.5;
					OpenTraceAdditionalView(mAdditionalVerticalViewSplitter);
				}
				mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(command));
			}
			else if (command == ControlCommand.AdditionalOutputHorizontal)
			{
				if (mAdditionalHorizontalViewSplitter.Expanded)
				{
					return;
				}

				if (mAdditionalVerticalViewSplitter.Expanded)
				{
					ReassignAdditionalTraceView(mAdditionalVerticalViewSplitter, mAdditionalHorizontalViewSplitter);
				}
				else
				{
					mAdditionalOutputViewRelation = 0.5;
					OpenTraceAdditionalView(mAdditionalHorizontalViewSplitter);
				}
				mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(command));
			}
		}

		#endregion

		/// <summary>
		/// Returns the toolbar button for the four toggle commands it knows and null for any other
		/// command.
		/// </summary>
		private ToolStripButton TBButtonByControlCommand(ControlCommand cmd)
		{
			ToolStripButton button = null;
			switch (cmd)
			{
				case ControlCommand.PauseResume:
					button = mToolStripButtonPauseResume;
					break;
				case ControlCommand.ToggleDisplayMode:
					button = mToolStripButtonToggleDisplayMode;
					break;
				case ControlCommand.ToggleTimeMode:
					button = mToolStripButtonToggleTimeMode;
					break;
				case ControlCommand.ToggleAnalysisFilter:
					button = mToolStripButtonToggleAnalysisFilter;
					break;
				default:
					break;
			}

			return button;
		}

		/// <summary>
		/// Adds the main group back to the cleared menu and then sets visibility, enabled and
		/// checked states from the controller's answers for the queried commands. Some items take
		/// their state from measurement status instead of the answer.
		/// </summary>
		private void UpdateMainContextMenu()
		{
			ToolStripItemCollection items = mContextMenuStrip.Items;

			items.AddRange(new ToolStripItem[] { mConfigurationToolStripMenuItem,
												 toolStripMenuItem6,
												 mPauseToolStripMenuItem,
												 mClearAllToolStripMenuItem,
												 toolStripMenuItem7,
												 mNewMarkerToolStripMenuItem,
												 mPinEventToolStripMenuItem,
												 mSetAsReferenceEventToolStripMenuItem,
												 mFindReferenceEventToolStripMenuItem,
												 mContextSearchToolStripMenuItem,
												 mQuickHLToolStripMenuItem,
												 toolStripMenuItem1,
                                                 mExpandCollapseToolStripMenuItem,
												 mMarkAllToolStripMenuItem,
												 mCopyToolStripMenuItem,
												 mCopyAsTextToolStripMenuItem,
												 mImportExportToolStripMenuItem,
												 mMainSeparator1,
												 mGlobalCursorToolStripMenuItem,
												 mMainSeparator2,
												 mTraceWindowCommentToolStripMenuItem });


			// Obtain allowed commands
			UpdateCommandUIArgs commandUIArgs = new UpdateCommandUIArgs(ControlCommand.SetAsReferenceEvent, 
				                                                        ControlCommand.FindReferenceEvent, 
																		ControlCommand.ToggleGlobalCursorActive, 
				                                                        ControlCommand.PauseResume, 
																		ControlCommand.SelectAll, 
																		ControlCommand.CopyToClipboard, 
																		ControlCommand.ContextSearches,
																		ControlCommand.QuickHLMessages,
																		ControlCommand.PinEvent,
																		ControlCommand.ExpandAll,
																		ControlCommand.ExpandAllOfSameType,
																		ControlCommand.ExpandMarked,
																		ControlCommand.CollapseAll,
																		ControlCommand.CopyAsText,
																		ControlCommand.ToggleDisplayMode,
																		ControlCommand.NewMarker,
                                                                        ControlCommand.ImportExport,
                                                                        ControlCommand.WindowComment);
			// The controller fills CommandUIs for the requested commands; only the entries handled
			// in the loop below affect the menu.
			mTraceViewController.OnUpdateUICommand(commandUIArgs);

			// Convert them to commands
			foreach (CommandUI commandUI in commandUIArgs.CommandUIs)
			{
				// The checked state of ToggleDisplayMode swaps item sets: when checked, the
				// reference-event items and expand-similar are shown; when not, pin event and
				// expand all are shown instead.
				if (commandUI.ControlCommand == ControlCommand.ToggleDisplayMode)
				{
					mPinEventToolStripMenuItem.Visible = !commandUI.Checked;
					mExpandAllToolStripMenuItem.Visible = !commandUI.Checked;
					mSetAsReferenceEventToolStripMenuItem.Visible = commandUI.Checked;
					mFindReferenceEventToolStripMenuItem.Visible = commandUI.Checked;
					mExpandSimilarToolStripMenuItem.Visible = commandUI.Checked;
				}
				else if (commandUI.ControlCommand == ControlCommand.SetAsReferenceEvent)
				{
					mSetAsReferenceEventToolStripMenuItem.Enabled = commandUI.Enabled;
					mSetAsReferenceEventToolStripMenuItem.Checked = commandUI.Checked;
				}
				else if (commandUI.ControlCommand == ControlCommand.FindReferenceEvent)
				{
					mFindReferenceEventToolStripMenuItem.Enabled = commandUI.Enabled;					
				}
				else if (commandUI.ControlCommand == ControlCommand.ToggleGlobalCursorActive)
				{
					mMainSeparator1.Visible = commandUI.Visible;
					mGlobalCursorToolStripMenuItem.Visible = commandUI.Visible;

					// Global cursor is enabled only while no measurement is running, regardless of
					// the Enabled flag the controller returns; its separator follows the item's
					// visibility.
					mGlobalCursorToolStripMenuItem.Enabled = !mTraceViewController.MeasurementRunning;
					mGlobalCursorToolStripMenuItem.Checked = commandUI.Checked;
				}
				else if (commandUI.ControlCommand == ControlCommand.PauseResume)
				{
					// Pause is enabled only during a running measurement; its check mark shows the
					// paused state.
					mPauseToolStripMenuItem.Enabled = mTraceViewController.MeasurementRunning;
					mPauseToolStripMenuItem.Checked = commandUI.Checked;
				}
				else if (commandUI.ControlCommand == ControlCommand.SelectAll)
				{
					mMarkAllToolStripMenuItem.Enabled = commandUI.Enabled;
				}
				else if (commandUI.ControlCommand == ControlCommand.CopyToClipboard)
				{
					mCopyToolStripMenuItem.Visible = commandUI.Visible;
					mCopyToolStripMenuItem.Enabled = commandUI.Enabled;
				}
				else if (commandUI.ControlCommand == ControlCommand.CopyAsText)
				{
					mCopyAsTextToolStripMenuItem.Enabled = commandUI.Enabled;
				}
				else if (commandUI.ControlCommand == ControlCommand.ContextSearches)
				{
					// The controller regenerates the context-search submenu, wiring each generated
					// item to ContextSearch_Click.
					mTraceViewController.OnUpdateDropDownItems(mContextSearchToolStripMenuItem, ControlCommand.ContextSearches, new System.EventHandler(ContextSearch_Click), commandUI.Visible, commandUI.Enabled);
				}
				else if (commandUI.ControlCommand == ControlCommand.QuickHLMessages)
				{
					mTraceViewController.OnUpdateDropDownItems(mQuickHLToolStripMenuItem, ControlCommand.QuickHLMessages, new System.EventHandler(QuickHL_Click), commandUI.Visible, commandUI.Enabled);
				}
				else if (commandUI.ControlCommand == ControlCommand.PinEvent)
				{
					mPinEventToolStripMenuItem.Enabled = commandUI.Enabled;
					mPinEventToolStripMenuItem.Checked = commandUI.Checked;
				}
				else if (commandUI.ControlCommand == ControlCommand.ExpandAll)
				{
					mExpandAllToolStripMenuItem.Enabled = commandUI.Enabled;
				}
				else if (commandUI.ControlCommand == ControlCommand.ExpandAllOfSameType)
				{
					mExpandSimilarToolStripMenuItem.Enabled = commandUI.Enabled;
				}
				else if (commandUI.ControlCommand == ControlCommand.ExpandMarked)
				{
					mExpandAllMarkedToolStripMenuItem.Enabled = commandUI.Enabled;
				}
				else if (commandUI.ControlCommand == ControlCommand.CollapseAll)
				{
					mCollapseAllToolStripMenuItem.Enabled = commandUI.Enabled;
				}
				else if (commandUI.ControlCommand == ControlCommand.NewMarker)
				{
					mNewMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
					mNewMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.ImportExport)
                {
                    mImportExportToolStripMenuItem.Enabled = commandUI.Enabled;
                    mImportExportToolStripMenuItem.Visible = commandUI.Visible;
                }
				else if (commandUI.ControlCommand == ControlCommand.WindowComment)
                {
                    mMainSeparator2.Visible = commandUI.Visible;
					mTraceWindowCommentToolStripMenuItem.Visible = commandUI.Visible;
				}
			}
            // Import is enabled only with no running measurement and while IsLoggingImportAllowed
            // is true.
            mImportToolStripMenuItem.Enabled = !mTraceViewController.MeasurementRunning && mTraceViewController.IsLoggingImportAllowed;
            // Export items start out enabled only without a running measurement; opening the
            // import/export submenu then overwrites them with the controller's answers, while
            // import keeps this value.
            mExportToolStripMenuItem.Enabled = !mTraceViewController.MeasurementRunning;
            mExportSelectionToolStripMenuItem.Enabled = !mTraceViewController.MeasurementRunning;
		}

        /// <summary>
        /// Runs when the import/export submenu opens, after the main menu was built, so the
        /// controller's Export and ExportSelection answers replace the enabled states set in
        /// UpdateMainContextMenu.
        /// </summary>
        private void mImportExportToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Obtain allowed commands
            UpdateCommandUIArgs commandUIArgs = new UpdateCommandUIArgs(ControlCommand.Export, ControlCommand.ExportSelection);
            mTraceViewController.OnUpdateUICommand(commandUIArgs);

            // Convert them to commands
            foreach (CommandUI commandUI in commandUIArgs.CommandUIs)
            {
                if (commandUI.ControlCommand == ControlCommand.Export)
                {
                    mExportToolStripMenuItem.Enabled = commandUI.Enabled;
                }
                else if (commandUI.ControlCommand == ControlCommand.ExportSelection)
                {
                    mExportSelectionToolStripMenuItem.Enabled = commandUI.Enabled;
                }
            }
        }

        /// <summary>
        /// Adds the marker group back to the cleared menu. Separators 1 and 3 follow the visibility
        /// of the group they introduce, go-to and show, while separators 2 and 4 are not changed
        /// here.
        /// </summary>
        private void UpdateMarkerContextMenu()
        {
            ToolStripItemCollection items = mContextMenuStrip.Items;

            items.AddRange(new ToolStripItem[] {	mNewMarkerToolStripMenuItem, 
												    mEditMarkerToolStripMenuItem, 
                                                    mMarkerSeparator1,
												    mGoToMarkerToolStripMenuItem, 
												    mNextMarkerToolStripMenuItem, 
												    mPreviousMarkerToolStripMenuItem, 
                                                    mMarkerSeparator2,
												    mRemoveMarkerToolStripMenuItem, 
												    mRemoveAllMarkerToolStripMenuItem,
                                                    mMarkerSeparator3,
												    mShowMarkerToolStripMenuItem, 
												    mShowAllMarkerToolStripMenuItem,
                                                    mMarkerSeparator4,
												    mHideMarkerToolStripMenuItem, 
												    mHideAllMarkerToolStripMenuItem });

            // Obtain allowed commands
            UpdateCommandUIArgs commandUIArgs = new UpdateCommandUIArgs(ControlCommand.NewMarker, 
                                                                        ControlCommand.EditMarker, 
                                                                        ControlCommand.GoToMarker, 
                                                                        ControlCommand.NextMarker, 
                                                                        ControlCommand.PreviousMarker, 
                                                                        ControlCommand.RemoveMarker, 
                                                                        ControlCommand.RemoveAllMarker,
                                                                        ControlCommand.ShowMarker,
                                                                        ControlCommand.HideMarker,
                                                                        ControlCommand.HideAllMarker);
            // Show-all is not queried separately; it takes its state from the ShowMarker answer in
            // the loop below.
            mTraceViewController.OnUpdateUICommand(commandUIArgs);

            // Convert them to commands
            foreach (CommandUI commandUI in commandUIArgs.CommandUIs)
            {
                if (commandUI.ControlCommand == ControlCommand.NewMarker)
                {
                    mNewMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mNewMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.EditMarker)
                {
                    mEditMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mEditMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.GoToMarker)
                {
                    mGoToMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mGoToMarkerToolStripMenuItem.Visible = commandUI.Visible;
                    mMarkerSeparator1.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.NextMarker)
                {
                    mNextMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mNextMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.PreviousMarker)
                {
                    mPreviousMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mPreviousMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.RemoveMarker)
                {
                    mRemoveMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mRemoveMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.RemoveAllMarker)
                {
                    mRemoveAllMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mRemoveAllMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.HideMarker)
                {
                    mHideMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mHideMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.ShowMarker)
                {
                    // The controller regenerates the show-marker submenu with ShowMarker_Click
                    // handlers; show-all and its separator share the same visible and enabled
                    // flags.
                    mTraceViewController.OnUpdateDropDownItems(mShowMarkerToolStripMenuItem, ControlCommand.ShowMarker, new System.EventHandler(ShowMarker_Click), commandUI.Visible, commandUI.Enabled);
                    mShowAllMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mShowAllMarkerToolStripMenuItem.Visible = commandUI.Visible;
                    mMarkerSeparator3.Visible = commandUI.Visible;
                }
                else if (commandUI.ControlCommand == ControlCommand.HideAllMarker)
                {
                    mHideAllMarkerToolStripMenuItem.Enabled = commandUI.Enabled;
                    mHideAllMarkerToolStripMenuItem.Visible = commandUI.Visible;
                }
            }
        }

		/// <summary>
		/// Adds the header group back to the cleared menu; only the five sort and filter commands
		/// are queried, so column width, field chooser and column configuration are not adjusted
		/// here.
		/// </summary>
		private void UpdateHeaderContextMenu()
		{
			ToolStripItemCollection items = mContextMenuStrip.Items;

			items.AddRange(new ToolStripItem[] { mSortAscendingStripMenuItem, 
												mSortsDescendingStripMenuItem, 
												mResetSortStripMenuItem, 
                                                mRestoreSortStripMenuItem,
                                                mHeaderSeparator1,
												mColumnWidthStripMenuItem,
                                                mHeaderSeparator2,
												mResetColumnFiltersStripMenuItem,
                                                mHeaderSeparator3,
												mFieldChooserToolStripMenuItem, 
												mColumnsConfToolStripMenuItem });

			// Obtain allowed commands
			UpdateCommandUIArgs commandUIArgs = new UpdateCommandUIArgs(ControlCommand.SortAscending, 
				                                                        ControlCommand.SortsDescending, 
				                                                        ControlCommand.ResetSort,
                                                                        ControlCommand.RestoreSort, 
				                                                        ControlCommand.ResetColumnFilter);
			mTraceViewController.OnUpdateUICommand(commandUIArgs);

			// Convert them to commands
			foreach (CommandUI commandUI in commandUIArgs.CommandUIs)
			{
				if (commandUI.ControlCommand == ControlCommand.SortAscending)
				{
					mSortAscendingStripMenuItem.Enabled = commandUI.Enabled;
				}
				else if (commandUI.ControlCommand == ControlCommand.SortsDescending)
				{
					mSortsDescendingStripMenuItem.Enabled = commandUI.Enabled;
				}
				else if (commandUI.ControlCommand == ControlCommand.ResetSort)
				{
					mResetSortStripMenuItem.Enabled = commandUI.Enabled;
					mResetSortStripMenuItem.Visible = commandUI.Visible;
				}
				else if (commandUI.ControlCommand == ControlCommand.RestoreSort)
				{
					mRestoreSortStripMenuItem.Enabled = commandUI.Enabled;
					mRestoreSortStripMenuItem.Visible = commandUI.Visible;
				}
				else if (commandUI.ControlCommand == ControlCommand.ResetColumnFilter)
				{
					mResetColumnFiltersStripMenuItem.Enabled = commandUI.Enabled;
				}
			}			
		}

		/// <summary>
		/// Hit-tests both output views despite its name. The main view is asked first, only when
		/// the mouse lies inside its client rectangle; if that yields an unknown part and an
		/// additional view exists, it is asked next with the main-view flag false. The controller
		/// writes the part under the mouse into the arguments.
		/// </summary>
		private HitTestPart ShowContextMenuOnHeader()
		{
			HitTestPart result = HitTestPart.eUnknownPart;

            if (mMainOutputView != null)
            {
                if (mMainOutputView.ClientRectangle.Contains(mMainOutputView.CurrentMousePosition))
                {
                    ContextMenuPosArgs contextMenuPosArgs = new ContextMenuPosArgs(mMainOutputView.CurrentMousePosition, ControlCommand.MainContextMenu, true);
                    mTraceViewController.OnShowMainContextMenu(contextMenuPosArgs);

                    result = contextMenuPosArgs.HitTestTracePart;
                }
            }

			if (result == HitTestPart.eUnknownPart && mAdditionalOutputView != null)
			{
				ContextMenuPosArgs contextMenuPosArgs = new ContextMenuPosArgs(mAdditionalOutputView.CurrentMousePosition, ControlCommand.MainContextMenu, false);
				mTraceViewController.OnShowMainContextMenu(contextMenuPosArgs);

				result = contextMenuPosArgs.HitTestTracePart;				
			}

			return result;
		}

		/// <summary>
		/// Example: a 20-character layout name shows as its first 15 characters plus "...", 18
		/// characters in all, while the tooltip always holds the full name after the resource
		/// prefix.
		/// </summary>
		private void AdjustColumnLayoutToolStripDropDownButtonName(string name)
		{
			// Since there is not always enough space for the entire column layout path, 
			// we only take the short version in the toolbar and display remaining parts as tool tip.
			if (name.Length > 15)
			{
				mToolStripButtonColumnLayout.Text = name.Substring(0, 15) + "...";
			}
			else
			{
				mToolStripButtonColumnLayout.Text = name;
			}
			mToolStripButtonColumnLayout.ToolTipText = ResourcesTrace.mCurrentColumnLayoutStr + name;
		}

		/// <summary>
		/// An empty or null tooltip leaves only the source label; any other text is appended after
		/// a colon.
		/// </summary>
		private void AdjustSourceInputToolStripDropDownTooltip(string tooltipText)
		{
			if ( string.IsNullOrEmpty(tooltipText) )
			{
				mToolStripButtonInputSource.ToolTipText = ResourcesTrace.Source;				
			}
			else
			{
                mToolStripButtonInputSource.ToolTipText = ResourcesTrace.Source + ": " + tooltipText;
			}
		}

		/// <summary>
		/// The controller refills the drop-down with the current layouts, then the configuration
		/// entry with ID -1 is appended. The loop casts every item to TraceMenuItem, so the list
		/// must hold only such items. Image IDs 0 and 1 get the unlocked and locked icons, and the
		/// checked layout's image and name are copied onto the toolbar button.
		/// </summary>
		private void UpdateColumnLayouts()
		{
			mTraceViewController.OnUpdateDropDownItems(mToolStripButtonColumnLayout, ControlCommand.ColumnLayouts, new EventHandler(ColumnLayout_Click), true, true);
			// Entry that allows opening the configuration dialog
            TraceMenuItem tTraceMenuItem = new TraceMenuItem(-1, ResourcesTrace.LayoutConfiguration, "", true, false, true, -1, Keys.None);
			tTraceMenuItem.Click += new EventHandler(ColumnLayout_Click);
			mToolStripButtonColumnLayout.DropDownItems.Add(tTraceMenuItem);
			// Config dialog entry gets other icon than the column layout list
			foreach (TraceMenuItem columnLayoutMenuItem in mToolStripButtonColumnLayout.DropDownItems)
			{
				if (columnLayoutMenuItem.ImageID == 0)
				{
					columnLayoutMenuItem.Image = ResourcesTrace.ColumnView;
				}
				else if (columnLayoutMenuItem.ImageID == 1)
				{
					columnLayoutMenuItem.Image = ResourcesTrace.ColumnViewLocked;
				}

				if (columnLayoutMenuItem.Checked)
				{
					mToolStripButtonColumnLayout.Image = columnLayoutMenuItem.Image;
					AdjustColumnLayoutToolStripDropDownButtonName(columnLayoutMenuItem.Text);
				}
			}

		}

        /// <summary>
        /// The drop-down is enabled only when switching input sources is allowed. Items other than
        /// ID 0 get the import icon, and the checked item supplies the button's image, text and
        /// tooltip. An empty list hides the button, even after DoUICommandUpdate made it visible.
        /// </summary>
        private void UpdateInputSources()
        {
            mTraceViewController.OnUpdateDropDownItems(mToolStripButtonInputSource, ControlCommand.InputSource, new EventHandler(InputSource_Click), mTraceViewController.IsInputSourceSwitchAllowed, true);
            if (mToolStripButtonInputSource.DropDownItems.Count > 0)
            {
                foreach (TraceMenuItem tTraceMenuItem in mToolStripButtonInputSource.DropDownItems)
                {
                    if (tTraceMenuItem.ItemID != 0)
                    {
                        tTraceMenuItem.Image = ResourcesTrace.Import;
                    }

                    if (tTraceMenuItem.Checked)
                    {
                        mToolStripButtonInputSource.Image = tTraceMenuItem.Image;
                        mToolStripButtonInputSource.Text = tTraceMenuItem.Text;
                        AdjustSourceInputToolStripDropDownTooltip(tTraceMenuItem.ToolTipText);
                    }
                }
            }
            else
            {
                mToolStripButtonInputSource.Visible = false;
            }
        }

		/// <summary>
		/// The combo box and both find buttons share one enabled state taken from the controller.
		/// </summary>
		private void EnableSearch()
		{
			bool bEnable = mTraceViewController.IsSearchAllowed();

			mToolStripComboBox.Enabled = bEnable;
			mToolStripButtonFindUp.Enabled = bEnable;
			mToolStripButtonFindDown.Enabled = bEnable;
		}

        /// <summary>
        /// Checks the explorer field first, so the search view's marker option is updated only when
        /// the panel exists and no panel is created for it.
        /// </summary>
        private void EnableTextMarkerInSearchView(bool enableTextMarker)
        {
            if (mTraceViewController != null)
            {
                if (mTraceExplorer != null)
                {
                    this.TraceExplorerPanel.EnableTextMarkerInSearchView(enableTextMarker);
                }
            }
        }

		/// <summary>
		/// With retrieveNewStates true, the controller first recomputes its UI states; OnLoad
		/// passes true and ToolbarUpdateRequired passes false. Every toolbar check, enabled and
		/// visible state is then copied from the controller, followed by search, column layout and
		/// input source refreshes.
		/// </summary>
		private void DoUICommandUpdate(bool retrieveNewStates)
		{
			if (retrieveNewStates)
			{
				mTraceViewController.UpdateUIStates();
			}

			mToolStripButtonPauseResume.Enabled = mTraceViewController.MeasurementRunning;
			mToolStripButtonSplitter.Enabled = mTraceViewController.IsAdditionalViewAllowed;

			mToolStripButtonPauseResume.Checked = mTraceViewController.IsPaused;
			mToolStripButtonToggleDisplayMode.Checked = mTraceViewController.IsContinuousMode;
			mToolStripButtonToggleDisplayMode.Enabled = mTraceViewController.IsToggleDisplayModeEnabled;
			mToolStripButtonToggleTimeMode.Checked = mTraceViewController.IsDiffTimeMode;
			mToolStripButtonToggleAnalysisFilter.Checked = mTraceViewController.IsAnalysisFilterEnabled;
			mToolStripButtonClearFadedEvents.Enabled = mTraceViewController.IsHideFadedEventsEnabled;
			mToolStripButtonMarkerNav.Enabled = mTraceViewController.IsMarkerNavigationEnabled;
			mToolStripButtonMarkerNav.Visible = mTraceViewController.IsMarkerNaviggationVisible;
			mToolStripButtonInputSource.Visible = mTraceViewController.IsInputSourceSwitchAllowed;
			// Navigation buttons need both no running measurement and the controller allowing a
			// step in that direction.
			mToolStripButtonNavNext.Enabled = (!mTraceViewController.MeasurementRunning && mTraceViewController.IsNextNavigationStepEnabled);
			mToolStripButtonNavPrevious.Enabled = (!mTraceViewController.MeasurementRunning && mTraceViewController.IsPreviousNavigationStepEnabled);
            

			EnableSearch();
			EnableTextMarkerInSearchView(mTraceViewController.IsMarkerNavigationEnabled);
			UpdateColumnLayouts();
            UpdateInputSources();
		}

		/// <summary>
		/// The clicked item's ItemID selects the context search; InitQuickSearch receives the
		/// keep-selection option and returns the flag that is passed on to PerformSearch. Nothing
		/// happens without a search service.
		/// </summary>
		private void ContextSearch_Click(object sender, System.EventArgs e)
		{
			if (mTraceViewController.TraceSearchService == null)
			{
				return;
			}
			TraceMenuItem tTraceMenuItem = sender as TraceMenuItem;
			if (tTraceMenuItem != null)
			{
				bool bKeepSelection = mTraceViewController.TraceSearchService.InitQuickSearch(tTraceMenuItem.ItemID, mTraceViewController.GUIConfiguration.SearchKeepSelection);
				mTraceViewController.TraceSearchService.PerformSearch(bKeepSelection);
			}
		}

		/// <summary>
		/// Dispatches quick highlighting with the clicked item's ItemID as the command parameter.
		/// </summary>
		private void QuickHL_Click(object sender, System.EventArgs e)
		{
			TraceMenuItem tTraceMenuItem = sender as TraceMenuItem;
			if (tTraceMenuItem != null)
			{
				DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.QuickHLMessages, tTraceMenuItem.ItemID));
			}
		}

        /// <summary>
        /// Dispatches go-to-marker with the clicked item's ItemID as the command parameter.
        /// </summary>
        private void GoToMarker_Click(object sender, System.EventArgs e)
        {
            TraceMenuItem tTraceMenuItem = sender as TraceMenuItem;
            if (tTraceMenuItem != null)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GoToMarker, tTraceMenuItem.ItemID));
            }
        }

        /// <summary>
        /// Dispatches show-marker for the marker identified by the clicked item's ItemID.
        /// </summary>
        private void ShowMarker_Click(object sender, System.EventArgs e)
        {
            TraceMenuItem tTraceMenuItem = sender as TraceMenuItem;
            if (tTraceMenuItem != null)
            {
                DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.ShowMarker, tTraceMenuItem.ItemID));
            }
        }

		/// <summary>
		/// Releases the toolbar's mouse capture, sets up a text search from the combo box text and
		/// the search options stored in GUIConfiguration, and runs it in the given direction. The
		/// controller is then told the toolbar search text changed, which can lead to
		/// SearchTextChanged refreshing the history.
		/// </summary>
		private void SearchForText(bool searchDown)
		{
			if (mTraceViewController.TraceSearchService == null)
			{
				return;
			}

			mMainToolStrip.Capture = false;

			mTraceViewController.TraceSearchService.InitTextSearch(mToolStripComboBox.Text,
																  mTraceViewController.GUIConfiguration.SearchTextMatchCase,
																  mTraceViewController.GUIConfiguration.SearchTextWholeWord,
                                                                  mTraceViewController.GUIConfiguration.SearchTextInSublines,
                                                                  mTraceViewController.GUIConfiguration.SearchTextConsiderMarker,
                                                                  mTraceViewController.GUIConfiguration.SearchKeepSelection);

			mTraceViewController.TraceSearchService.PerformSearch(searchDown);
			mTraceViewController.OnToolbarSearchTextChanged();
		}

		/// <summary>
		/// Page 0 is opened from the toolbar and the main context menu, page 2 from the column
		/// layout entries.
		/// </summary>
		private void OpenConfigurationDialog(uint pageIndex)
		{
            mTraceViewController.ShowTraceConfigurationDialog(pageIndex);
        }

        /// <summary>
        /// Tags the arguments with which buffer they concern by reference comparison: only the main
        /// view yields true, so the additional view yields false, before forwarding to the
        /// controller.
        /// </summary>
        internal void OnNavigationEnded(NavigationEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTraceViewController.OnNavigationEnded(e);
        }

        internal void OnReloadStarted(BufferEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTraceViewController.OnReloadStarted(e);
        }

        internal void OnReloadStopped(BufferEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTraceViewController.OnReloadStopped(e);
        }

        internal void OnViewBufferRangeRequested(BufferRangeEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTraceViewController.OnViewBufferRangeRequested(e);
        }

        /// <summary>
        /// Forwards the arguments without setting MainViewBuffer.
        /// </summary>
        internal void OnMainBufferRangeRequestd(BufferRangeEventArgs e, TraceOutputView outputView)
        {
            mTraceViewController.OnMainBufferRangeRequestd(e);
        }

        /// <summary>
        /// Sets MainViewBuffer from the requesting view in the same way as the other forwarding
        /// methods.
        /// </summary>
        internal void OnBufferRefillStateRequested(BufferRefillStatusEventArgs e, TraceOutputView outputView)
        {
            e.MainViewBuffer = (outputView == mMainOutputView);
            mTraceViewController.OnBufferRefillStateRequested(e);
        }

		
		/// <summary>
		/// Only the panel's height is capped, to the control height minus three toolbar heights, so
		/// the stored height survives: with Height 300 and a 25-pixel toolbar a stored 250 is shown
		/// as 225 and restored once the control grows again. The additional view is resized in
		/// every case.
		/// </summary>
		private void TraceView_Resize(object sender, System.EventArgs e)
		{
            if (mHorizontalSplitter.Expanded)
			{
				TraceExplorerPanel.Size = new Size(TraceExplorerPanel.Size.Width, Math.Min(mBottomExplorerHeight, Height - 3 * mMainToolStrip.Height));
			}
			AdjustAdditionalOutputViewSize();
		}

		/// <summary>
		/// Vertical example: Width 1000, a 5-pixel additional splitter, and a left explorer of 200
		/// with a 5-pixel splitter leave 790, so ratio 0.5 gives 395. Horizontal example: Height
		/// 600, a 25-pixel toolbar and a 5-pixel splitter leave 570, so ratio 0.5 gives 285, while
		/// ratio 0.98 would give 558 and is capped at 570 - 25 = 545.
		/// </summary>
		private void AdjustAdditionalOutputViewSize()
		{
			if (mAdditionalOutputView != null)
			{
				if (mAdditionalOutputViewIsVertical)
				{
					int newTotalWidth = Width - mAdditionalVerticalViewSplitter.Width;
					if (mVerticalSplitter.Expanded)
					{
						newTotalWidth -= TraceExplorerPanel.Width + mVerticalSplitter.Width;
					}

					int newSize = Math.Min((int)(newTotalWidth * mAdditionalOutputViewRelation), newTotalWidth);
					mAdditionalOutputView.Size = new Size(newSize, mAdditionalOutputView.Height);
				}
				else
				{
					int newTotalHeight = Height - mMainToolStrip.Height - mAdditionalHorizontalViewSplitter.Height;
					if (mHorizontalSplitter.Expanded)
					{
						newTotalHeight -= TraceExplorerPanel.Height + mHorizontalSplitter.Height;
					}
					int newSize = Math.Min((int)(newTotalHeight * mAdditionalOutputViewRelation), newTotalHeight - mMainToolStrip.Height);
					mAdditionalOutputView.Size = new Size(mAdditionalOutputView.Width, newSize);
				}
			}
		}

		/// <summary>
		/// Recomputes the ratio from the real heights after a drag: a main view of 300 and an
		/// additional view of 100 give 0.25, which AdjustAdditionalOutputViewSize keeps applying on
		/// later resizes.
		/// </summary>
		private void mAdditionalHorizontalViewSplitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			mAdditionalOutputViewRelation = (double)mAdditionalOutputView.Height / (mMainOutputView.Height + mAdditionalOutputView.Height);
		}

		/// <summary>
		/// Same ratio computation as the horizontal handler, using widths instead of heights.
		/// </summary>
		private void mAdditionalVerticalViewSplitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			mAdditionalOutputViewRelation = (double)mAdditionalOutputView.Width / (mMainOutputView.Width + mAdditionalOutputView.Width);
		}

		/// <summary>
		/// Refreshes the next and previous entries from the controller each time the marker
		/// navigation drop-down opens; go-to is not queried here.
		/// </summary>
		private void mToolStripButtonMarkerNav_DropDownOpening(object sender, System.EventArgs e)
		{
			// Obtain allowed commands
			UpdateCommandUIArgs commandUIArgs = new UpdateCommandUIArgs(ControlCommand.NextMarker, 
				                                                        ControlCommand.PreviousMarker);
			mTraceViewController.OnUpdateUICommand(commandUIArgs);

			// Convert them to commands
			foreach (CommandUI commandUI in commandUIArgs.CommandUIs)
			{
				if (commandUI.ControlCommand == ControlCommand.NextMarker)
				{
					mToolStripButtonNextMarker.Enabled = commandUI.Enabled;
					mToolStripButtonNextMarker.Visible = commandUI.Visible;
				}
				else if (commandUI.ControlCommand == ControlCommand.PreviousMarker)
				{
					mToolStripButtonPreviousMarker.Enabled = commandUI.Enabled;
					mToolStripButtonPreviousMarker.Visible = commandUI.Visible;
				}
			}
		}

		/// <summary>
		/// Check marks mirror the additional splitters; hide is checked only when neither
		/// orientation is open.
		/// </summary>
		private void mToolStripButtonSplitter_DropDownOpening(object sender, System.EventArgs e)
		{
			mToolStripButtonHorizontalSplitter.Checked = mAdditionalHorizontalViewSplitter.Expanded;
			mToolStripButtonVerticalSplitter.Checked = mAdditionalVerticalViewSplitter.Expanded;
			mToolStripButtonSplitterHide.Checked = !mAdditionalHorizontalViewSplitter.Expanded && !mAdditionalVerticalViewSplitter.Expanded;
		}

        /// <summary>
        /// Rebuilds the input source list each time the drop-down opens.
        /// </summary>
        private void mToolStripButtonInputSource_DropDownOpening(object sender, EventArgs e)
        {
            UpdateInputSources();
        }

        /// <summary>
        /// The history entry is shown only while the controller reports a system buffer as
        /// available.
        /// </summary>
        private void mToolStripButtonGlobalOptions_DropDownOpening(object sender, EventArgs e)
        {
            mHistoryToolStripMenuItem.Visible = mTraceViewController.IsSystemBufferAvailable;
        }

		#endregion

		#endregion

	}
}
