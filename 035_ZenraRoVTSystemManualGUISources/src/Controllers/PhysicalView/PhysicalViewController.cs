/*
 * Thin wrapper that forwards physical-view operations to a PhysicalCanvasController. SetControl
 * creates that canvas controller on first call and binds it to the main control's physical canvas,
 * so every other member relies on SetControl having run first. Offline and online switches update
 * both this controller and the canvas controller.
 */
#region Usings

using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules;
using ZenraRo.VTSystem.ManualGUI.Sources.Factories;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

#endregion

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.PhysicalView
{
    public class PhysicalViewController : BaseController
    {
        #region Public properties

        public bool IsLabelEditorVisible
        {
            get { return CanvasController.IsLabelEditorVisible; }
        }

        #endregion

        #region Public methods

        public override void Refresh()
        {
            CanvasController.Refresh();
        }

        /// <summary>
        /// Creates the canvas controller only once, so later calls just rebind it to the canvas.
        /// </summary>
        public void SetControl(VTSystemInfo vtsInfo, IMainUserControl mainControl, IMainController mainController)
        {
            if (CanvasController == null)
                CanvasController = new PhysicalCanvasController(mainController);
            CanvasController.SetControl(mainControl.VTSPhysicalCanvas);
        }

        public override void SetOfflineMode()
        {
            base.SetOfflineMode();
            CanvasController.SetOfflineMode();
        }

        public override void SetOnlineMode()
        {
            base.SetOnlineMode();
            CanvasController.SetOnlineMode();
        }


        public override void SetSelectedObject(IVTInfo vtInfoObject)
        {
            CanvasController.SetSelectedObject(vtInfoObject);
        }

        public void SetViewType(ViewType newViewType)
        {
            CanvasController.SetViewType(newViewType);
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

        #region Non-public fields

        /// <summary>
        /// Null until the first SetControl call.
        /// </summary>
        protected PhysicalCanvasController CanvasController; //!< Physical view abstraction.

        #endregion
    }
}
