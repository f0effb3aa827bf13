/*
 * Drives the visibility and enabled state of the physical-canvas toolbar buttons and turns their
 * clicks into dialogs, channel-state calls or ToolbarEvent notifications. SetControl looks up the
 * buttons by name on the main control's toolbar and must run before any state update, because
 * every Allow* setter and UpdateButtonStates use those button fields. The selected object, view
 * mode, online/offline switches and channel-state changes all feed into UpdateButtonStates, which
 * recomputes the whole toolbar from scratch each time. Clicks are routed through
 * mToolbar_ItemClicked; help and settings work without a selection, while every other button is
 * ignored until an object is selected.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Database;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

#endregion

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers
{
    public class MainToolbarController : BaseController
    {
        #region Constructor

        /// <summary>
        /// Stores the channel-state service and main controller; any channel-state change re-runs
        /// UpdateButtonStates so the four channel-state buttons reflect what the service currently
        /// allows.
        /// </summary>
        public MainToolbarController(IChannelStateManager channelService, IMainController mainController)
        {
            mChannelService = channelService;
            mChannelService.OnChannelStateChanged += (sender, args) =>
            {
                UpdateButtonStates();
            };
            mMainController = mainController;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Write-only switch that shows or hides the separator and all four channel-state buttons
        /// together.
        /// </summary>
        public bool AllowChannelStateActions
        {
            set
            {
                mSepChannelStates.Visible = value;
                mBtnSaveChannelState.Visible = value;
                mBtnApplyStartState.Visible = value;
                mBtnApplyDefaultState.Visible = value;
                mBtnDeleteStartState.Visible = value;
            }
        }

        public bool AllowCodeGen
        {
            set { mBtnCodeGen.Visible = value; }
        }

        public bool AllowDocGen
        {
            set { mBtnDocGen.Visible = value; }
        }

        /// <summary>
        /// Shows or hides the arrange button together with its separator.
        /// </summary>
        public bool AllowModuleArrange
        {
            set
            {
                mBtnArrangeModules.Visible = value;
                mSepArrangeModules.Visible = value;
            }
        }

        /// <summary>
        /// Shows or hides the three view-switch buttons and their separator as one group.
        /// </summary>
        public bool AllowViewSwitch
        {
            set
            {
                mBtnSwitchFront.Visible = value;
                mBtnSwitchBack.Visible = value;
                mBtnSwitchSimple.Visible = value;
                mSepSwitchViews.Visible = value;
            }
        }

        /// <summary>
        /// Unlike AllowZooming, AllowZoomIn and AllowZoomOut change Enabled rather than Visible, so
        /// a zoom button can stay shown but greyed out.
        /// </summary>
        public bool AllowZoomIn
        {
            set { mBtnZoomIn.Enabled = value; }
        }

        public bool AllowZoomOut
        {
            set { mBtnZoomOut.Enabled = value; }
        }

        public bool AllowZooming
        {
            set
            {
                mBtnZoomIn.Visible = value;
                mBtnZoomOut.Visible = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Binds the controller to a main control by fetching each toolbar item by its designer
        /// name; an item whose lookup finds nothing or has another type leaves its field null.
        /// </summary>
        public void SetControl(IMainUserControl mgui)
        {
            mToolbar = mgui.VTSPhysicalCanvasToolBar;
            mMgui = mgui;

            mBtnDocGen = mToolbar.Items["btnGenDoc"] as ToolStripButton;
            mBtnCodeGen = mToolbar.Items["btnCode"] as ToolStripButton;
            mSepSwitchViews = mToolbar.Items["tsSeparator1"] as ToolStripSeparator;
            mBtnSwitchFront = mToolbar.Items["btnSwitchFront"] as ToolStripButton;
            mBtnSwitchBack = mToolbar.Items["btnSwitchBack"] as ToolStripButton;
            mBtnSwitchSimple = mToolbar.Items["btnSwitchSimple"] as ToolStripButton;
            mSepArrangeModules = mToolbar.Items["tsSeparator2"] as ToolStripSeparator;
            mBtnArrangeModules = mToolbar.Items["btnArrange"] as ToolStripButton;
            mBtnZoomIn = mToolbar.Items["btnZoomIn"] as ToolStripButton;
            mBtnZoomOut = mToolbar.Items["btnZoomOut"] as ToolStripButton;
            mSepChannelStates = mToolbar.Items["sepChannelStates"] as ToolStripSeparator;
            mBtnSaveChannelState = mToolbar.Items["btnSaveChannelState"] as ToolStripButton;
            mBtnDeleteStartState = mToolbar.Items["btnDeleteStartState"] as ToolStripButton;
            mBtnApplyStartState = mToolbar.Items["btnApplyStartState"] as ToolStripButton;
            mBtnApplyDefaultState = mToolbar.Items["btnApplyDefaultState"] as ToolStripButton;
            mBtnGlobalSettings = mToolbar.Items["btnGlobalSettings"] as ToolStripButton;
            mBtnGlobalHelp = mToolbar.Items["btnGlobalHelp"] as ToolStripButton;

            // Removing before adding keeps exactly one click handler attached when SetControl is
            // called more than once.
            mToolbar.ItemClicked -= mToolbar_ItemClicked;
            mToolbar.ItemClicked += mToolbar_ItemClicked;
            // Resetting the selection to null puts the toolbar into its all-hidden state right
            // after binding.
            SetSelectedObject(null);
        }

        public override void SetOfflineMode()
        {
            base.SetOfflineMode();
            UpdateButtonStates();
        }

        public override void SetOnlineMode()
        {
            base.SetOnlineMode();
            UpdateButtonStates();
        }

        public override void SetSelectedObject(IVTInfo vtInfoObject)
        {
            mSelectedObject = vtInfoObject;
            UpdateButtonStates();
        }

        public void SetViewMode(ViewMode view)
        {
            mViewMode = view;
            UpdateButtonStates();
        }

        #endregion

        #region Non-public methods

        /// <summary>
        /// Recomputes every toolbar flag from mSelectedObject, mViewMode and the rack database;
        /// nothing is accumulated between calls.
        /// </summary>
        private void UpdateButtonStates()
        {
            // With no selection everything except help and settings is hidden or disabled.
            if (mSelectedObject == null)
            {
                AllowCodeGen = false;
                AllowDocGen = false;
                AllowModuleArrange = false;
                AllowChannelStateActions = false;
                AllowZoomIn = false;
                AllowZoomOut = false;
                AllowZooming = false;
                AllowViewSwitch = false;
            }
            else
            {
                // Counts modules across all racks in the shared rack database; for example two
                // racks with 0 and 3 modules give 3.
                int nbModules = 0;

                for (int i = 0; i < SingletonBase<RackDatabase>.Instance.RackInfo.GetNumberOfRacks(); i++)
                    nbModules += SingletonBase<RackDatabase>.Instance.RackInfo.GetRackInfoByIndex(i).GetNumberOfModules();

                // Documentation generation is offered for any selected object.
                AllowDocGen = true;

                // A system with no modules of its own and no modules in any rack is the empty
                // case: layout, zoom and view switching stay available, but code generation and
                // channel-state actions are hidden.
                if ((mSelectedObject is VTSystemInfo) && ((mSelectedObject as VTSystemInfo).Modules.Count == 0) &&
                    (nbModules == 0))
                {
                    AllowCodeGen = false;
                    AllowModuleArrange = true;
                    AllowChannelStateActions = false;
                    AllowZoomIn = true;
                    AllowZoomOut = true;
                    AllowZooming = true;
                    AllowViewSwitch = true;
                }
                else
                {
                    // Any non-empty selection keeps zoom visible; channel-state actions start
                    // hidden and are shown only by the non-physical branch.
                    AllowZooming = true;
                    AllowChannelStateActions = false;

                    if (mViewMode == ViewMode.Physical)
                    {
                        AllowCodeGen = false;
                        AllowModuleArrange = true;
                        // In the physical view only a whole system or a single rack can switch
                        // between front, back and simple views.
                        if (mSelectedObject is VTSystemInfo || mSelectedObject is VTSingleRackInfo)
                            AllowViewSwitch = true;
                        else
                            AllowViewSwitch = false;
                    }
                    else
                    {
                        // Outside the physical view the toolbar swaps to code generation and
                        // channel-state actions, hiding layout and view switching.
                        AllowCodeGen = true;
                        AllowViewSwitch = false;
                        AllowModuleArrange = false;
                        AllowChannelStateActions = true;
                    }
                }
                // The channel-state buttons are enabled per the service's answer for a one-element
                // list holding the selected object's name, independent of whether the group is
                // visible.
                mBtnSaveChannelState.Enabled = mChannelService.CanSaveChannelStates(new List<String>() {mSelectedObject.Name});
                mBtnApplyStartState.Enabled = mChannelService.CanApplyStartStates(new List<String>() { mSelectedObject.Name });
                mBtnApplyDefaultState.Enabled = mChannelService.CanApplyDefaultStates(new List<String>() { mSelectedObject.Name });
                mBtnDeleteStartState.Enabled = mChannelService.CanDeleteStartStates(new List<String>() { mSelectedObject.Name });
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Subscribers receive which toolbar action was requested; the controller itself does not
        /// zoom or switch views.
        /// </summary>
        public delegate void ToolbarActionEventHandler(ToolbarEventType e);

        public event ToolbarActionEventHandler ToolbarEvent;

        /// <summary>
        /// Handles help and settings first, then, only when an object is selected, dispatches the
        /// remaining buttons in an else-if chain so one click triggers at most one of them.
        /// </summary>
        private void mToolbar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mBtnGlobalHelp)
                mMainController.OnHelpRequested(false); 
            else
                if (e.ClickedItem == mBtnGlobalSettings)
                {
                    // A new modal configuration dialog is created on every settings click.
                    ConfigDialog conf = new ConfigDialog(0, mMainController);
                    conf.ShowDialog();
                }
            if (mSelectedObject != null)
            {
                if (e.ClickedItem == mBtnArrangeModules)
                {
                    // The positioning and doc-gen dialogs are created on first use and reused
                    // afterwards.
                    if (mPositioningDialog == null)
                        mPositioningDialog = new PositioningDialog();
                    mPositioningDialog.ShowDialog();
                }
                else if (e.ClickedItem == mBtnDocGen)
                {
                    if (mDocGenDialog == null)
                        mDocGenDialog = new DocGenDialog(mChannelService, mMainController);
                    // The doc-gen dialog receives the last view type chosen with the view-switch
                    // buttons.
                    mDocGenDialog.SetSelectedObject(mSelectedObject, mSelectedViewType);
                    mDocGenDialog.ShowDialog();
                }
                else if (e.ClickedItem == mBtnCodeGen)
                {
                    // Code generation is a toggle of the main control's expanded panel, not a
                    // dialog.
                    mMgui.IsCodeGenExpanded = !mMgui.IsCodeGenExpanded;
                }
                else if (e.ClickedItem == mBtnSwitchFront)
                {
                    // The three view-switch buttons act like a radio group: the other two are
                    // unchecked, the choice is remembered in mSelectedViewType and the event is
                    // raised only when someone has subscribed.
                    mBtnSwitchBack.Checked = false;
                    mBtnSwitchSimple.Checked = false;
                    mSelectedViewType = ViewType.Front;
                    if (ToolbarEvent != null)
                        ToolbarEvent(ToolbarEventType.SwitchToFrontView);
                }
                else if (e.ClickedItem == mBtnSwitchBack)
                {
                    mBtnSwitchFront.Checked = false;
                    mBtnSwitchSimple.Checked = false;
                    mSelectedViewType = ViewType.Back;
                    if (ToolbarEvent != null)
                        ToolbarEvent(ToolbarEventType.SwitchToBackView);
                }
                else if (e.ClickedItem == mBtnSwitchSimple)
                {
                    mBtnSwitchFront.Checked = false;
                    mBtnSwitchBack.Checked = false;
                    mSelectedViewType = ViewType.Simple;
                    if (ToolbarEvent != null)
                        ToolbarEvent(ToolbarEventType.SwitchToSimpleView);
                }
                else if (e.ClickedItem == mBtnZoomIn)
                {
                    if (ToolbarEvent != null)
                        ToolbarEvent(ToolbarEventType.ZoomIn);
                }
                else if (e.ClickedItem == mBtnZoomOut)
                {
                    if (ToolbarEvent != null)
                        ToolbarEvent(ToolbarEventType.ZoomOut);
                }
                else if (e.ClickedItem == mBtnSaveChannelState)
                {
                    // Each channel-state action is applied to a list with just the selected
                    // object's name.
                    mChannelService.SaveStates(new List<string>() {mSelectedObject.Name});
                }
                else if (e.ClickedItem == mBtnApplyStartState)
                {
                    mChannelService.ApplyStartStates(new List<string>() { mSelectedObject.Name });
                }
                else if (e.ClickedItem == mBtnApplyDefaultState)
                {
                    mChannelService.ApplyDefaultStates(new List<string>() { mSelectedObject.Name });
                }
                else if (e.ClickedItem == mBtnDeleteStartState)
                {
                    mChannelService.DeleteStartStates(new List<string>() { mSelectedObject.Name });
                }
            }
        }

        #endregion

        #region Non-public fields

        /// <summary>
        /// Supplies both the Can* checks that enable the channel-state buttons and the actions
        /// those buttons run.
        /// </summary>
        private readonly IChannelStateManager mChannelService;
        private readonly IMainController mMainController;

        private ToolStripButton mBtnApplyDefaultState;
        private ToolStripButton mBtnApplyStartState;
        private ToolStripButton mBtnArrangeModules;
        private ToolStripButton mBtnCodeGen;
        private ToolStripButton mBtnDeleteStartState;
        private ToolStripButton mBtnDocGen;
        private ToolStripButton mBtnGlobalHelp;
        private ToolStripButton mBtnGlobalSettings;
        private ToolStripButton mBtnSaveChannelState;
        private ToolStripButton mBtnSwitchBack;
        private ToolStripButton mBtnSwitchFront;
        private ToolStripButton mBtnSwitchSimple;
        private ToolStripButton mBtnZoomIn;
        private ToolStripButton mBtnZoomOut;
        private DocGenDialog mDocGenDialog;
        private IMainUserControl mMgui;
        private PositioningDialog mPositioningDialog;
        /// <summary>
        /// Current selection; null hides the toolbar and makes the selection-dependent clicks
        /// no-ops.
        /// </summary>
        private IVTInfo mSelectedObject;
        /// <summary>
        /// Last view chosen with the view-switch buttons, passed on to the doc-gen dialog.
        /// </summary>
        private ViewType mSelectedViewType;
        private ToolStripSeparator mSepArrangeModules;
        private ToolStripSeparator mSepChannelStates;
        private ToolStripSeparator mSepSwitchViews;
        private ToolStrip mToolbar;
        /// <summary>
        /// Chooses between the physical and the other toolbar layout in UpdateButtonStates.
        /// </summary>
        private ViewMode mViewMode;

        #endregion
    }
}
