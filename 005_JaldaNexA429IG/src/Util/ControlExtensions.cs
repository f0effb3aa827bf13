using Vector.Common.Forms;
using System.Windows.Forms;
using System;

namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    /// Helpers for Components/Controls.
    /// </summary>
    internal static class ControlExtensions
    {
        /// <summary>
        /// Docks a a ExapndableSplitter between two controls that acts as a VerticalSplitBar.
        /// The Control that shall be expandable must also be passed.
        /// Be sure to the pass the controls in correct order.
        /// Not working with nested splitters !!!
        /// </summary>
        public static ExpandableSplitter ApplyVerticalExpandableSplitter(this Control owner, Control leftCtrl, Control rightCtrl, Control expandableControl)
        {
            ExpandableSplitter expandableSplitter = new ExpandableSplitter();

            // Throws before any docking or adding happens, so nothing is changed when an argument
            // is null or expandableControl is neither leftCtrl nor rightCtrl.
            Control ctrlToExpand = GetExpandableControl(leftCtrl, rightCtrl, expandableControl);

            rightCtrl.SuspendLayout();
            // The control that can collapse keeps a fixed edge dock and the other fills, so
            // collapsing it hands the freed width to the other control.
            rightCtrl.Dock = ReferenceEquals(rightCtrl, ctrlToExpand) ? DockStyle.Right : DockStyle.Fill;
            rightCtrl.ResumeLayout();

            leftCtrl.SuspendLayout();
            leftCtrl.Dock = ReferenceEquals(rightCtrl, ctrlToExpand) ? DockStyle.Fill : DockStyle.Left;
            leftCtrl.ResumeLayout();

            expandableSplitter.SuspendLayout();
            expandableSplitter.ExpandableControl = ctrlToExpand;
            // The splitter docks to the same edge as the collapsible control, so it sits on that
            // control's inner side.
            expandableSplitter.Dock = ReferenceEquals(rightCtrl, ctrlToExpand) ? DockStyle.Right : DockStyle.Left;
            expandableSplitter.ResumeLayout();

            // Windows Forms docks the last added control first, so the Fill control goes in first
            // and the edge-docked control goes in last. If this order is reversed, the Fill
            // control takes the whole area and covers the others.
            if (ReferenceEquals(rightCtrl, ctrlToExpand))
            {
                owner.Controls.Add(leftCtrl);
                owner.Controls.Add(expandableSplitter);
                owner.Controls.Add(rightCtrl);
            }
            else
            {
                owner.Controls.Add(rightCtrl);
                owner.Controls.Add(expandableSplitter);
                owner.Controls.Add(leftCtrl);
            }
            return expandableSplitter;
        }

        /// <summary>
        /// Docks a a ExapndableSplitter between two controls that acts as a HorizontalSplitBar.
        /// The Control that shall be expandable must also be passed.
        /// Be sure to the pass the controls in correct order.
        /// Not working with nested splitters !!!
        /// </summary>
        public static ExpandableSplitter ApplyHorizontalExpandableSplitter(this Control owner, Control upperCtrl, Control lowerCtrl, Control expandableControl)
        {
            ExpandableSplitter expandableSplitter = new ExpandableSplitter();
            
            // Same rules as the vertical variant, with top and bottom in place of left and right.
            Control ctrlToExpand = GetExpandableControl(upperCtrl, lowerCtrl, expandableControl);

            lowerCtrl.SuspendLayout();
            lowerCtrl.Dock = ReferenceEquals(lowerCtrl, ctrlToExpand) ? DockStyle.Bottom : DockStyle.Fill;
            lowerCtrl.ResumeLayout();

            upperCtrl.SuspendLayout();
            upperCtrl.Dock = ReferenceEquals(lowerCtrl, ctrlToExpand) ? DockStyle.Fill : DockStyle.Top;
            upperCtrl.ResumeLayout();

            expandableSplitter.SuspendLayout();
            expandableSplitter.ExpandableControl = ctrlToExpand;
            expandableSplitter.Dock = ReferenceEquals(lowerCtrl, ctrlToExpand) ? DockStyle.Bottom : DockStyle.Top;
            expandableSplitter.ResumeLayout();

            // The reverse add order matters here too: the Fill control is added first so it gets
            // only the space the docked controls leave.
            if (ReferenceEquals(lowerCtrl, ctrlToExpand))
            {
                owner.Controls.Add(upperCtrl);
                owner.Controls.Add(expandableSplitter);
                owner.Controls.Add(lowerCtrl);
            }
            else
            {
                owner.Controls.Add(lowerCtrl);
                owner.Controls.Add(expandableSplitter);
                owner.Controls.Add(upperCtrl);
            }
            return expandableSplitter;
        }

        /// <summary>
        /// Returns the control that should be expandable.
        /// Throws exceptions for invalid parameters
        /// </summary>
        private static Control GetExpandableControl(Control firstCtrl, Control secondCtrl, Control expandableControl)
        {
            // The one null check covers all three arguments, so the message does not name which
            // one was null.
            if (firstCtrl == null || secondCtrl == null || expandableControl == null)
            {
                throw new ArgumentNullException("Arguments must not be null");
            }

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
