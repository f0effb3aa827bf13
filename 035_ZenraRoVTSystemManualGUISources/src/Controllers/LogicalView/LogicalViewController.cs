/*
 * Combines the logical view's canvas controller and sidebar controller. It forwards selection,
 * online/offline changes, channel states and cycle-time refreshes to both, and tells the code
 * generation manager which channel or module type is selected. SetControl creates both child
 * controllers on its first call and only rewires them on later calls. Every other member uses
 * those controllers without a null check, so SetControl must run first.
 */
using System;
using ZenraRo.VTSystem.ManualGUI.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.LogicalView
{
    public class LogicalViewController : BaseController
    {
        #region Private Member Variables
        /// <summary>
        /// Only used here to report the type of the selected object; it is also passed to the
        /// sidebar controller.
        /// </summary>
        private readonly CodeGenManager   mCodeGenManager;   //!< Handler for code generation
        #endregion
        #region Properties
        public LogicalCanvasController CanvasController { get; protected set; }
        public bool IsLabelEditorVisible
        {
            get
            {
                return CanvasController.IsLabelEditorVisible;
            }
        }

        public SidebarController SidebarController { get; protected set; }
        #endregion

        #region Public interface
        public LogicalViewController(CodeGenManager codeGenManager)
        {
            this.mCodeGenManager = codeGenManager;
        }

        public void ProcessAsyncRequestResponse(Int32 response)
        {
            SidebarController.ProcessAsyncRequestResponse(response);
        }

        public override void Refresh()
        {
            CanvasController.Refresh();
        }
        
        public void RefreshCycleTimes()
        {
            CanvasController.RefreshCycleTimes();
            SidebarController.RefreshCycleTimes();
        }

        /// <summary>
        /// The error is shown next to whichever part has focus: the canvas when it is focused,
        /// otherwise the sidebar.
        /// </summary>
        public void ReportConstraintCheckFailed(String errorMsg)
        {
            if (CanvasController.Focused)
            {
                CanvasController.ReportConstraintCheckFailed(errorMsg);
            }
            else
            {
                SidebarController.ReportConstraintCheckFailed(errorMsg);
            }
        }

        /// <summary>
        /// Function call failures always go to the sidebar, whatever has focus.
        /// </summary>
        public void ReportFunctionCallFailed(Int32 returnCode)
        {
            SidebarController.ReportFunctionCallFailed(returnCode);
        }
        
        /// <summary>
        /// The existing controllers are reused, so their state survives a rebind while the new
        /// canvas and providers replace the old ones.
        /// </summary>
        public void SetControl(ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface, IMainUserControl mainControl, IChannelStateManager channelService, IMainController mainController)
        {
            if (CanvasController == null)
            {
                CanvasController = new LogicalCanvasController(channelService, mainController);
            }
            CanvasController.SetControl(mainControl.VTSLogicalCanvas, svProvider, vtsInterface);
            
            if (SidebarController == null)
            {
                SidebarController = new SidebarController();
            }
            SidebarController.SetControl(mainControl, svProvider, vtsInterface, channelService, mCodeGenManager);
        }

        public override void SetOfflineMode()
        {
            base.SetOfflineMode();
            CanvasController.SetOfflineMode();
            SidebarController.SetOfflineMode();
        }

        public override void SetOnlineMode()
        {
            base.SetOnlineMode();
            CanvasController.SetOnlineMode();
            SidebarController.SetOnlineMode();
        }

        /// <summary>
        /// A channel reports its channel type with ModuleType.Unknown and true; a module reports
        /// ChannelType.Unknown with its module type and false. Any other selection leaves the code
        /// generation manager as it was.
        /// </summary>
        public override void SetSelectedObject(IVTInfo vtInfoObject)
        {
            CanvasController.SetSelectedObject(vtInfoObject);
            SidebarController.SetSelectedObject(vtInfoObject);
            
            if (vtInfoObject is VTChannelInfo)
            {
                this.mCodeGenManager.SetCallingChannelType(((VTChannelInfo)vtInfoObject).Type, ModuleType.Unknown, true);
            }
            else if (vtInfoObject is VTModuleInfo)
            {
                this.mCodeGenManager.SetCallingChannelType(ChannelType.Unknown, ((VTModuleInfo)vtInfoObject).Type, false);
            }
        }

        /// <summary>
        /// Both children receive every state; each filters out the states it does not display.
        /// </summary>
        public override void UpdateChannelState(IChannelState channelState)
        {
            CanvasController.UpdateChannelState(channelState);
            SidebarController.UpdateChannelState(channelState);
        }

        public void ZoomIn()
        {
            CanvasController.ZoomIn();
        }

        public void ZoomOut()
        {
            CanvasController.ZoomOut();
        }
        #endregion
    }
}
