using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZenraRo.XCPConfigurator.Views.CustomControls.SplitPanel
{
    /// <summary>
    /// Control designer for <see cref="ZenraRo.XCPConfigurator.Views.CustomControls.SplitPanel.VSplitPanelControl"/>-controls.
    /// This is used in design time (editors) and mades split panels visible even they
    /// contains nothing.
    /// </summary>
    internal class VSplitPanelControlDesigner : ControlDesigner
    {
        #region Overwritten Methods

        /// <summary>
        /// ny default control behaviors (SplitPanelControl) and shows 
        /// panels in design mode
        /// </summary>
        public override void Initialize(System.ComponentModel.IComponent comp)
        {
            // The base designer must be initialized before child panels can be registered for
            // design mode.
            base.Initialize(comp);

            VSplitPanelControl lControl = (VSplitPanelControl)comp;
            // Registering each panel lets the designer select and drop controls into it even while
            // it is empty.
            this.EnableDesignMode(lControl.PanelRight, "PanelRight");
            this.EnableDesignMode(lControl.PanelLeft, "PanelLeft");
        }

        #endregion
    }
}
