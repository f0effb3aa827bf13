using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Menu;

using IG = JaldaNex.AFDX.IG;

namespace JaldaNex.AFDX.IG
{
    public partial class AFDXIGBlockWnd : UserControl
    {
        #region Types

        /// <summary>
        /// Callback for user control hotkeys
        /// </summary>
        public delegate void ControlKeyHandler(object sender, KeyEventArgs e);

        #endregion
    }
}
