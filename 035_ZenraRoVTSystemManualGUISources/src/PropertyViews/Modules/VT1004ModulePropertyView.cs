/*
 * Module sidebar view that adds no rows of its own. It passes NumTriggers (8) to the base
 * constructor and leaves both hooks empty.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using System.Windows.Forms;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Modules
{
    class VT1004ModulePropertyView : UserValuePropertyView
    {
        #region Constructors

        public VT1004ModulePropertyView(PropertyViewConfig config)
            : base(config, NumTriggers, false)
        {
        }

        #endregion Constructors

        #region Protected Methods

        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
        }

        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
        }

        #endregion Protected Methods

        #region Private Fields

        /// <summary>
        /// Declared const so the constructor initializer can use it, because base(...) arguments
        /// cannot read instance members.
        /// </summary>
        private const int NumTriggers = 8;
        #endregion Private Fields
    }
}
