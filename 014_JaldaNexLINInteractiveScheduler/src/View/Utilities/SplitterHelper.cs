namespace JaldaNex.LIN.InteractiveScheduler.View.Utilities
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using Vector.Common.Forms;

    /// <summary>
    /// A helper class offering methods to create and initilize vertical and horizontal ExpandableSplitters
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1206:DeclarationKeywordsMustFollowOrder", Justification = "Code reviewed")]
    internal static class SplitterHelper
    {
        #region Vertical Splitter

        /// <summary>
        /// Creates and initilizes a vertical ExpandableSplitter
        /// </summary>
        /// <param name="owner">The owner <see cref="Control"/></param>
        /// <param name="leftCtrl">The Control on the left to be separated by the ExpandableSplitter</param>
        /// <param name="rightCtrl">The Control on the right to be separated by the ExpandableSplitter</param>
        /// <param name="expandableControl">The Control that will be collapsed</param>
        /// <returns>The newly initilized ExpandableSplitter</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed. Suppression is OK here.")]
        public static ExpandableSplitter ApplyVerticalExpandableSplitter(this Control owner, Control leftCtrl, Control rightCtrl, Control expandableControl)
        {
            var splitter = new ExpandableSplitter();
            // Checked first, so a null argument or an unrelated expandable control throws before
            // any dock setting changes.
            Control controlToCollapse = GetExpandableControl(leftCtrl, rightCtrl, expandableControl);
            rightCtrl.SuspendLayout();
            // The control that collapses takes a fixed edge dock, and the other one fills the
            // remaining space.
            rightCtrl.Dock = ReferenceEquals(rightCtrl, controlToCollapse) ? DockStyle.Right : DockStyle.Fill;
            rightCtrl.ResumeLayout();
            leftCtrl.SuspendLayout();
            leftCtrl.Dock = ReferenceEquals(rightCtrl, controlToCollapse) ? DockStyle.Fill : DockStyle.Left;
            leftCtrl.ResumeLayout();
            splitter.SuspendLayout();
            splitter.ExpandableControl = controlToCollapse;
            // The splitter is docked to the same side as the collapsible control, so it stays next
            // to that control.
            splitter.Dock = ReferenceEquals(rightCtrl, controlToCollapse) ? DockStyle.Right : DockStyle.Left;
            splitter.ResumeLayout();

            //Add the Controls in an order which prevents cutting off at the border of the SplitContainer
            if (ReferenceEquals(rightCtrl, controlToCollapse))
            {
                // WinForms docks controls in reverse order of adding, so the control added last
                // claims its edge first and the Fill control, added first, gets what remains.
                owner.Controls.Add(leftCtrl);
                owner.Controls.Add(splitter);
                owner.Controls.Add(rightCtrl);
            }
            else
            {
                owner.Controls.Add(rightCtrl);
                owner.Controls.Add(splitter);
                owner.Controls.Add(leftCtrl);
            }

            return splitter;
        }
        #endregion

        #region Horizontal Splitter

        /// <summary>
        /// Creates and initilizes a horizontal ExpandableSplitter
        /// </summary>
        /// <param name="owner">The owner <see cref="Control"/></param>
        /// <param name="upperCtrl">The Control above to be separated by the ExpandableSplitter</param>
        /// <param name="lowerCtrl">The Control below to be separated by the ExpandableSplitter</param>
        /// <param name="expandableControl">The Control that will be collapsed</param>
        /// <returns>The newly initilized ExpandableSplitter</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed. Suppression is OK here.")]
        public static ExpandableSplitter ApplyHorizontalExpandableSplitter(this Control owner, Control upperCtrl, Control lowerCtrl, Control expandableControl)
        {
            var splitter = new ExpandableSplitter();
            // Throws when expandableControl is neither upperCtrl nor lowerCtrl.
            Control controlToCollapse = GetExpandableControl(upperCtrl, lowerCtrl, expandableControl);

            lowerCtrl.SuspendLayout();
            // The mirror of the vertical case: the collapsible control docks to the top or bottom
            // edge and the other one fills.
            lowerCtrl.Dock = ReferenceEquals(lowerCtrl, controlToCollapse) ? DockStyle.Bottom : DockStyle.Fill;
            lowerCtrl.ResumeLayout();
            upperCtrl.SuspendLayout();
            upperCtrl.Dock = ReferenceEquals(lowerCtrl, controlToCollapse) ? DockStyle.Fill : DockStyle.Top;
            upperCtrl.ResumeLayout();
            splitter.SuspendLayout();
            splitter.ExpandableControl = controlToCollapse;
            splitter.Dock = ReferenceEquals(lowerCtrl, controlToCollapse) ? DockStyle.Bottom : DockStyle.Top;
            splitter.ResumeLayout();

            //Add the Controls in an order which prevents cutting off at the border of the SplitContainer
            if (ReferenceEquals(lowerCtrl, controlToCollapse))
            {
                // Reverse docking order again: the edge control is added last and the Fill control
                // first, so the splitter sits between them.
                owner.Controls.Add(upperCtrl);
                owner.Controls.Add(splitter);
                owner.Controls.Add(lowerCtrl);
            }
            else
            {
                owner.Controls.Add(lowerCtrl);
                owner.Controls.Add(splitter);
                owner.Controls.Add(upperCtrl);
            }

            return splitter;
        }
        #endregion

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "Reviewed. Suppression is OK here.")]
        private static Control GetExpandableControl(Control firstCtrl, Control secondCtrl, Control expandableControl)
        {
            // The message goes into the parameter-name slot of ArgumentNullException, so the
            // exception names no single argument.
            if (firstCtrl == null || secondCtrl == null || expandableControl == null)
            {
                throw new ArgumentNullException("Arguments must not be null");
            }
            
            // Reference equality is used, so a control that is merely equal to the expandable one
            // does not match.
            if (ReferenceEquals(firstCtrl, expandableControl))
            {
                return firstCtrl;
            }

            if (ReferenceEquals(secondCtrl, expandableControl))
            {
                return secondCtrl;
            }

            throw new ArgumentException("expandableControl must be a reference to one of the two other passed Controls!");
        }
    }
}
