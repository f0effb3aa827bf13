using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenraRo.TestTrace
{
  /// <summary>
  /// Menu item that carries a numeric item ID and image ID beside the usual ToolStripMenuItem
  /// state.
  /// </summary>
  public class TraceMenuItem: ToolStripMenuItem
  {
    private int mItemID;
    private int mImageID;

    /// <summary>
    /// The description is used as the tooltip text. ImageID is -1 here, which marks an item without
    /// an image.
    /// </summary>
    public TraceMenuItem( int id, string itemText, string itemDescription ) : base( itemText )
    {
      this.ToolTipText = itemDescription;
      mItemID = id;
      mImageID = -1;
    }

    /// <param name="id">ID of menu item</param>
    /// <param name="itemText">text of menu item</param>
    /// <param name="itemDescription">tool tip text of menu item</param>
    /// <param name="imageID">0 or 1, depending on index of images in specific function block</param>
    public TraceMenuItem( int id, string itemText, string itemDescription, int imageID ) : this( id, itemText, itemDescription )
    {
      mImageID = imageID;
    }

    /// <summary>
    /// Builds the item in full. The chain sets text, tooltip, ID and image first; then enabled,
    /// checked, visible and shortcut are applied on top.
    /// </summary>
    public TraceMenuItem( int id, string itemText, string itemDescription, bool itemEnabled, bool itemChecked, 
      bool itemVisible, int imageID, Keys vKey ) : this( id, itemText, itemDescription, imageID )
    {
      this.Enabled = itemEnabled;
      this.Checked = itemChecked;
      this.Visible = itemVisible;
      this.ShortcutKeys = vKey;
    }

    public int ItemID
    {
      get { return mItemID; }
    }

    public int ImageID
    {
      get { return mImageID; }
    }
  };

  /// <summary>
  /// Used in the UpdateMenuUI event. It occurs in the context of a subevent, which 
  /// does not know about the exact parameters. This is the case in Trace.
  /// </summary>
  public class UpdateMenuItemsUIArgs : EventArgs
  {
    /// <summary>
    /// Names the parent menu entry whose submenu items are collected in MenuItems.
    /// </summary>
    ControlCommand mCommand;

    private List<TraceMenuItem> mMenuItems;

    internal UpdateMenuItemsUIArgs( ControlCommand command )
    {
      mCommand = command;
      // Starts empty, so handlers add the submenu entries to this list.
      mMenuItems = new List<TraceMenuItem>();
    }

    /// <summary>
    /// For which parent menu item the sub menu items should be updated.
    /// </summary>
    public ControlCommand Command
    {
      get { return mCommand; }
    }

    /// <summary>
    /// The menu items of the submenu.
    /// </summary>
    public IList<TraceMenuItem> MenuItems
    {
      // Returns the backing list, so items added by a handler go straight into the event data.
      get { return mMenuItems; }
    }
  }


  /// <summary>
  /// Event args for the search state. The ReplaceAllInProgress and the SearchInProgress event inform us, 
  /// that a search is being executed. Some buttons may be disabled, as navigation, closing, sorting etc. is 
  /// disabled, while a search is being executed.
  /// </summary>
  public class SearchStateChangedArgs : EventArgs
  {
    /// <summary>
    /// Defaults to false, meaning no search is running until the sender sets it.
    /// </summary>
    bool mSearchInProgress;

    /// <summary>
    /// Set to true, while a search is being executed. Reset to false, as soon as the search is 
    /// completed. ReplaceAll search affects events SearchInProgress and ReplaceAllInProgress in the
    /// same extent.
    /// </summary>
    public bool SearchInProgress
    {
      get { return mSearchInProgress; }
      set { mSearchInProgress = value; }
    }
  }

  
  /// <summary>
  /// Event args for the AdditionalViewStateChanged event.
  /// </summary>
  public class AdditionalViewStateChangedArgs : EventArgs
  {
    /// <summary>
    /// Defaults to false, so the view is not allowed unless a handler or sender sets the flag to
    /// true.
    /// </summary>
    bool mAllowed;

    /// <summary>
    /// Result of the additional view processing. If set to true, the simulation may communicate with the view, otherwise
    /// not. You have to evaluate the mode and adjust your own status accordingly.
    /// </summary>
    public bool AdditionalViewAllowed
    {
      get { return mAllowed; }
      set { mAllowed = value; }
    }
  }
}
