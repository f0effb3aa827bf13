/*
 * Design-time support for titled group controls. Initialize makes the inner group panels
 * designable under their property names and turns on the grid. CanParent accepts any dropped
 * control. SnapLines adds alignment guides at the inner groups' edges: DoubleTitledGroup gets
 * guides for both of its groups, and TitledGroup gets them for its single group.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using DevComponents.DotNetBar;

namespace Vector.Common.Forms
{
	[PermissionSetAttribute(SecurityAction.Demand,Name="FullTrust")]
    internal class GroupDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            if (Control is DoubleTitledGroup)
            {
                
                EnableDesignMode(((DoubleTitledGroup)Control).Group1, "Group1");
                EnableDesignMode(((DoubleTitledGroup)Control).Group2, "Group2");
            }
            else if (Control is TitledGroup)
            {
                EnableDesignMode(((TitledGroup)Control).Group, "Group");
            }
            DrawGrid = true;
        }

        /// <summary>
        /// Returns true unconditionally, so any control can be dropped onto the group at design
        /// time.
        /// </summary>
        public override bool CanParent(Control control)
        {
            return true;
        }

        #region SnapLines
        /// <summary>
        /// Each inner group gets left and right guides at its edges, a second pair inset by its
        /// title's TitelOffset, and a top guide below its bottom margin; for example, Left 10 with
        /// offset 8 gives left guides at 10 and 18, and Bottom 100 with a bottom margin of 3 gives
        /// a top guide at 103.
        /// </summary>
        public override IList SnapLines
        {
            get
            {
                IList snapLines = base.SnapLines;

                // A null list from the base class is returned unchanged, and DoubleTitledGroup is
                // tested first, so it takes precedence over TitledGroup.
                if (Control is DoubleTitledGroup && snapLines != null)
                {
                    
                    DoubleTitledGroup group = Control as DoubleTitledGroup;
                    snapLines.Add(new SnapLine(SnapLineType.Left, group.Group1.Left));
                    snapLines.Add(new SnapLine(SnapLineType.Right, group.Group1.Right));
                    snapLines.Add(new SnapLine(SnapLineType.Left, group.Group1.Left+group.GroupTitle1.TitelOffset));
                    snapLines.Add(new SnapLine(SnapLineType.Right, group.Group1.Right-group.GroupTitle1.TitelOffset));
                    snapLines.Add(new SnapLine(SnapLineType.Top, group.Group1.Bottom+group.Group1.Margin.Bottom));
                    snapLines.Add(new SnapLine(SnapLineType.Left, group.Group2.Left));
                    snapLines.Add(new SnapLine(SnapLineType.Right, group.Group2.Right));
                    snapLines.Add(new SnapLine(SnapLineType.Left, group.Group2.Left+group.GroupTitle2.TitelOffset));
                    snapLines.Add(new SnapLine(SnapLineType.Right, group.Group2.Right-group.GroupTitle2.TitelOffset));
                    snapLines.Add(new SnapLine(SnapLineType.Top, group.Group2.Bottom+group.Group2.Margin.Bottom));
               
                }
                else if (Control is TitledGroup && snapLines != null)
                {
                    TitledGroup group = Control as TitledGroup;
                    snapLines.Add(new SnapLine(SnapLineType.Left, group.Group.Left));
                    snapLines.Add(new SnapLine(SnapLineType.Right, group.Group.Right));
                    snapLines.Add(new SnapLine(SnapLineType.Left, group.Group.Left + group.GroupTitle.TitelOffset));
                    snapLines.Add(new SnapLine(SnapLineType.Right, group.Group.Right - group.GroupTitle.TitelOffset));
                    snapLines.Add(new SnapLine(SnapLineType.Top, group.Group.Bottom + group.Group.Margin.Bottom));
                }
                return snapLines;
            }
        }
        #endregion
    }
}
