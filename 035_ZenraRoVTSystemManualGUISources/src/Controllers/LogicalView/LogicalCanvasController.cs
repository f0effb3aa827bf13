/*
 * Drives the logical-view canvas. It builds a schematic drawable for the selected channel or
 * module, paints it, and turns mouse input into hover highlighting, tooltips, switch toggles,
 * context-menu choices, label editing or panning. A timer polls sysvar values into the schematic's
 * switches while online, and pushed channel states also trigger a poll and a redraw. SetControl
 * must run before any selection or mouse input, because it supplies the canvas, the sysvar
 * provider and the VTS interface. Each handler first checks MainDrawable for null, because it
 * stays null until SetSelectedObject builds one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Factories;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using Timer = System.Windows.Forms.Timer;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.LogicalView
{
    public class LogicalCanvasController : ZoomScrollCanvasControllerBase, IOnlineStateProvider
    {
        #region Private Member Variables
        /// <summary>
        /// Not read directly here; it is handed to the schematic factory in SetSelectedObject so
        /// the drawables it builds can use it.
        /// </summary>
        private readonly IChannelStateManager           mChannelStateService;           //!< Used to access latest channel state data
        #endregion

        #region protected Member Variables
        protected ToolTip                               ComponentToolTip;               //!< Tool tip, usually displayed for the currently highlighted object (e.g. a Tool tip on Switch-Positions)
        protected ContextMenu                           ContextMenu;                    //!< Context menu that is popping up when a switch with more than two options is clicked
        protected IHighlightableComponent               CurHighlightedComponent;        //!< Currently Highlighted Component
        protected IMultistateSwitch                CurrentlyClickedDrawable;       //!< This variable is set before the context menu spawns and cleared after a selection has been made. Only used with context menus.
        protected ErrorProvider                         ErrorProvider;                  //!< Error provider, displaying an icon when an error has to be communicated to the user (e.g. when a function call failed)
        protected LabelEditor                           LabelEditor;                    //!< Editor for Labels (called when the user clicks one in Logical View)
        protected ISysvarProvider                    SVProvider;                     //!< Sysvar Provider
        protected Timer                                 UpdateTimer;                    //!< Timer, used to update the displayed sysvar states periodically
        protected IVTSFunctionInterface                 VtsInterface;                   //!< Interface to the VTS functions
        #endregion

        #region Properties
        /// <summary>
        /// LogicalViewController reads this to decide whether a constraint error is shown on the
        /// canvas or in the sidebar.
        /// </summary>
        public bool Focused
        {
            get
            {
                return Canvas.Focused;
            }
        }
        public bool IsLabelEditorVisible
        {
            get
            {
                return this.LabelEditor.Visible;
            }
        }
        public string MainDrawableName
        {
            get
            {
                return MainDrawable.Name;
            }
        }
        /// <summary>
        /// The inverse of the base class's IsOffline flag, which the mode switches below keep up to
        /// date.
        /// </summary>
        public bool Online
        {
            get
            {
                return !IsOffline;
            }
        }
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// The timer is created stopped, with its interval read from the app settings. It only
        /// starts in SetOnlineMode, or in SetSelectedObject while online. Label edits come back
        /// through OnLabelChanged.
        /// </summary>
        public LogicalCanvasController(IChannelStateManager channelStateManager, IMainController mainController)
            : base(mainController)
        {
            this.mChannelStateService = channelStateManager;
            MainController = mainController;
            LabelEditor = new LabelEditor();
            LabelEditor.EventOnLabelChanged += OnLabelChanged;
            UpdateTimer = new Timer { Interval = AppSettingsProvider.Instance.SchematicsSysvarUpdateRateMs };
            UpdateTimer.Tick += OnTimerUpdate;
            ErrorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        }
        #endregion

        #region Public interface
        /// <summary>
        /// Searches only the current MainDrawable, so it fails with a NullReferenceException until
        /// an object has been selected.
        /// </summary>
        public IDrawable GetDrawableChildByName(String elementName)
        {
            return MainDrawable.GetChildByName(elementName);
        }

        /// <summary>
        /// The item's Index is its position in the switch's Options list, set in
        /// ShowClickableContextMenu, so it is passed straight through as the new state. For
        /// example, choosing the third entry requests state 2.
        /// </summary>
        private void OnContextMenuItem_Click(Object sender, EventArgs e)
        {
            if (CurrentlyClickedDrawable != null && sender is MenuItem)
            {
                CurrentlyClickedDrawable.Clicked(SVProvider, VtsInterface, MainDrawable.Name, (sender as MenuItem).Index);
                Canvas.Refresh();
                UpdateTimer.Restart();
            }
        }
        #endregion

        #region Private Member Functions
        /// <summary>
        /// Only auto-zooms when the view is completely zoomed out, so a zoom level the user chose
        /// is kept. The zoom buttons are re-enabled afterwards because the label change can change
        /// the drawing's extent.
        /// </summary>
        protected override void OnLabelChanged()
        {
            if (MainDrawable == null)
            {
                return; // e.g. program shut down before others. 
            }

            // Auto Zoom if user explicitly requested it
            if (this.CompletelyZoomedOut)
            {
                PerformAutoZoom();
            }

			Canvas.Refresh();	// Render the most current state to buffer
			// Has to be twice (refreshing the first time causes a wrong rendering state to be buffered ... somewhow)
			Canvas.Refresh();	// Paint it

            MainController.SetZoomInAllowed(CanZoomIn());
            MainController.SetZoomOutAllowed(CanZoomOut());
        }

        /// <summary>
        /// A click on a highlightable component acts on it, unless read-only mode is on. Any other
        /// click, or any click in read-only mode, starts panning. The label and switch checks are
        /// separate ifs, so an object that is both gets both actions.
        /// </summary>
        private void OnMouseDown(Object sender, MouseEventArgs e)
        {
            if (MainDrawable == null)
            {
                return; // e.g. program shut down before others. 
            }

            Boolean update = false;
            var hitObject = GetHitObject(e.Location);
            if (hitObject is IHighlightableComponent && GlobalSettings.IsReadonlyMode == false)
            {
                // Label editing is not offered in Diva GUI mode.
                if (hitObject is VTSLabel && AppSettingsProvider.Instance.GuiMode != AppSettingsProvider.ManualGuiMode.Diva)
                {
                    var clickedLabel = (VTSLabel)hitObject;
                    this.LabelEditor.Popup(Cursor.Position, clickedLabel);
                }
                if (hitObject is IMultistateSwitch)
                {
                    ErrorProvider.Clear();
                    if((hitObject as IMultistateSwitch).Options.Count == 2)
                    {
                            // A two-option switch flips between states 0 and 1: with State 0 it
                            // writes 1 - 0 = 1, and with State 1 it writes 1 - 1 = 0.
                            SetSwitchState((IMultistateSwitch)hitObject, 1 - (hitObject as IMultistateSwitch).State);
                            update = true;
                            UpdateTimer.Restart();
                    }
                    else
                    {
                        // Switches with more or fewer than two options get a menu instead, and the
                        // choice arrives later in OnContextMenuItem_Click.
                        ShowClickableContextMenu((IMultistateSwitch)hitObject, e.Location);
                    }
                }
            }
            else
            {
                // Stores the press point; OnMouseMove moves the view by the distance from this
                // point and then moves the point along.
                Scrolling = true;
                ScrollStartX = e.X;
                ScrollStartY = e.Y;
                Canvas.Cursor = Cursors.SizeAll;
            }
            if (update)
            {
                Canvas.Refresh();
            }
        }

        /// <summary>
        /// While panning, this shifts the transformation by the movement since the last event. For
        /// example, ScrollStartX 100 and e.X 110 add 10 to TranslateX, and ScrollStartX becomes
        /// 110. Otherwise it updates hover highlighting and tooltips, redrawing only when the
        /// highlighted component changes. A hit object that is not highlightable changes nothing.
        /// </summary>
        private void OnMouseMove(Object sender, MouseEventArgs e)
        {
            if (MainDrawable == null)
            {
                return; // e.g. program shut down before others. 
            }

            Boolean update = false;
            if (Scrolling)
            {
                CurTransformation.TranslateX += e.X - ScrollStartX;
                CurTransformation.TranslateY += e.Y - ScrollStartY;
                ScrollStartX = e.X;
                ScrollStartY = e.Y;
                update = true;
                // Called after each shift so the base class can correct the image position before
                // the redraw.
                ForceGoodImagePositioning();
            }
            else
            {
                var hitObject = GetHitObject(e.Location);
                if (hitObject != null)
                {
                    if (hitObject is IHighlightableComponent)
                    {
                        var highlightableComponent = (IHighlightableComponent)hitObject;
                        Canvas.Cursor = Cursors.Hand;
                        // Components are compared by Name. Moving within the same component
                        // therefore causes no tooltip rebuild and no redraw.
                        if (CurHighlightedComponent == null || CurHighlightedComponent.Name != highlightableComponent.Name)
                        {
                            if (CurHighlightedComponent != null)
                            {
                                CurHighlightedComponent.Highlighted = false;
                            }
                            CurHighlightedComponent = highlightableComponent;
                            if (hitObject is ITooltipProvider)
                            {
                                // Show the tool tip if the object is of type ITooltipProvider
                                var ttp = (ITooltipProvider)hitObject;
                                if (ComponentToolTip != null)
                                {
                                    ComponentToolTip.Dispose();
                                }
                                // The previous tooltip is disposed and a new one is created on
                                // each change, with no delay, so the text always belongs to the
                                // newly highlighted object.
                                ComponentToolTip = new ToolTip { InitialDelay = 0 };
                                ComponentToolTip.SetToolTip(Canvas, ttp.ToolTipText);
                            }
                            CurHighlightedComponent.Highlighted = true;
                            update = true;
                        }
                    }
                }
                else
                {
                    // When no object is under the cursor, the cursor, tooltip and highlight are
                    // all reset. A redraw is needed only if something was highlighted.
                    Canvas.Cursor = Cursors.Default;
                    if (ComponentToolTip != null)
                    {
                        ComponentToolTip.Dispose();
                    }
                    ComponentToolTip = null;
                    if (CurHighlightedComponent != null)
                    {
                        CurHighlightedComponent.Highlighted = false;
                        CurHighlightedComponent = null;
                        update = true;
                    }
                }
            }
            if (update)
            {
                Canvas.Refresh();
            }
        }

        /// <summary>
        /// Asks each Switch among the schematic's interactive children to re-read its sysvar, and
        /// repaints once if any reported a change. Drawables that are not a Schematic are skipped.
        /// The mode switches, the selection and channel updates also call this directly with null
        /// arguments.
        /// </summary>
        private void OnTimerUpdate(Object sender, EventArgs e)
        {
            if (MainDrawable == null) { return; } // e.g. program shut down before others. 
            
            Boolean updateRequired = false;
            var updateablePage = MainDrawable as Schematic;
            if (updateablePage != null)
            {
                foreach (IDrawable drawable in updateablePage.InteractiveChildren)
                {
                    if (drawable is Switch)
                    {
                        // The result is combined with |= rather than ||, so every switch is still
                        // updated after one has reported a change.
                        updateRequired |= ((Switch)drawable).UpdateStateFromSysvar(SVProvider, MainDrawable.Name);
                    }
                }
            }
            if (updateRequired)
            {
                Canvas.Refresh();
            }
        }

        /// <summary>
        /// Re-reads the polling interval from the settings, so a changed update rate takes effect
        /// without rebuilding the timer.
        /// </summary>
        public void RefreshCycleTimes()
        {
            UpdateTimer.Interval = AppSettingsProvider.Instance.SchematicsSysvarUpdateRateMs;
        }

        /// <summary>
        /// Places the error icon at the top-left of the canvas, pulled 20 pixels inward. It stays
        /// until ErrorProvider.Clear runs on a mode change, a selection or a switch click.
        /// </summary>
        public void ReportConstraintCheckFailed(String errorMsg)
        {
            ErrorProvider.SetIconAlignment(Canvas, ErrorIconAlignment.TopLeft);
            ErrorProvider.SetIconPadding(Canvas, -20);
            ErrorProvider.SetError(Canvas, errorMsg);
        }

        /// <summary>
        /// Each handler is removed before it is added, so calling this again for the same canvas
        /// still leaves exactly one MouseDown and one MouseMove handler. The highlight is reset
        /// because it referred to a component of the earlier setup.
        /// </summary>
        public void SetControl(PictureBox canvasPanel, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            base.SetControl(canvasPanel);
            SVProvider = svProvider;
            VtsInterface = vtsInterface;
            CurHighlightedComponent = null;
            Canvas.MouseDown -= OnMouseDown;
            Canvas.MouseDown += OnMouseDown;
            Canvas.MouseMove -= OnMouseMove;      // Prevent registering the Event twice
            Canvas.MouseMove += OnMouseMove;
        }

        /// <summary>
        /// Polling stops while offline. Channel state updates for the shown object still trigger a
        /// manual poll in UpdateChannelState.
        /// </summary>
        public override void SetOfflineMode()
        {
            base.SetOfflineMode();
            UpdateTimer.Stop();
            ErrorProvider.Clear();
            if(MainDrawable != null)
            {
                Canvas.Refresh();
            }
        }

        public override void SetOnlineMode()
        {
            base.SetOnlineMode();
            UpdateTimer.Start();
            ErrorProvider.Clear();
            // Polls once right away so the switches show current values without waiting a full
            // timer interval.
            OnTimerUpdate(null, null);
            if(MainDrawable != null)
            {
                Canvas.Refresh();
            }
        }

        /// <summary>
        /// The timer is stopped while MainDrawable is replaced, so no tick runs against the old
        /// drawable. Anything other than a channel or module gets a placeholder schematic named
        /// after the root node. One poll runs even when offline, so the new schematic starts from
        /// the current sysvar values before it is auto-zoomed and painted.
        /// </summary>
        public override void SetSelectedObject(IVTInfo vtInfoObject)
        {
            UpdateTimer.Stop();
            ErrorProvider.Clear();

            if (vtInfoObject is VTChannelInfo)
            {
                var channelInfo = (VTChannelInfo)vtInfoObject;
                MainDrawable = SchematicDrawableFactory.CreateVTSChannelSchematic(channelInfo, SVProvider, this, this.mChannelStateService);
            }
            else if (vtInfoObject is VTModuleInfo)
            {
                var moduleInfo = (VTModuleInfo)vtInfoObject;
                MainDrawable = SchematicDrawableFactory.CreateVTSModuleSchematic(moduleInfo, SVProvider, this, this.mChannelStateService);
            }
            else
            {
                MainDrawable = new UnknownChannelSchematic(FixStrings.VTSRootNode, "");
            }

            if (!IsOffline)
            {
                UpdateTimer.Start();
            }
            OnTimerUpdate(null, null);
            PerformAutoZoom();
            Canvas.Refresh();
        }

        /// <summary>
        /// The name of the current main drawable is passed along with the switch, so a drawable
        /// must be selected.
        /// </summary>
        public void SetSwitchState(IMultistateSwitch sw, Int32 state)
        {
            sw.Clicked(SVProvider, VtsInterface, MainDrawable.Name, state);
        }

        /// <summary>
        /// Builds a fresh menu on every click, with one item per option in order. The switch is
        /// stored so the item click handler knows which switch to set.
        /// </summary>
        private void ShowClickableContextMenu(IMultistateSwitch clickedObject, Point position)
        {
            ContextMenu = new ContextMenu();
            Int32 counter = 0;
            foreach (String currentItem in clickedObject.Options)
            {
                var menuItem = new MenuItem { Index = counter++, Text = currentItem };
                menuItem.Click += OnContextMenuItem_Click;
                ContextMenu.MenuItems.Add(menuItem);
            }
            CurrentlyClickedDrawable = clickedObject;
            ContextMenu.Show(Canvas, position);
        }
        
        /// <summary>
        /// States for the displayed object go to the schematic. While offline the timer is stopped,
        /// so a manual poll keeps the switches current. VT7001 supply, output and module states for
        /// other names also force a poll and a redraw; any other state is ignored.
        /// </summary>
        public override void UpdateChannelState(IChannelState channelState)
        {
            if (channelState == null || MainDrawable == null)
            {
                return; // e.g. program shut down before others. 
            }
            if (channelState.Name == MainDrawable.Name)
            {
                var schem = MainDrawable as Schematic;
                if (schem != null)
                {
                    schem.UpdateChannelState(channelState);
                }
                if (IsOffline)
                {
                    OnTimerUpdate(null, null);
                }
                Canvas.Refresh();
            }
            else if (channelState is IVT7001SupplyState || channelState is IVT7001OutputState || channelState is IVT7001ModuleState)
            {
                // Make sure to draw the correct state
                OnTimerUpdate(null, null);
                Canvas.Refresh();
            }
        }
        #endregion
    }
}
