/*
 * Feeds mouse events into a DevExpress tooltip controller so it shows information for the object
 * under the pointer.
 */
using System;
using System.Drawing;
using DevExpress.Utils;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JaldaNex.Trace
{
    public class TraceToolTipController : Vector.Common.DevExpress.XtraToolTipController
    {
        public TraceToolTipController() : base() { }

        public TraceToolTipController(System.ComponentModel.IContainer container) : base(container) { }


        /// <summary>
        /// Walks the Parent links to the root control and returns it only if it is a top-level
        /// Form; any other root yields null.
        /// </summary>
        protected Form FindTopLevelForm(Control control)
        {
            Control currentForm = control;

            while (currentForm.Parent != null)
                currentForm = currentForm.Parent;

            Form toplevelForm = currentForm as Form;
            if (toplevelForm == null ||
                !toplevelForm.TopLevel)
                return null;

            return toplevelForm;
        }

        internal Boolean SetTooltip(object sender, MouseEventArgs e)
        {
            Control ctrl = sender as Control;
            Form topLevelForm;
            if (ctrl != null)
            {
                // Only allow tool tips while the top-level form is active so
                // while under mouse only tool tips of the active top-level 
                // form are displayed.
                //
                topLevelForm = FindTopLevelForm(ctrl);
                // Form.ActiveForm is null while no form of the application is active, so controls
                // on a form get no tooltip then. Controls without a top-level form are not
                // blocked.
                if (topLevelForm != null && Form.ActiveForm == null)
                    return false;

                ActiveControl = ctrl;
            }

            ToolTipControlInfo newInfo = this.ActiveObjectInfo;

            IToolTipControlClient ec = sender as IToolTipControlClient;
            // A registered owner of the sender replaces it as the tooltip client. If no client
            // shows tooltips, the current info is kept. Either way, GetActiveObjectInfo handlers
            // may replace the info before it is applied.
            if (ControlClientOwners.ContainsKey(sender))
            {
                ec = ControlClientOwners[sender] as IToolTipControlClient;
            }

            if (ec != null && ec.ShowToolTips)
            {
                newInfo = ec.GetObjectInfo(new Point(e.X, e.Y));
            }

            ToolTipControllerGetActiveObjectInfoEventArgs eventInfo = new ToolTipControllerGetActiveObjectInfoEventArgs(
                ActiveControl, ActiveObject, newInfo, new Point(e.X, e.Y));
            OnGetActiveObjectInfo(eventInfo);
            SetActiveObjectInfo(eventInfo.Info);

            return true;
        }
    }
}
