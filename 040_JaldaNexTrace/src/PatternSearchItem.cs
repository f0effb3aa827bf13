using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
  /// <summary>
  /// This class is specific to the type of Control that is to be displayed
  /// in the QuickFilter pane and implements all properties and methods
  /// required for the interface
  /// </summary>
  public class PatternSearchItem : ListViewItem
  {
    private Int32 mPSItemID;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="id">ItemID</param>
    /// <param name="name">Name of ItemID</param>
    /// <param name="toolTip">Tooltip for item</param>
    /// <param name="imageID">Image index for item</param>
    public PatternSearchItem(Int32 id, String name, string toolTip, Int32 imageID)
    {
      // The id is kept apart from Text and ImageIndex, so renaming or changing the icon does not
      // change ItemID.
      mPSItemID = id;
      base.Text = name;
      base.ToolTipText = toolTip;
      // The index points into the ImageList of the owning ListView; an index with no image there
      // shows no icon.
      base.ImageIndex = imageID;
    }

    /// <summary>
    /// Gets item Id
    /// </summary>
    internal Int32 ItemID
    {
      get
      {
        return this.mPSItemID;
      }
    }
  }
}
