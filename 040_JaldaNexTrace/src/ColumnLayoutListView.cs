using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
  /// <summary>
  /// List view of the column layout dialog that announces a change of the selected item before it
  /// is taken (SelectedIndexChanging); a cancelled change selects the previous item again.
  /// </summary>
  internal class ColumnLayoutListView : ListView
  {
    internal delegate void SelectedIndexChangingEventHandler(object sender, ItemChangingEventArgs e);

    internal event SelectedIndexChangingEventHandler SelectedIndexChanging;

    private int mAcceptedIndex = -1;
    private bool mRestoring;

    /// <summary>
    /// The index of the item to be selected (-1: none); Cancel keeps the selection.
    /// </summary>
    internal class ItemChangingEventArgs : CancelEventArgs
    {
      internal ItemChangingEventArgs(int index)
      {
        Index = index;
      }

      internal int Index { get; private set; }
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      if (mRestoring)
      {
        return;
      }
      int index = SelectedIndices.Count > 0 ? SelectedIndices[0] : -1;
      // Deselecting on the way to another item is passed on without asking.
      if (index != -1 && index != mAcceptedIndex && SelectedIndexChanging != null)
      {
        ItemChangingEventArgs args = new ItemChangingEventArgs(index);
        SelectedIndexChanging(this, args);
        if (args.Cancel)
        {
          mRestoring = true;
          SelectedIndices.Clear();
          if (mAcceptedIndex >= 0 && mAcceptedIndex < Items.Count)
          {
            Items[mAcceptedIndex].Selected = true;
          }
          mRestoring = false;
          return;
        }
      }
      if (index != -1)
      {
        mAcceptedIndex = index;
      }
      base.OnSelectedIndexChanged(e);
    }
  }
}
