using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;

namespace ZenraRo.XCPConfigurator.Utilities
{
    /// <summary>
    /// Finds the property grid an editor control sits in.
    /// </summary>
    internal class VGridControlHelper
    {
        private static VGridControlHelper sInstance = new VGridControlHelper();

        public static VGridControlHelper Instance
        {
            get { return sInstance; }
        }

        /// <summary>
        /// The grid among the control and its parents, or null.
        /// </summary>
        public VGridControlBase GetGridControlFromControl(Control control)
        {
            while (control != null && !(control is VGridControlBase))
            {
                control = control.Parent;
            }
            return control as VGridControlBase;
        }
    }
}
