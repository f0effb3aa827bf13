using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace JaldaNex.MappingDialog.GUI
{
  /// <summary>
  /// Tree of the runtime and logical groups that marks the node a drag would drop on.
  /// </summary>
  public class GroupTreeList : TreeList
  {
    private TreeListNode mDragTargetNode;

    /// <summary>
    /// The node under a drag; null where there is none. Setting it repaints the tree.
    /// </summary>
    public TreeListNode DragTargetNode
    {
      get { return mDragTargetNode; }
      set
      {
        if (mDragTargetNode != value)
        {
          mDragTargetNode = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// True while a mapping file is dragged over the dialog.
    /// </summary>
    public bool IsFileDrag { get; set; }

    /// <summary>
    /// True while logical groups of this tree are dragged.
    /// </summary>
    public bool IsInternalDragDrop { get; set; }
  }
}
