using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Vector.Common.Forms
{
  /// <summary>
  /// A container for a NavigationGroup.
  /// </summary>
  /// <remarks>
  /// A <see cref="Vector.Common.Forms.NavigationPanel"/> is a
  /// <see cref="System.Windows.Forms.Panel"/> with some extra behaviour that
  /// is used to display a <see cref="Vector.Common.Forms.NavigationGroup"/>.
  /// When a <see cref="System.Windows.Forms.Control"/> is added to the
  /// Controls collection, it is automatically docked to the top of the
  /// Panel. The Panel should therefore contain only one Control (a
  /// NavigationGroup).
  /// </remarks>
  public class NavigationPanel : Panel
  {

		private NavigationGroup mSelectedGroup;
		internal NavigationGroup SelectedGroup
		{
			get
			{
				return mSelectedGroup;
			}
			set
			{
				mSelectedGroup = value;
			}
		}

    /// <summary>
    /// Docks the Control that has been added to the top of the NavigationPanel.
    /// </summary>
    /// <remarks>
    /// Panels normally do not dock Controls to the top when they are
    /// added to the Controls collection.
    /// </remarks>
    protected override void OnControlAdded(ControlEventArgs e)
    {
      e.Control.Dock = DockStyle.Top;
      // Setting index 0 places the newest control last in the docking order, so the group it docks
      // sits highest; with one NavigationGroup this keeps it at the top.
      Controls.SetChildIndex(e.Control, 0);
      base.OnControlAdded(e);
    }

 
    protected override void OnEnter(EventArgs e)
    {
      // Focus is forwarded only when the selected group does not already hold it, so focus moving
      // inside the group does not reset to the group's own focus target.
      if (mSelectedGroup != null && !mSelectedGroup.ContainsFocus)
      {
        this.SetFocusToExpandedGroup();
      }
      else
      {
        base.OnEnter(e);
      }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
    }

    internal void SetFocusToExpandedGroup()
    {
      if (this.mSelectedGroup != null)
      {
        this.mSelectedGroup.SetFocus();
      }
    }

    /// <summary>
    /// Does nothing while no group is selected, as do the other forwarding members below.
    /// </summary>
    internal void EnsureVisible(ButtonItem button)
    {
      if (mSelectedGroup != null)
      {
        mSelectedGroup.EnsureVisible(button);
      }
    }

    /// <summary>
    /// The size is passed unchanged to the selected group's ResetSize.
    /// </summary>
    internal void ResetSizeOfSelectedGroup(int size)
    {
      if (this.mSelectedGroup != null)
      {
        mSelectedGroup.ResetSize(size);
      }
    }

  }


}
