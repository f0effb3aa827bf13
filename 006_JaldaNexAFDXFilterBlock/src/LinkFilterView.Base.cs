using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.AFDX.FilterBlock
{
  /// <summary>
  /// The overridable steps of a link filter view: each derived view loads its conditions, builds
  /// its grid and handles deleting, double-clicking and dropped or pasted packets.
  /// </summary>
  public partial class LinkFilterView
  {
    #region Methods

    /// <summary>
    /// Writes a pending in-place edit of the grid into its row.
    /// </summary>
    public virtual void PostEditors()
    {
      if (GridView != null)
      {
        GridView.PostEditor();
      }
    }

    /// <summary>
    /// The context menu of the packet grid; none by default.
    /// </summary>
    public virtual ContextMenuStrip GetContextMenuPacketGrid()
    {
      return null;
    }

    /// <summary>
    /// Fills the view's lists from the filter configuration.
    /// </summary>
    protected virtual void LoadConditions()
    {
    }

    /// <summary>
    /// Binds the view's lists to its grid.
    /// </summary>
    protected virtual void BuildGrid()
    {
    }

    /// <summary>
    /// Removes the selected rows and their conditions.
    /// </summary>
    protected virtual void DeleteSelectedRows()
    {
    }

    /// <summary>
    /// Edits the row at the given point of the grid.
    /// </summary>
    protected virtual void DoRowDoubleClick(Point pt)
    {
    }

    /// <summary>
    /// Adds the packets the data exchange client received by a drop or paste.
    /// </summary>
    protected virtual void AcceptDroppedOrPastedPackets()
    {
    }

    /// <summary>
    /// True when a condition of this view already covers the application.
    /// </summary>
    protected virtual bool IsContained(AFDXDataModel.NET.IApplication app)
    {
      return false;
    }

    /// <summary>
    /// True when the application may be added to this view.
    /// </summary>
    protected virtual bool IsAddAllowed(AFDXDataModel.NET.IApplication app)
    {
      return true;
    }

    #endregion
  }
}
