using System.Windows.Forms.Design;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    /// <summary>
    /// Special control designer for the <see cref="TripleSplitContainerControl"/> control.
    /// </summary>
    /// <remarks>
    /// <para> This designer removes the restriction that child controls inside designed or custom
    /// docking groups cannot be focused. The focus is needed because the user should be able to
    /// access the internal panels to add child controls just using drag and drop operations.
    /// Without the focus, it would only be possible to access them using the smart tag panels. </para>
    /// </remarks>
    internal class TripleSplitContainerControlDesigner : ControlDesigner
    {
        #region Methods

        #region OverrideMethods

        /// <summary>
        /// The panels are created outside InitializeComponent, so without this call the designer
        /// would treat them as one opaque part of the control and they could not be selected or
        /// receive dropped controls.
        /// </summary>
        public override void Initialize(System.ComponentModel.IComponent comp)
        {
            base.Initialize(comp);

            var ctrl = ( TripleSplitContainerControl ) comp;

            // The names given here are the ones the designer uses to refer to the panels in
            // generated code, and they match the public property names.
            EnableDesignMode(ctrl.LeftPanel, "LeftPanel");
            EnableDesignMode(ctrl.CenterPanel, "CenterPanel");
            EnableDesignMode(ctrl.RightPanel, "RightPanel");
        }

        #endregion

        #endregion
    }

}
